using System.Collections.Generic;
using System.Windows.Forms;

namespace E35
{
    /// <summary>
    /// The AT command names and the option tables behind att_list. Each option table has one row
    /// per language (0 Chinese, 1 English); each cell is "label&amp;value", the value being what the
    /// device sends and takes. Each range is "min&amp;max", inclusive.
    /// </summary>
    public class CMD
    {
        /// <summary>
        /// One AT command: its name, how it is shown (0 combo boxes, 1 text boxes), whether it is
        /// read, written or both, and one control per value of the command.
        /// </summary>
        public class CMD_ATT
        {
            public string CMD;
            public int cmd_type;
            public P p;
            public List<CMD_CONTROL> cmd_control = new List<CMD_CONTROL>();
        }

        public class CMD_CONTROL
        {
            public string CMD_RANGE_LIST;
            public TextBox CONTROL;
            public string[,] CMD_PARA_LIST;
            public ComboBox COMBOBOX;
        }

        public enum P { R, W, RW, RS }

        public string AT_UART = "UART";
        public string AT_RATE = "RATE";
        public string AT_PACKET = "PACKET";
        public string AT_WOR = "WOR";
        public string AT_PERIOD = "PERIOD";
        public string AT_POWER = "POWER";
        public string AT_TRANS = "TRANS";
        public string AT_ERSSI = "ERSSI";
        public string AT_DRSSI = "DRSSI";
        public string AT_LBT = "LBT";
        public string AT_ROUTER = "ROUTER";
        public string AT_ADDR = "ADDR";
        public string AT_CHANNEL = "CHANNEL";
        public string AT_NETID = "NETID";
        public string AT_KEY = "KEY";

        public string[,] BAUD_PARA = {
            { "1200bps&0", "2400bps&1", "4800bps&2", "9600bps&3", "19200bps&4", "38400bps&5", "57600bps&6", "115200bps&7" },
            { "1200bps&0", "2400bps&1", "4800bps&2", "9600bps&3", "19200bps&4", "38400bps&5", "57600bps&6", "115200bps&7" }
        };
        public string[,] PARITY_PARA = {
            { "8N1&0", "8O1&1", "8E1&2" },
            { "8N1&0", "8O1&1", "8E1&2" }
        };
        public string[,] RATE_PARA_30DBM = {
            { "2.4kbps&2", "4.8kbps&3", "9.6kbps&4", "19.2kbps&5", "38.4kbps&6", "62.5kbps&7" },
            { "2.4kbps&2", "4.8kbps&3", "9.6kbps&4", "19.2kbps&5", "38.4kbps&6", "62.5kbps&7" }
        };
        public string[,] RATE_PARA_37DBM = {
            { "2.4kbps&2", "4.8kbps&3", "9.6kbps&4", "19.2kbps&5" },
            { "2.4kbps&2", "4.8kbps&3", "9.6kbps&4", "19.2kbps&5" }
        };
        public string[,] POWER_PARA_30DBM = {
            { "30dBm&0", "27dBm&1", "24dBm&2", "21dBm&3" },
            { "30dBm&0", "27dBm&1", "24dBm&2", "21dBm&3" }
        };
        public string[,] POWER_PARA_37DBM = {
            { "37dBm&0", "33dBm&1", "30dBm&2", "27dBm&3" },
            { "37dBm&0", "33dBm&1", "30dBm&2", "27dBm&3" }
        };
        public string[,] PACKET_PARA = {
            { "240字节&0", "128字节&1", "64字节&2", "32字节&3" },
            { "240bytes&0", "128bytes&1", "64bytes&2", "32bytes&3" }
        };
        public string[,] ROLE_PARA = {
            { "接收方&0", "发送方&1" },
            { "Receiver&0", "Sender&1" }
        };
        public string[,] PERIOD_PARA = {
            { "500ms&0", "1000ms&1", "1500ms&2", "2000ms&3", "2500ms&4", "3000ms&5", "3500ms&6", "4000ms&7" },
            { "500ms&0", "1000ms&1", "1500ms&2", "2000ms&3", "2500ms&4", "3000ms&5", "3500ms&6", "4000ms&7" }
        };
        public string[,] MODE_PARA = {
            { "透明传输&0", "定点传输&1" },
            { "Transparent&0", "Fixed-point&1" }
        };
        public string[,] ERSSI_PARA = {
            { "关闭&0", "打开&1" },
            { "Off&0", "On&1" }
        };
        public string[,] DRSSI_PARA = {
            { "关闭&0", "打开&1" },
            { "Off&0", "On&1" }
        };
        public string[,] LBT_PARA = {
            { "关闭&0", "打开&1" },
            { "Off&0", "On&1" }
        };
        public string[,] ROUTER_PARA = {
            { "关闭&0", "打开&1" },
            { "Off&0", "On&1" }
        };

        public string ADDR_RANGE = "0&65535";
        public string CHANNEL_RANGE = "0&80";
        public string NETID_RANGE = "0&255";
        public string KEY_RANGE = "0&65535";
    }
}
