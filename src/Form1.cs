/*
 * Configures a serial-connected module with text AT commands and sends it a firmware image over
 * YModem. It drives everything from the one serialPort1. cmd_init builds att_list, which binds
 * each command name to its combo boxes or text boxes. read_cmd queries the module with each entry
 * in turn, and control_fun parses each reply back into those controls; write_cmd walks the same
 * list to build the set commands. uart_flag is the shared switch between the two ways of reading:
 * when it is true, the DataReceived handler leaves incoming bytes alone so a method that reads
 * synchronously can take them. The download runs on a background thread that closes serialPort1
 * before handing the port name to a Ymodem object, and that object reports progress and the result
 * back through events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO.Ports;
using System.Threading;
using System.Text.RegularExpressions;
using System.IO;

namespace E35
{
    public class Form1 : Form
    {
        /// <summary>
        /// Supplies the command names (AT_UART, AT_RATE and the rest) and the option tables that
        /// cmd_init binds to controls. The rate and power tables are swapped later according to the
        /// detected device type.
        /// </summary>
        CMD cmd = new CMD();
        DATAPRO datapro = new DATAPRO();

        /// <summary>
        /// Holds one entry per settable parameter, in the order cmd_init adds them. read_cmd sends
        /// its queries and write_cmd sends its set commands in this same order.
        /// </summary>
        List<CMD.CMD_ATT> att_list = new List<CMD.CMD_ATT>();
        List<CMD.CMD_ATT> recieve_R_list = new List<CMD.CMD_ATT>();

        /// <summary>
        /// 0 selects the Chinese texts and 1 the English texts. It is also the row index into every
        /// CMD_PARA_LIST, so it picks which label column a combo box shows.
        /// </summary>
        int language = 0;
        /// <summary>
        /// Each of these tables holds milliseconds and is indexed by baudnow. baudsend is the wait
        /// after sending a command before checking for a reply, and baudrec is the extra wait after
        /// the first reply bytes appear, so that the rest of the reply can arrive. At baudnow 5
        /// (set when the port opens), a read waits 30+50 = 80 ms, then 20 ms more once bytes are
        /// present.
        /// </summary>
        int[] baudsend ={500,260,140,80,40,30,20,20,20,20};
        int[] sleepuptime ={500,260,140,80,40,30,20,20,10,10};
        int[] baudrec ={250,130,70,40,20,20,20,20,20,20};
        /// <summary>
        /// Opening the port sets this to 5, and starting a download sets it to 9. Both values stay
        /// inside the ten-entry timing tables.
        /// </summary>
        int baudnow = 10;
        /// <summary>
        /// When true, serialPort1_DataReceived returns without reading. Enter_Cmd_Click,
        /// Read_Cmd_Click and the download set it around their own synchronous reads so the handler
        /// does not consume the reply first.
        /// </summary>
        bool uart_flag = false;
        /// <summary>
        /// Row 0 lists the baud rates that Enter_Cmd_Click tries, and row 1 holds Parity enum
        /// values as text. Only columns 0 to 2 of row 1 are read, which gives Parity None (0), Odd
        /// (1) and Even (2).
        /// </summary>
        string[,] now_baud = {
                                 { "9600","1200","2400","4800","19200","38400","57600","115200"},
                                 {
                                    "0","1","2","2","2","2","2","2"
                                 }                                          
                             };
        /// <summary>
        /// Set to 30 or 37 by read_cmd according to which device variant answered the type query.
        /// </summary>
        int device_power = 0;
        bool is_device_ready = false;
        /// <summary>
        /// Cleared by write_cmd when a text field of the current entry is empty, so that entry is
        /// skipped. It is reset to true before the next entry.
        /// </summary>
        bool send_enable = true;

        /// <summary>
        /// The file chosen in Ymodem_Open_file_Click. Ymodem_Down_Click refuses to start while the
        /// flag is false.
        /// </summary>
        bool _loadUpdateFileStatus = false;
        string _updatePath = "";
        Ymodem ymodem = new Ymodem();
        YModemType _yModemType = YModemType.YModem;
        /// <summary>
        /// Tracked so that a second press of the download button stops a running transfer instead
        /// of starting another.
        /// </summary>
        Thread _fileDownloadThread; //线程：文件发送进程
        public Form1()
        {
            InitializeComponent();
        }
        private void Enter_Cmd_Click(object sender, EventArgs e)
        {

            // Raised for the whole method so the DataReceived handler does not swallow the echo
            // this method waits for. It is lowered on every exit except an exception.
            uart_flag = true;            
            // The first attempt uses the port's current settings. SER_WRITE returns false when the
            // write throws (for example when the port is closed), and then the sweep below is
            // skipped too.
            if (SER_WRITE("AT+MODE=2"))
            {
                Thread.Sleep(100);
                int datanum = serialPort1.BytesToRead;
                if (datanum != 0)
                {
                    byte[] ReDatas = new byte[datanum];
                    serialPort1.Read(ReDatas, 0, datanum);
                    string str = Encoding.Default.GetString(ReDatas);
                    // The module is treated as having answered when the reply contains the command
                    // text, compared case-insensitively. The port is then reopened at 9600, 8 data
                    // bits, no parity and one stop bit, the settings the rest of the tool expects
                    // in configuration mode.
                    if (str.ToLower().Contains("AT+MODE=2".ToLower()) == true)
                    {
                        if (serialPort1.IsOpen)
                        {
                            serialPort1.Close();
                        }
                        Thread.Sleep(10);
                        serialPort1.BaudRate = 9600;
                        serialPort1.StopBits = StopBits.One;
                        serialPort1.Parity = Parity.None;
                        serialPort1.Open();
                        uart_flag = false;                                         
                        MSG.AppendText("Enter\r\n");
                        return;
                    }
                }

                // When the current settings get no matching reply, this tries each of the 8 rates
                // with each of 3 parities, 24 combinations in all. The port has to be closed
                // before BaudRate and Parity change, with 50 ms pauses around each reopen. The
                // first combination whose reply echoes the command wins.
                for (int i = 0; i < 8; i++)
                {
                    for (int t = 0; t < 3; t++)
                    {
                        if (serialPort1.IsOpen)
                        {
                            serialPort1.Close();
                        }
                        Thread.Sleep(50);
                        serialPort1.BaudRate = int.Parse(now_baud[0, i]);
                        serialPort1.Parity = (Parity)int.Parse(now_baud[1, t]);
                        serialPort1.Open();
                        Thread.Sleep(50);
                        SER_WRITE("AT+MODE=2");
                        Thread.Sleep(100);
                        datanum = serialPort1.BytesToRead;
                        if (datanum != 0)
                        {
                            byte[] ReDatas = new byte[datanum];
                            serialPort1.Read(ReDatas, 0, datanum);
                            string str = Encoding.Default.GetString(ReDatas);
                            if (str.ToLower().Contains("AT+MODE=2".ToLower()) == true)
                            {
                                if (serialPort1.IsOpen)
                                {
                                    serialPort1.Close();
                                }
                                Thread.Sleep(10);
                                serialPort1.BaudRate = 9600;
                                serialPort1.StopBits = StopBits.One;
                                serialPort1.Parity = Parity.None;
                                serialPort1.Open();
                                uart_flag = false;
                                MSG.AppendText("Enter\r\n");
                                return;
                            }
                        }
                    }
                }
            }
            uart_flag = false;
        }

        /// <summary>
        /// Every send goes through here: it writes the text unchanged (no line ending is added) and
        /// logs it to MSG in the current language. Any exception from Write is caught and reported
        /// as false, which callers use to decide whether to wait for a reply.
        /// </summary>
        private bool SER_WRITE(string str)
        {
            try
            {
                serialPort1.Write(str);
                if (language == 0)
                {                                      
                    MSG.AppendText("发送:" + str + "\r\n");
                }
                else
                {
                    MSG.AppendText("Send:" + str + "\r\n");
                }
            }
            catch
            {
                if (language == 0)
                {                    
                    MSG.AppendText("发送异常，请检查串口连接\r\n");
                }
                else 
                {
                    MSG.AppendText("Error , please check serial port\r\n");
                }
                return false;
            }
            return true;
        }
        private void Enter_Trans_Click(object sender, EventArgs e)
        {            
                SER_WRITE("AT+MODE=0");           
        }
        private void Uart_Com_Click(object sender, EventArgs e)
        {
            // Refreshes the list of port names each time the drop-down is clicked, so adapters
            // plugged in after start-up appear.
            string[] str = SerialPort.GetPortNames();
            Uart_Com.Items.Clear();
            for (int i = 0; i < str.Length; i++)
            {
                Uart_Com.Items.Add(str[i]);
            }
        }
        /// <summary>
        /// The button's text is the only record of whether the port is open, so the comparisons
        /// below and ui_init must stay in step. The Chinese branch takes the rate from B_CB and
        /// maps P_CB's index straight onto Parity: items 8N1, 8O1 and 8E1 give 0, 1 and 2, that is
        /// None, Odd and Even. The English branch always opens at 9600 with no parity.
        /// </summary>
        private void Uart_Bt_Click(object sender, EventArgs e)
        {
            string[] str2 = new string[]{"Serial Open Failed！！！","串口打开失败！！！"};
            if (language == 0)
            {
                try
                {
                    if (Uart_Bt.Text == "关闭串口")
                    {
                        serialPort1.Close();
                        Uart_Bt.Text = "打开串口";
                    }
                    else
                    {
                        serialPort1.PortName = Uart_Com.Text;
                        serialPort1.BaudRate = int.Parse(B_CB.Text);
                        serialPort1.Parity = (Parity)(P_CB.SelectedIndex);                        
                        serialPort1.Open();                                                
                        Uart_Bt.Text = "关闭串口";                        
                        // Opening the port selects timing row 5 of baudsend and baudrec for later
                        // reads.
                        baudnow = 5;
                        uart_flag = false;
                    }
                }
                catch (Exception e1)
                {
                    // On any failure (bad port name, non-numeric rate, port busy) the port is
                    // closed and the button falls back to its closed state, so the two cannot
                    // disagree.
                    Uart_Bt.Text = "打开串口";
                    serialPort1.Close();                    
                    MessageBox.Show(e1.Message +  str2[1]);
                }
            }
            else
            {
                try
                {
                    if (Uart_Bt.Text == "Close Uart")
                    {
                        serialPort1.Close();
                        Uart_Bt.Text = "Open Uart";
                    }
                    else
                    {
                        serialPort1.PortName = Uart_Com.Text;
                        serialPort1.BaudRate = 9600;
                        serialPort1.Parity = Parity.None;                      
                        serialPort1.Open();                     
                        Uart_Bt.Text = "Close Uart";
                        baudnow = 5;
                        uart_flag = false;
                    }
                }
                catch (Exception e1)
                {
                    Uart_Bt.Text = "Open Uart";
                    serialPort1.Close();                    
                    MessageBox.Show(e1.Message + str2[0]);
                }
            }
        }
        private void RE_Click(object sender, EventArgs e)
        {                     
                // Unlike the parameter queries in read_cmd, these two commands carry their own CR
                // LF.
                SER_WRITE("AT+DEFAULT\r\n");         
        }
        private void FR_Click(object sender, EventArgs e)
        {            
                SER_WRITE("AT+RESET\r\n");            
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // cmd_init must run before combo_init, because combo_init fills the boxes from the
            // entries in att_list.
            cmd_init();
            combo_init();
        }
        /// <summary>
        /// Each CMD_ATT pairs a command name with its controls. cmd_type 0 means combo boxes, whose
        /// CMD_PARA_LIST holds "label&amp;value" strings. cmd_type 1 means text boxes, whose
        /// CMD_RANGE_LIST holds "min&amp;max". p decides whether read_cmd queries the entry and
        /// whether write_cmd sets it.
        /// </summary>
        private void cmd_init()
        {
            CMD.CMD_ATT temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_UART;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            // The UART entry has two controls (baud then parity), so its reply must carry exactly
            // two comma-separated values in that order for control_fun to accept it.
            CMD.CMD_CONTROL temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.BAUD_PARA;
            temp_cmd_control.COMBOBOX = this.baud_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.PARITY_PARA;
            temp_cmd_control.COMBOBOX = this.parity_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_RATE;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            // The 30 dBM rate and power tables are the defaults until read_cmd identifies the
            // device and swaps them.
            temp_cmd_control.CMD_PARA_LIST = cmd.RATE_PARA_30DBM;
            temp_cmd_control.COMBOBOX = this.rate_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_PACKET;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.PACKET_PARA;
            temp_cmd_control.COMBOBOX = this.packet_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_WOR;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.ROLE_PARA;
            temp_cmd_control.COMBOBOX = this.wor_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_PERIOD;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.PERIOD_PARA;
            temp_cmd_control.COMBOBOX = this.period_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_POWER;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.POWER_PARA_30DBM;
            temp_cmd_control.COMBOBOX = this.power_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_TRANS;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.MODE_PARA;
            temp_cmd_control.COMBOBOX = this.mode_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_ERSSI;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.ERSSI_PARA;
            temp_cmd_control.COMBOBOX = this.erssi_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_DRSSI;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.DRSSI_PARA;
            temp_cmd_control.COMBOBOX = this.drssi_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_LBT;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.LBT_PARA;
            temp_cmd_control.COMBOBOX = this.lbt_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_ROUTER;
            temp_cmd_att.cmd_type = 0;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = null;
            temp_cmd_control.CONTROL = null;
            temp_cmd_control.CMD_PARA_LIST = cmd.ROUTER_PARA;
            temp_cmd_control.COMBOBOX = this.router_cb;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_ADDR;
            temp_cmd_att.cmd_type = 1;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = cmd.ADDR_RANGE;
            temp_cmd_control.CONTROL = this.addr_txt;
            temp_cmd_control.CMD_PARA_LIST = null;
            temp_cmd_control.COMBOBOX = null;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_CHANNEL;
            temp_cmd_att.cmd_type = 1;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = cmd.CHANNEL_RANGE;
            temp_cmd_control.CONTROL = this.chan_txt;
            temp_cmd_control.CMD_PARA_LIST = null;
            temp_cmd_control.COMBOBOX = null;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_NETID;
            temp_cmd_att.cmd_type = 1;
            temp_cmd_att.p = CMD.P.RW;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = cmd.NETID_RANGE;
            temp_cmd_control.CONTROL = this.netid_txt;
            temp_cmd_control.CMD_PARA_LIST = null;
            temp_cmd_control.COMBOBOX = null;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);

            temp_cmd_att = new CMD.CMD_ATT();
            temp_cmd_att.CMD = cmd.AT_KEY;
            temp_cmd_att.cmd_type = 1;
            // The key is write-only (P.W): read_cmd never queries it, while write_cmd still sends
            // it when the box is filled in.
            temp_cmd_att.p = CMD.P.W;

            temp_cmd_control = new CMD.CMD_CONTROL();
            temp_cmd_control.CMD_RANGE_LIST = cmd.KEY_RANGE;
            temp_cmd_control.CONTROL = this.key_txt;
            temp_cmd_control.CMD_PARA_LIST = null;
            temp_cmd_control.COMBOBOX = null;
            temp_cmd_att.cmd_control.Add(temp_cmd_control);
            this.att_list.Add(temp_cmd_att);
        }
        /// <summary>
        /// Replaces the option table of the AT_RATE entry and refills its combo box with the labels
        /// in the current language. The table must have two rows (one per language), so Length/2 is
        /// the option count; for example, a 2×6 table has Length 12 and gives 6 items. Clearing the
        /// items also drops the current selection.
        /// </summary>
        private void att_list_update_air_rate(string[,] val)
        {
            foreach (CMD.CMD_ATT temp2 in this.att_list)
            {
                if ((temp2.CMD == cmd.AT_RATE))
                {
                    foreach (CMD.CMD_CONTROL temp3 in temp2.cmd_control)
                    {
                        if (temp3.CMD_PARA_LIST == null)
                        {
                            continue;
                        }
                        temp3.COMBOBOX.Items.Clear();
                        temp3.CMD_PARA_LIST = val;
                        for (int i = 0; i < (temp3.CMD_PARA_LIST.Length / 2); i++)
                        {
                            string[] temp4 = temp3.CMD_PARA_LIST[language, i].Split('&');
                            temp3.COMBOBOX.Items.Add(temp4[0]);
                        }
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Works like att_list_update_air_rate, but for the AT_POWER entry. read_cmd calls both
        /// after identifying the device, so rate and power always come from the same variant's
        /// tables.
        /// </summary>
        private void att_list_update_tx_power(string[,] val)
        {
            foreach (CMD.CMD_ATT temp2 in this.att_list)
            {
                if ((temp2.CMD == cmd.AT_POWER))
                {
                    foreach (CMD.CMD_CONTROL temp3 in temp2.cmd_control)
                    {
                        if (temp3.CMD_PARA_LIST == null)
                        {
                            continue;
                        }
                        temp3.COMBOBOX.Items.Clear();
                        temp3.CMD_PARA_LIST = val;
                        for (int i = 0; i < (temp3.CMD_PARA_LIST.Length / 2); i++)
                        {
                            string[] temp4 = temp3.CMD_PARA_LIST[language, i].Split('&');
                            temp3.COMBOBOX.Items.Add(temp4[0]);
                        }
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Reloads every combo box from its table, taking the label before '&amp;' in the row for
        /// the current language. It runs at load time and again after each language switch, so any
        /// selections are lost.
        /// </summary>
        private void combo_init()
        {
            foreach (CMD.CMD_ATT temp2 in this.att_list)
            {
                if ((temp2.cmd_type == 0))
                {
                    //combobox
                    foreach (CMD.CMD_CONTROL temp3 in temp2.cmd_control)
                    {
                        if (temp3.CMD_PARA_LIST == null)
                        {
                            continue;
                        }
                        temp3.COMBOBOX.Items.Clear();
                        for (int i = 0; i < (temp3.CMD_PARA_LIST.Length / 2); i++)
                        {
                            string[] temp4 = temp3.CMD_PARA_LIST[language, i].Split('&');
                            temp3.COMBOBOX.Items.Add(temp4[0]);
                        }
                    }
                }
                else
                {
                    if ((temp2.cmd_type == 1))
                    {
                        //TextBox
                        foreach (CMD.CMD_CONTROL temp5 in temp2.cmd_control)
                        {
                            if ((temp5.CMD_RANGE_LIST == null))
                            {
                                continue;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Runs on the serial port's worker thread. It sleeps baudrec[baudnow] ms after the first
        /// bytes arrive so the rest of a reply is collected in one read, then marshals the bytes to
        /// the UI thread with Invoke, because MSG can only be touched there.
        /// </summary>
        private void serialPort1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (uart_flag == true)
                return;

            int recieve_buff_num = serialPort1.BytesToRead;
            if (recieve_buff_num > 0)
            {
                Thread.Sleep(baudrec[baudnow]);
                recieve_buff_num = serialPort1.BytesToRead;
                byte[] ReDatas = new byte[recieve_buff_num];
                serialPort1.Read(ReDatas, 0, recieve_buff_num);                
                this.Invoke(new READDATE(Readbuffer), ReDatas);
            }
        }
        delegate void READDATE(byte[] readdate);
        private void Readbuffer(byte[] readdata)
        {
            // Encoding.Default is the system's ANSI code page, so non-ASCII reply bytes are shown
            // as that code page decodes them.
            String readstr = Encoding.Default.GetString(readdata);
            if (language == 0)
            {                
                MSG.AppendText("接收+" + readstr + "\r\n");
            }
            else
            {
                MSG.AppendText("Recieve+" + readstr + "\r\n");
            }
        }
        private void Clear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MSG.Clear();
        }
        private void Web_Lable_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.northwind-radio.example");
        }
        /// <summary>
        /// Clears every bound control (combo boxes to no selection, text boxes to empty) so that
        /// values from an earlier read do not stay on screen when a parameter gets no reply.
        /// </summary>
        private void cmd_control_clear()
        {
            foreach (CMD.CMD_ATT temp in this.att_list)
            {
                foreach (CMD.CMD_CONTROL temp1 in temp.cmd_control)
                {
                    switch (temp.cmd_type)
                    {
                        case 0:
                            temp1.COMBOBOX.SelectedIndex = -1;                          
                            break;
                        case 1:
                            temp1.CONTROL.Text = "";                            
                            break;
                    }
                }
            }
        }
        private void Read_Cmd_Click(object sender, EventArgs e)
        {
            cmd_control_clear();
            // Lets the cleared controls repaint before the blocking read sequence starts.
            Application.DoEvents();
            uart_flag = true;
                read_cmd();
            uart_flag = false;
        }
        /// <summary>
        /// A busy wait that keeps the UI responsive: it sleeps 10 ms per turn and pumps messages
        /// with DoEvents. The loop ends once the Milliseconds component of the elapsed span reaches
        /// delayTime. Because messages are pumped, other button clicks can run inside this wait.
        /// </summary>
        private void Delay(double delayTime)
        {
            DateTime now = DateTime.Now;
            double s;
            do
            {
                TimeSpan spand = DateTime.Now - now;
                s = spand.Milliseconds;
                Thread.Sleep(10);
                Application.DoEvents();
            }
            while (s < delayTime);
        }
        /// <summary>
        /// Identifies the device first, because the reply decides which rate and power tables the
        /// later parses are matched against. It then sends "AT+NAME=?" for every readable entry, or
        /// the bare command for RS entries, and parses each reply before sending the next one.
        /// </summary>
        private void read_cmd()
        {
            try
            {
                // Stale bytes are discarded so the type reply is not mixed with earlier traffic.
                serialPort1.DiscardInBuffer();
                SER_WRITE("AT+DEVTYPE=?");
                is_device_ready = false;                             
                Delay(baudsend[baudnow] + 50);
                int databytedex = serialPort1.BytesToRead;
                if (databytedex > 0)
                {
                    Thread.Sleep(baudrec[baudnow]);
                    databytedex = serialPort1.BytesToRead;
                    byte[] ReDatas = new byte[databytedex];
                    serialPort1.Read(ReDatas, 0, databytedex);
                    string temp_data = Encoding.Default.GetString(ReDatas);
                    // A reply is accepted only if it names the expected device type and one of the
                    // two variants. Any other reply logs a failure and ends the read before the
                    // parameter queries.
                    if (temp_data.Contains("DEVTYPE=E91-DTU"))
                    {
                        if (temp_data.Contains("SL30"))
                        {
                            is_device_ready = true;
                            device_power = 30;
                            att_list_update_air_rate(cmd.RATE_PARA_30DBM);
                            att_list_update_tx_power(cmd.POWER_PARA_30DBM);
                        }
                        else
                        {
                            if (temp_data.Contains("SL37"))
                            {
                                is_device_ready = true;
                                device_power = 37;
                                att_list_update_air_rate(cmd.RATE_PARA_37DBM);
                                att_list_update_tx_power(cmd.POWER_PARA_37DBM);
                            }
                        }
                    }
                    if (is_device_ready == false)
                    {
                        if (language == 0)
                        {                           
                            MSG.AppendText("读取设备型号失败，请重试\r\n");
                        }
                        else
                        {
                            MSG.AppendText("Error , please check serial port\r\n");
                        }
                        return;
                    }
                    if (language == 0)
                    {                        
                        MSG.AppendText("接收+" + temp_data + "\r\n");
                    }
                    else
                    {
                        MSG.AppendText("Recieve+" + temp_data + "\r\n");
                    }
                }                
                // If no bytes at all came back for the type query, the check above is bypassed and
                // the queries still run with the tables already loaded.
                foreach (CMD.CMD_ATT temp in this.att_list)
                {
                    if (temp.p == CMD.P.R || temp.p == CMD.P.RW)
                    {
                        string temp_cmd = "AT+" + temp.CMD + "=?";
                        if (SER_WRITE(temp_cmd) == true)
                        {
                            Delay(baudsend[baudnow] + 50);
                            cmd_processing(temp);
                        }
                    }
                    else if (temp.p == CMD.P.RS)
                    {
                        string temp_cmd = temp.CMD;
                        if (SER_WRITE(temp_cmd) == true)
                        {
                            Delay(baudsend[baudnow] + 50);
                            cmd_processing(temp);
                        }
                    }

                }
            }
            catch
            {
                if (language == 0)
                {                    
                    MSG.AppendText("发送异常，请检查串口连接\r\n");
                }
                else
                {
                    MSG.AppendText("Error , please check serial port\r\n");
                }
            }
        }
        /// <summary>
        /// Called right after the post-send delay. If nothing has arrived yet, the entry is left
        /// blank. Otherwise it waits baudrec more and passes the whole buffer, together with the
        /// entry it answers, to the UI thread.
        /// </summary>
        private void cmd_processing(CMD.CMD_ATT temp_att)
        {
            int temp_db_num = serialPort1.BytesToRead;
            if (temp_db_num > 0)
            {
                Thread.Sleep(baudrec[baudnow]);
                temp_db_num = serialPort1.BytesToRead;
                byte[] ReDatas = new byte[temp_db_num];
                serialPort1.Read(ReDatas, 0, temp_db_num);
                this.Invoke(new CMDDATE(cmddata_pro), ReDatas, temp_att);
            }
        }
        delegate void CMDDATE(byte[] readdate, CMD.CMD_ATT temp_att);
        private void cmddata_pro(byte[] readdata, CMD.CMD_ATT temp_att)
        {
            String readstr = Encoding.Default.GetString(readdata);
            if (temp_att.p == CMD.P.R || temp_att.p == CMD.P.RW)
            {
                control_fun(readstr, temp_att);
            }            
            if (language == 0)
            {
                MSG.AppendText("接收+" + readstr + "\r\n");
            }
            else
            {
                MSG.AppendText("Recieve+" + readstr + "\r\n");
            }
            return;
        }
        /// <summary>
        /// Pulls "NAME+WORD=digits,digits" tokens from the reply and keeps only the last match.
        /// Splitting on '=', ',' and '\r' puts the name at index 0 and the values from index 1. The
        /// reply is used only when the value count equals the entry's control count. For example,
        /// "AT+UART=3,0" gives ["AT+UART","3","0"], so 3 − 1 = 2 matches the two UART controls.
        /// With no match, the split yields one empty string and nothing is applied.
        /// </summary>
        private void control_fun(string serialPort1rebuffer, CMD.CMD_ATT temp_att)
        {
            string temp_attribute = "";
            string regstr1 = @"\b[a-zA-Z]+\++[a-zA-Z]+=+[0-9,]*\b";
            MatchCollection mc1 = Regex.Matches(serialPort1rebuffer, regstr1);
            foreach (Match item in mc1)
            {
                temp_attribute = item.Value;
            }
            string[] attribute = temp_attribute.Split('=', ',', '\r');
            if (attribute.Length - 1 != temp_att.cmd_control.Count)
                return;

            int attri_num = 1;                     
            foreach (CMD.CMD_CONTROL temp in temp_att.cmd_control)
            {
                switch (temp_att.cmd_type)
                {
                    case 0:
                        {
                            int i = 0;
                            // A value is matched against the value part after '&' in each option;
                            // the index it is found at becomes the selected index.
                            for (i = 0; i < (temp.CMD_PARA_LIST.Length / 2); i++)
                            {
                                string[] tempcb = temp.CMD_PARA_LIST[language, i].Split('&');
                                if (tempcb[1] == attribute[attri_num])
                                {
                                    temp.COMBOBOX.SelectedIndex = i;                                    
                                    break;
                                }
                            }
                            // The loop ran off the end without a match. For the rate entry, the
                            // values "0" and "1" are both shown as the first option.
                            if (i == (temp.CMD_PARA_LIST.Length / 2))
                            {
                                if (temp_att.CMD == cmd.AT_RATE)
                                {
                                    if ((attribute[attri_num] == "0") || (attribute[attri_num] == "1"))
                                    {
                                        temp.COMBOBOX.SelectedIndex = 0;
                                    }
                                }
                            }
                            attri_num++;
                            break;
                        }
                    case 1:
                        {
                            temp.CONTROL.Text = attribute[attri_num];
                            attri_num++;
                            break;
                        }
                }
            }
            return;
        }
        private void Write_Cmd_Click(object sender, EventArgs e)
        {            
            write_cmd();            
        }
        /// <summary>
        /// Builds "AT+NAME=v1,v2" from the controls of each writable entry, removes the trailing
        /// comma, adds CR LF, and then waits baudsend+100 ms (130 ms at baudnow 5) before the next
        /// entry. Fields the user filled in are cleared as they are sent, so a second press resends
        /// only what has been entered again.
        /// </summary>
        private void write_cmd()
        {
            try
            {
                foreach (CMD.CMD_ATT temp in this.att_list)
                {
                    if (temp.p == CMD.P.W || temp.p == CMD.P.RW)
                    {
                        string temp_cmd = "AT+" + temp.CMD + "=";
                        foreach (CMD.CMD_CONTROL temp1 in temp.cmd_control)
                        {
                            int type = temp.cmd_type;
                            // An entry with no option table is handled as a text box, even when
                            // its cmd_type says combo box.
                            if (temp1.CMD_PARA_LIST == null)
                                type = 1;
                            switch (type)
                            {
                                case 0:
                                    {
                                        for (int t = 0; t < temp1.CMD_PARA_LIST.Length / 2; t++)
                                        {
                                            string[] temp2 = temp1.CMD_PARA_LIST[language, t].Split('&');
                                            // The box's visible text is matched against the labels
                                            // in the current language. If no label matches,
                                            // nothing is appended for this control.
                                            if (temp1.COMBOBOX.Text == temp2[0])
                                            {
                                                temp1.COMBOBOX.SelectedIndex = t;
                                                temp_cmd += (temp2[1] + ",");
                                                temp1.COMBOBOX.SelectedIndex = -1;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                case 1:
                                    {
                                        if (temp1.CONTROL.Text == "")
                                        {
                                            send_enable = false;
                                        }
                                        else
                                        {
                                            // The value is parsed as a float and checked against
                                            // the inclusive "min&max" range. A non-numeric value
                                            // throws and ends up in the catch below. A value out
                                            // of range stops the whole write, so entries later in
                                            // att_list are not sent.
                                            float temp1_tvar = float.Parse(temp1.CONTROL.Text);
                                            string[] temp_t = temp1.CMD_RANGE_LIST.Split('&');
                                            float fmin = float.Parse(temp_t[0]), fmax = float.Parse(temp_t[1]);
                                            if ((temp1_tvar < fmin) ||
                                                (temp1_tvar > fmax))
                                            {
                                                MSG.AppendText("cmd error\r\n");
                                                return;
                                            }
                                            temp_cmd += (temp1.CONTROL.Text + ",");
                                            temp1.CONTROL.Text = "";
                                        }
                                        break;
                                    }
                            }
                        }                        
                        // An empty text field skips only this entry's command. The flag is
                        // restored here so the next entry starts enabled.
                        if(send_enable == false)
                        {
                            send_enable = true;                            
                        }
                        else
                        {
                            temp_cmd = temp_cmd.Substring(0, temp_cmd.Length - 1);
                            temp_cmd += ("\r\n");
                            SER_WRITE(temp_cmd);
                            Delay(baudsend[baudnow] + 100);
                        }
                    }
                }
            }
            catch
            {
                MSG.AppendText("uart or cmd error\r\n");
            }
        }
        /// <summary>
        /// Switching language rebuilds the combo boxes, because their labels come from the language
        /// row, and then retranslates the fixed texts.
        /// </summary>
        private void CN_LB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            language = 0;
            combo_init();
            ui_init();
        }
        private void EN_LB_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            language = 1;
            combo_init();
            ui_init();
        }
        private void ui_init()
        {
            if (language == 0)
            {
                //left
                baud_lb.Text = "波特率";
                parity_lb.Text = "校验位";
                rate_lb.Text = "空速";
                packet_lb.Text = "分包长度";
                wor_lb.Text = "WOR角色";
                period_lb.Text = "WOR周期";
                power_lb.Text = "发射功率";
                mode_lb.Text = "传输模式";
                erssi_lb.Text = "信道RSSI";
                drssi_lb.Text = "数据RSSI";
                lbt_lb.Text = "LBT";
                router_lb.Text = "中继模式";
                addr_lb.Text = "模块地址";
                chan_lb.Text = "模块信道";
                netid_lb.Text = "网络ID";
                key_lb.Text = "密钥";

                IAP_UP.Text = "固件升级";
                read_device.Text = "读取型号";
                read_fwcode.Text = "读取版本";
                Ymodem_Open_file.Text = "打开文件";
                Ymodem_Down.Text = "开始下载";

                ReadDeviceType.Text = "读取型号";
                ReadFirmwareVersion.Text = "读取版本";

                cmd_seting.Text = "参数配置";
                Enter_Cmd.Text = "配置模式";
                Enter_Trans.Text = "透传模式";
                Read_Cmd.Text = "参数读取";
                Write_Cmd.Text = "参数写入";
                FR.Text = "模块复位";
                RE.Text = "恢复出厂";
                Uart_Com_Lb.Text = "串口";
                // The open or closed state is read from either language's wording and rewritten in
                // the new language, because Uart_Bt_Click compares against the current language's
                // text.
                if (Uart_Bt.Text == "打开串口" || Uart_Bt.Text == "Open Uart")
                {
                    Uart_Bt.Text = "打开串口";
                }
                else if (Uart_Bt.Text == "关闭串口" || Uart_Bt.Text == "Close Uart")
                {
                    Uart_Bt.Text = "关闭串口";
                }                
                Clear.Text = "清空";
                CopyRight_Lable.Text = "本软件所属权归北风无线有限公司所有";
                Web_Lable.Text = "官方网站：www.northwind-radio.example";
                B_LB.Text = "波特率";
                P_LB.Text = "校验";
            }
            else
            {
                //left
                baud_lb.Text = "Baud";
                parity_lb.Text = "Parity";
                rate_lb.Text = "Rate";
                packet_lb.Text = "Packet";
                wor_lb.Text = "Wor";
                period_lb.Text = "Period";
                power_lb.Text = "Power";
                mode_lb.Text = "Mode";
                erssi_lb.Text = "Erssi";
                drssi_lb.Text = "Drssi";
                lbt_lb.Text = "LBT";
                router_lb.Text = "Router";
                addr_lb.Text = "Addr";
                chan_lb.Text = "Chan";
                netid_lb.Text = "nNtid";
                key_lb.Text = "Key";

                IAP_UP.Text = "UPDATA";
                read_device.Text = "Read Device";
                read_fwcode.Text = "Read Version";
                Ymodem_Open_file.Text = "Open File";
                Ymodem_Down.Text = "Download";

                cmd_seting.Text = "Cmd Setting";
                Enter_Cmd.Text = "Enter cfg";
                Enter_Trans.Text = "Enter Trans";
                Read_Cmd.Text = "Read";
                ReadDeviceType.Text = "Device";
                ReadFirmwareVersion.Text = "Version";
                Write_Cmd.Text = "Write";
                FR.Text = "Reset";
                RE.Text = "Restore";
                Uart_Com_Lb.Text = "Uart";
                if (Uart_Bt.Text == "打开串口" || Uart_Bt.Text == "Open Uart")
                {
                    Uart_Bt.Text = "Open Uart";
                }
                else if (Uart_Bt.Text == "关闭串口" || Uart_Bt.Text == "Close Uart")
                {
                    Uart_Bt.Text = "Close Uart";
                }                
                Clear.Text = "Clear";
                CopyRight_Lable.Text = "Copyright@ Northwind Radio Co.Ltd";
                Web_Lable.Text = "Website：www.northwind-radio.example";
                B_LB.Text = "Baud";
                P_LB.Text = "Pari";
            }
        }

        /// <summary>
        /// Remembers the chosen file for the download. Cancelling the dialog clears the loaded flag
        /// but leaves _updatePath and the path box as they were.
        /// </summary>
        private void Ymodem_Open_file_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "|*.bin";
            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.FileInfo file = new System.IO.FileInfo(fileDialog.FileName);  
                _loadUpdateFileStatus = true;
                filepath.Text = fileDialog.FileName;
                _updatePath = fileDialog.FileName;
            }
            else
            {
                _loadUpdateFileStatus = false;
            }
        }

        private void Ymodem_Down_Click(object sender, EventArgs e)
        {
            if (_loadUpdateFileStatus == false)
            {
                MessageBox.Show("请先加载升级文件！");
            }
            else
            {
                // Stops the DataReceived handler from reading port data once the download has been
                // requested.
                uart_flag = true;
                FileDownloadThreadProc();
            }
        }

        /// <summary>
        /// Acts as a toggle: while a transfer thread is alive, a press asks the Ymodem object to
        /// stop. Otherwise it starts a new background thread, which does not keep the process alive
        /// on exit.
        /// </summary>
        private void FileDownloadThreadProc()
        {
            if (_fileDownloadThread != null && _fileDownloadThread.IsAlive == true)
            {
                ymodem.YmodemUploadFileStop();
            }
            else
            {
                
                _fileDownloadThread = new Thread(() => FileDownloadProc()); 
                _fileDownloadThread.IsBackground = true;
                _fileDownloadThread.Start();
            }
        }
        /// <summary>
        /// Runs on the download thread. It asks the module to enter its update mode with AT+IAP,
        /// waits for the user to dismiss the notice plus one more second, discards whatever the
        /// module sent meanwhile, and then releases the port. The transfer itself runs on a new
        /// Ymodem object using the same port name at 115200 baud with the 1K block type.
        /// </summary>
        private bool FileDownloadProc()
        {
            byte[] receiveData = new byte[10];
            string send_str = "AT+IAP\r\n";
            // SER_WRITE logs to MSG, so it runs on the UI thread like the other updates here.
            if ((bool)this.Invoke(new Func<bool>(() => SER_WRITE(send_str))) == true)
            {
                MessageBox.Show("Please Wait");
                Thread.Sleep(1000);
                serialPort1.DiscardInBuffer();
                this.Invoke(new Action(() =>
                {
                    progressBar_Upload.Value = 0;
                    label_UploadProgress.Text = "0 %";
                    // The port is closed below, and the button is its only record.
                    Uart_Bt.Text = language == 0 ? "打开串口" : "Open Uart";
                }));
                // serialPort1 is closed here so the Ymodem object can use the same port. The
                // button text was already switched to the closed wording above, so the next press
                // reopens the port.
                this.serialPort1.Close();                              
                _yModemType = YModemType.YModem_1K;
                // A new instance per download means the event handlers attached below are added
                // once to a fresh object, instead of piling up on an old one.
                ymodem = new Ymodem();
                ymodem.path = _updatePath;
                ymodem.portName = (string)this.Invoke(new Func<string>(() => Uart_Com.Text));
                ymodem.baudRate = 115200;
                baudnow = 9;
                ymodem.NowDownloadProgressEvent += NowDownloadProgressEvent;
                ymodem.DownloadResultEvent += DownloadFinishEvent;
                ymodem.YmodemUploadFile(_yModemType, 0);
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// The progress value arrives as the sender object and is taken as a percentage. The
        /// ProgressBar keeps its default 0 to 100 range, so a value outside it would throw when
        /// assigned.
        /// </summary>
        private void NowDownloadProgressEvent(object sender, EventArgs e)
        {
            int progress_percent = Convert.ToInt32(sender);
            this.Invoke(new Action(() =>
            {
                progressBar_Upload.Value = progress_percent;
                label_UploadProgress.Text = (progress_percent).ToString() + " %";
            }));
        }
        delegate void DownloadFinish(bool finish);
        /// <summary>
        /// The download result arrives as a boolean boxed in sender. It is passed to
        /// UploadFileResult through Invoke, so the message box is shown on the UI thread.
        /// </summary>
        private void DownloadFinishEvent(object sender, EventArgs e)
        {
            bool status = (bool)sender;
            DownloadFinish curEvent = new DownloadFinish(UploadFileResult);
            this.Invoke(curEvent, new object[] { status });
        }
        private void UploadFileResult(bool result)
        {
            if (result)
            {
                MessageBox.Show("下载成功！");
            }
            else
            {
                MessageBox.Show("下载失败！");
            }
        }  
        /// <summary>
        /// These quick queries send without a line ending. Any reply is logged by
        /// serialPort1_DataReceived, provided uart_flag is false.
        /// </summary>
        private void read_device_Click(object sender, EventArgs e)
        {
            SER_WRITE("AT+DEVTYPE=?");
        }

        private void read_fwcode_Click(object sender, EventArgs e)
        {
            SER_WRITE("AT+FWCODE=?");
        }
        
        private void ReadDeviceType_Click(object sender, EventArgs e)
        {
            SER_WRITE("AT+DEVTYPE=?");
        }

        private void ReadFirmwareVersion_Click(object sender, EventArgs e)
        {
            SER_WRITE("AT+FWCODE=?");
        }

        private void ReadFirmwareVersion_Click_1(object sender, EventArgs e)
        {

        }

        #region 组件初始化

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The single port shared by every command path. Its DataReceived handler is attached in
        /// InitializeComponent.
        /// </summary>
        private System.IO.Ports.SerialPort serialPort1;
        private ComboBox baud_cb;
        private Label baud_lb;
        private TabPage IAP_UP;
        private Button read_fwcode;
        private Button read_device;
        private Button Ymodem_Down;
        private Button Ymodem_Open_file;
        private Label label_UploadProgress;
        private ProgressBar progressBar_Upload;
        private TextBox filepath;
        private Label Path_label;
        /// <summary>
        /// serialPort1 is created with this container, so Dispose(true) disposes the port along
        /// with the other components.
        /// </summary>
        private IContainer components = null;
        private LinkLabel Web_Lable;
        private Label CopyRight_Lable;
        private PictureBox pictureBox1;
        private Panel panel1;
        private LinkLabel Clear;
        private TextBox MSG;
        private TabControl cmd_tb;
        private TabPage cmd_seting;
        private Panel cmd_panel;
        private Label addr_lb;
        private TextBox addr_txt;
        private Panel uart_panel;
        private Button Enter_Trans;
        private Button Enter_Cmd;
        private Label Uart_Com_Lb;
        private Button RE;
        private Button FR;
        private Button Write_Cmd;
        private Button Read_Cmd;
        private LinkLabel EN_LB;
        private Button Uart_Bt;
        private ComboBox Uart_Com;
        private LinkLabel CN_LB;
        private ComboBox parity_cb;
        private Label parity_lb;
        private ComboBox rate_cb;
        private Label rate_lb;
        private ComboBox packet_cb;
        private Label packet_lb;
        private ComboBox wor_cb;
        private Label wor_lb;
        private ComboBox period_cb;
        private Label period_lb;
        private ComboBox power_cb;
        private Label power_lb;
        private ComboBox mode_cb;
        private Label mode_lb;
        private ComboBox drssi_cb;
        private Label drssi_lb;
        private ComboBox erssi_cb;
        private Label erssi_lb;
        private ComboBox lbt_cb;
        private Label lbt_lb;
        private ComboBox router_cb;
        private Label router_lb;
        private Label chan_lb;
        private TextBox chan_txt;
        private Label netid_lb;
        private TextBox netid_txt;
        private Label key_lb;
        private TextBox key_txt;
        private Button ReadFirmwareVersion;
        private Button ReadDeviceType;
        private Label P_LB;
        private Label B_LB;
        private ComboBox P_CB;
        private ComboBox B_CB;
        
        #endregion

        /// <summary>
        /// Builds the layout and attaches every event handler used above. P_CB lists 8N1, 8O1 and
        /// 8E1 in that order because Uart_Bt_Click casts its index straight to Parity. B_CB's text
        /// is parsed as the baud rate, so its items must stay numeric.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.Web_Lable = new System.Windows.Forms.LinkLabel();
            this.CopyRight_Lable = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Clear = new System.Windows.Forms.LinkLabel();
            this.MSG = new System.Windows.Forms.TextBox();
            this.cmd_tb = new System.Windows.Forms.TabControl();
            this.cmd_seting = new System.Windows.Forms.TabPage();
            this.cmd_panel = new System.Windows.Forms.Panel();
            this.key_lb = new System.Windows.Forms.Label();
            this.key_txt = new System.Windows.Forms.TextBox();
            this.netid_lb = new System.Windows.Forms.Label();
            this.netid_txt = new System.Windows.Forms.TextBox();
            this.chan_lb = new System.Windows.Forms.Label();
            this.chan_txt = new System.Windows.Forms.TextBox();
            this.router_cb = new System.Windows.Forms.ComboBox();
            this.router_lb = new System.Windows.Forms.Label();
            this.lbt_cb = new System.Windows.Forms.ComboBox();
            this.lbt_lb = new System.Windows.Forms.Label();
            this.drssi_cb = new System.Windows.Forms.ComboBox();
            this.drssi_lb = new System.Windows.Forms.Label();
            this.erssi_cb = new System.Windows.Forms.ComboBox();
            this.erssi_lb = new System.Windows.Forms.Label();
            this.mode_cb = new System.Windows.Forms.ComboBox();
            this.mode_lb = new System.Windows.Forms.Label();
            this.power_cb = new System.Windows.Forms.ComboBox();
            this.power_lb = new System.Windows.Forms.Label();
            this.period_cb = new System.Windows.Forms.ComboBox();
            this.period_lb = new System.Windows.Forms.Label();
            this.wor_cb = new System.Windows.Forms.ComboBox();
            this.wor_lb = new System.Windows.Forms.Label();
            this.packet_cb = new System.Windows.Forms.ComboBox();
            this.packet_lb = new System.Windows.Forms.Label();
            this.rate_cb = new System.Windows.Forms.ComboBox();
            this.rate_lb = new System.Windows.Forms.Label();
            this.parity_cb = new System.Windows.Forms.ComboBox();
            this.parity_lb = new System.Windows.Forms.Label();
            this.baud_cb = new System.Windows.Forms.ComboBox();
            this.baud_lb = new System.Windows.Forms.Label();
            this.addr_lb = new System.Windows.Forms.Label();
            this.addr_txt = new System.Windows.Forms.TextBox();
            this.IAP_UP = new System.Windows.Forms.TabPage();
            this.read_fwcode = new System.Windows.Forms.Button();
            this.read_device = new System.Windows.Forms.Button();
            this.Ymodem_Down = new System.Windows.Forms.Button();
            this.Ymodem_Open_file = new System.Windows.Forms.Button();
            this.label_UploadProgress = new System.Windows.Forms.Label();
            this.progressBar_Upload = new System.Windows.Forms.ProgressBar();
            this.filepath = new System.Windows.Forms.TextBox();
            this.Path_label = new System.Windows.Forms.Label();
            this.uart_panel = new System.Windows.Forms.Panel();
            this.P_LB = new System.Windows.Forms.Label();
            this.B_LB = new System.Windows.Forms.Label();
            this.P_CB = new System.Windows.Forms.ComboBox();
            this.B_CB = new System.Windows.Forms.ComboBox();
            this.ReadFirmwareVersion = new System.Windows.Forms.Button();
            this.ReadDeviceType = new System.Windows.Forms.Button();
            this.Enter_Trans = new System.Windows.Forms.Button();
            this.Enter_Cmd = new System.Windows.Forms.Button();
            this.Uart_Com_Lb = new System.Windows.Forms.Label();
            this.RE = new System.Windows.Forms.Button();
            this.FR = new System.Windows.Forms.Button();
            this.Write_Cmd = new System.Windows.Forms.Button();
            this.Read_Cmd = new System.Windows.Forms.Button();
            this.EN_LB = new System.Windows.Forms.LinkLabel();
            this.Uart_Bt = new System.Windows.Forms.Button();
            this.Uart_Com = new System.Windows.Forms.ComboBox();
            this.CN_LB = new System.Windows.Forms.LinkLabel();
            this.serialPort1 = new System.IO.Ports.SerialPort(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.cmd_tb.SuspendLayout();
            this.cmd_seting.SuspendLayout();
            this.cmd_panel.SuspendLayout();
            this.IAP_UP.SuspendLayout();
            this.uart_panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // Web_Lable
            // 
            this.Web_Lable.AutoSize = true;
            this.Web_Lable.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.Web_Lable.Location = new System.Drawing.Point(465, 493);
            this.Web_Lable.Name = "Web_Lable";
            this.Web_Lable.Size = new System.Drawing.Size(158, 17);
            this.Web_Lable.TabIndex = 78;
            this.Web_Lable.TabStop = true;
            this.Web_Lable.Text = "官方网站：www.northwind-radio.example";
            this.Web_Lable.Click += new System.EventHandler(this.Web_Lable_Click);
            // 
            // CopyRight_Lable
            // 
            this.CopyRight_Lable.AutoSize = true;
            this.CopyRight_Lable.Font = new System.Drawing.Font("微软雅黑", 8.5F);
            this.CopyRight_Lable.Location = new System.Drawing.Point(10, 493);
            this.CopyRight_Lable.Name = "CopyRight_Lable";
            this.CopyRight_Lable.Size = new System.Drawing.Size(272, 17);
            this.CopyRight_Lable.TabIndex = 77;
            this.CopyRight_Lable.Text = "本软件所属权归北风无线有限公司所有";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(4, 1);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(625, 72);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 76;
            this.pictureBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.Clear);
            this.panel1.Controls.Add(this.MSG);
            this.panel1.Location = new System.Drawing.Point(379, 167);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(250, 316);
            this.panel1.TabIndex = 75;
            // 
            // Clear
            // 
            this.Clear.AutoSize = true;
            this.Clear.Location = new System.Drawing.Point(208, 299);
            this.Clear.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Clear.Name = "Clear";
            this.Clear.Size = new System.Drawing.Size(29, 12);
            this.Clear.TabIndex = 28;
            this.Clear.TabStop = true;
            this.Clear.Text = "清空";
            this.Clear.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Clear_LinkClicked);
            // 
            // MSG
            // 
            this.MSG.Location = new System.Drawing.Point(6, 6);
            this.MSG.Margin = new System.Windows.Forms.Padding(2);
            this.MSG.Multiline = true;
            this.MSG.Name = "MSG";
            this.MSG.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.MSG.Size = new System.Drawing.Size(231, 282);
            this.MSG.TabIndex = 20;
            // 
            // cmd_tb
            // 
            this.cmd_tb.Controls.Add(this.cmd_seting);
            this.cmd_tb.Controls.Add(this.IAP_UP);
            this.cmd_tb.Location = new System.Drawing.Point(4, 167);
            this.cmd_tb.Margin = new System.Windows.Forms.Padding(2);
            this.cmd_tb.Name = "cmd_tb";
            this.cmd_tb.SelectedIndex = 0;
            this.cmd_tb.Size = new System.Drawing.Size(370, 315);
            this.cmd_tb.TabIndex = 74;
            // 
            // cmd_seting
            // 
            this.cmd_seting.BackColor = System.Drawing.SystemColors.Control;
            this.cmd_seting.Controls.Add(this.cmd_panel);
            this.cmd_seting.Location = new System.Drawing.Point(4, 22);
            this.cmd_seting.Margin = new System.Windows.Forms.Padding(2);
            this.cmd_seting.Name = "cmd_seting";
            this.cmd_seting.Padding = new System.Windows.Forms.Padding(2);
            this.cmd_seting.Size = new System.Drawing.Size(362, 289);
            this.cmd_seting.TabIndex = 0;
            this.cmd_seting.Text = "参数配置";
            // 
            // cmd_panel
            // 
            this.cmd_panel.AutoScroll = true;
            this.cmd_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.cmd_panel.Controls.Add(this.key_lb);
            this.cmd_panel.Controls.Add(this.key_txt);
            this.cmd_panel.Controls.Add(this.netid_lb);
            this.cmd_panel.Controls.Add(this.netid_txt);
            this.cmd_panel.Controls.Add(this.chan_lb);
            this.cmd_panel.Controls.Add(this.chan_txt);
            this.cmd_panel.Controls.Add(this.router_cb);
            this.cmd_panel.Controls.Add(this.router_lb);
            this.cmd_panel.Controls.Add(this.lbt_cb);
            this.cmd_panel.Controls.Add(this.lbt_lb);
            this.cmd_panel.Controls.Add(this.drssi_cb);
            this.cmd_panel.Controls.Add(this.drssi_lb);
            this.cmd_panel.Controls.Add(this.erssi_cb);
            this.cmd_panel.Controls.Add(this.erssi_lb);
            this.cmd_panel.Controls.Add(this.mode_cb);
            this.cmd_panel.Controls.Add(this.mode_lb);
            this.cmd_panel.Controls.Add(this.power_cb);
            this.cmd_panel.Controls.Add(this.power_lb);
            this.cmd_panel.Controls.Add(this.period_cb);
            this.cmd_panel.Controls.Add(this.period_lb);
            this.cmd_panel.Controls.Add(this.wor_cb);
            this.cmd_panel.Controls.Add(this.wor_lb);
            this.cmd_panel.Controls.Add(this.packet_cb);
            this.cmd_panel.Controls.Add(this.packet_lb);
            this.cmd_panel.Controls.Add(this.rate_cb);
            this.cmd_panel.Controls.Add(this.rate_lb);
            this.cmd_panel.Controls.Add(this.parity_cb);
            this.cmd_panel.Controls.Add(this.parity_lb);
            this.cmd_panel.Controls.Add(this.baud_cb);
            this.cmd_panel.Controls.Add(this.baud_lb);
            this.cmd_panel.Controls.Add(this.addr_lb);
            this.cmd_panel.Controls.Add(this.addr_txt);
            this.cmd_panel.Location = new System.Drawing.Point(4, 5);
            this.cmd_panel.Margin = new System.Windows.Forms.Padding(2);
            this.cmd_panel.Name = "cmd_panel";
            this.cmd_panel.Size = new System.Drawing.Size(356, 264);
            this.cmd_panel.TabIndex = 18;
            // 
            // key_lb
            // 
            this.key_lb.AutoSize = true;
            this.key_lb.Location = new System.Drawing.Point(190, 201);
            this.key_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.key_lb.Name = "key_lb";
            this.key_lb.Size = new System.Drawing.Size(29, 12);
            this.key_lb.TabIndex = 61;
            this.key_lb.Text = "密钥";
            // 
            // key_txt
            // 
            this.key_txt.Location = new System.Drawing.Point(262, 195);
            this.key_txt.Margin = new System.Windows.Forms.Padding(2);
            this.key_txt.Name = "key_txt";
            this.key_txt.Size = new System.Drawing.Size(77, 21);
            this.key_txt.TabIndex = 60;
            // 
            // netid_lb
            // 
            this.netid_lb.AutoSize = true;
            this.netid_lb.Location = new System.Drawing.Point(9, 201);
            this.netid_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.netid_lb.Name = "netid_lb";
            this.netid_lb.Size = new System.Drawing.Size(41, 12);
            this.netid_lb.TabIndex = 59;
            this.netid_lb.Text = "网络ID";
            // 
            // netid_txt
            // 
            this.netid_txt.Location = new System.Drawing.Point(81, 195);
            this.netid_txt.Margin = new System.Windows.Forms.Padding(2);
            this.netid_txt.Name = "netid_txt";
            this.netid_txt.Size = new System.Drawing.Size(77, 21);
            this.netid_txt.TabIndex = 58;
            // 
            // chan_lb
            // 
            this.chan_lb.AutoSize = true;
            this.chan_lb.Location = new System.Drawing.Point(190, 174);
            this.chan_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.chan_lb.Name = "chan_lb";
            this.chan_lb.Size = new System.Drawing.Size(53, 12);
            this.chan_lb.TabIndex = 57;
            this.chan_lb.Text = "模块信道";
            // 
            // chan_txt
            // 
            this.chan_txt.Location = new System.Drawing.Point(262, 169);
            this.chan_txt.Margin = new System.Windows.Forms.Padding(2);
            this.chan_txt.Name = "chan_txt";
            this.chan_txt.Size = new System.Drawing.Size(77, 21);
            this.chan_txt.TabIndex = 56;
            // 
            // router_cb
            // 
            this.router_cb.FormattingEnabled = true;
            this.router_cb.Location = new System.Drawing.Point(262, 143);
            this.router_cb.Margin = new System.Windows.Forms.Padding(2);
            this.router_cb.Name = "router_cb";
            this.router_cb.Size = new System.Drawing.Size(77, 20);
            this.router_cb.TabIndex = 55;
            // 
            // router_lb
            // 
            this.router_lb.AutoSize = true;
            this.router_lb.Location = new System.Drawing.Point(190, 146);
            this.router_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.router_lb.Name = "router_lb";
            this.router_lb.Size = new System.Drawing.Size(53, 12);
            this.router_lb.TabIndex = 54;
            this.router_lb.Text = "中继模式";
            // 
            // lbt_cb
            // 
            this.lbt_cb.FormattingEnabled = true;
            this.lbt_cb.Location = new System.Drawing.Point(80, 143);
            this.lbt_cb.Margin = new System.Windows.Forms.Padding(2);
            this.lbt_cb.Name = "lbt_cb";
            this.lbt_cb.Size = new System.Drawing.Size(77, 20);
            this.lbt_cb.TabIndex = 53;
            // 
            // lbt_lb
            // 
            this.lbt_lb.AutoSize = true;
            this.lbt_lb.Location = new System.Drawing.Point(9, 146);
            this.lbt_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lbt_lb.Name = "lbt_lb";
            this.lbt_lb.Size = new System.Drawing.Size(23, 12);
            this.lbt_lb.TabIndex = 52;
            this.lbt_lb.Text = "LBT";
            // 
            // drssi_cb
            // 
            this.drssi_cb.FormattingEnabled = true;
            this.drssi_cb.Location = new System.Drawing.Point(262, 118);
            this.drssi_cb.Margin = new System.Windows.Forms.Padding(2);
            this.drssi_cb.Name = "drssi_cb";
            this.drssi_cb.Size = new System.Drawing.Size(77, 20);
            this.drssi_cb.TabIndex = 51;
            // 
            // drssi_lb
            // 
            this.drssi_lb.AutoSize = true;
            this.drssi_lb.Location = new System.Drawing.Point(190, 121);
            this.drssi_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.drssi_lb.Name = "drssi_lb";
            this.drssi_lb.Size = new System.Drawing.Size(53, 12);
            this.drssi_lb.TabIndex = 50;
            this.drssi_lb.Text = "数据RSSI";
            // 
            // erssi_cb
            // 
            this.erssi_cb.FormattingEnabled = true;
            this.erssi_cb.Location = new System.Drawing.Point(80, 118);
            this.erssi_cb.Margin = new System.Windows.Forms.Padding(2);
            this.erssi_cb.Name = "erssi_cb";
            this.erssi_cb.Size = new System.Drawing.Size(77, 20);
            this.erssi_cb.TabIndex = 49;
            // 
            // erssi_lb
            // 
            this.erssi_lb.AutoSize = true;
            this.erssi_lb.Location = new System.Drawing.Point(9, 121);
            this.erssi_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.erssi_lb.Name = "erssi_lb";
            this.erssi_lb.Size = new System.Drawing.Size(53, 12);
            this.erssi_lb.TabIndex = 48;
            this.erssi_lb.Text = "信道RSSI";
            // 
            // mode_cb
            // 
            this.mode_cb.FormattingEnabled = true;
            this.mode_cb.Location = new System.Drawing.Point(262, 93);
            this.mode_cb.Margin = new System.Windows.Forms.Padding(2);
            this.mode_cb.Name = "mode_cb";
            this.mode_cb.Size = new System.Drawing.Size(77, 20);
            this.mode_cb.TabIndex = 47;
            // 
            // mode_lb
            // 
            this.mode_lb.AutoSize = true;
            this.mode_lb.Location = new System.Drawing.Point(190, 95);
            this.mode_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.mode_lb.Name = "mode_lb";
            this.mode_lb.Size = new System.Drawing.Size(53, 12);
            this.mode_lb.TabIndex = 46;
            this.mode_lb.Text = "传输模式";
            // 
            // power_cb
            // 
            this.power_cb.FormattingEnabled = true;
            this.power_cb.Location = new System.Drawing.Point(80, 93);
            this.power_cb.Margin = new System.Windows.Forms.Padding(2);
            this.power_cb.Name = "power_cb";
            this.power_cb.Size = new System.Drawing.Size(77, 20);
            this.power_cb.TabIndex = 45;
            // 
            // power_lb
            // 
            this.power_lb.AutoSize = true;
            this.power_lb.Location = new System.Drawing.Point(9, 95);
            this.power_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.power_lb.Name = "power_lb";
            this.power_lb.Size = new System.Drawing.Size(53, 12);
            this.power_lb.TabIndex = 44;
            this.power_lb.Text = "发射功率";
            // 
            // period_cb
            // 
            this.period_cb.FormattingEnabled = true;
            this.period_cb.Location = new System.Drawing.Point(262, 68);
            this.period_cb.Margin = new System.Windows.Forms.Padding(2);
            this.period_cb.Name = "period_cb";
            this.period_cb.Size = new System.Drawing.Size(77, 20);
            this.period_cb.TabIndex = 43;
            // 
            // period_lb
            // 
            this.period_lb.AutoSize = true;
            this.period_lb.Location = new System.Drawing.Point(190, 70);
            this.period_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.period_lb.Name = "period_lb";
            this.period_lb.Size = new System.Drawing.Size(47, 12);
            this.period_lb.TabIndex = 42;
            this.period_lb.Text = "WOR周期";
            // 
            // wor_cb
            // 
            this.wor_cb.FormattingEnabled = true;
            this.wor_cb.Location = new System.Drawing.Point(80, 68);
            this.wor_cb.Margin = new System.Windows.Forms.Padding(2);
            this.wor_cb.Name = "wor_cb";
            this.wor_cb.Size = new System.Drawing.Size(77, 20);
            this.wor_cb.TabIndex = 41;
            // 
            // wor_lb
            // 
            this.wor_lb.AutoSize = true;
            this.wor_lb.Location = new System.Drawing.Point(9, 70);
            this.wor_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.wor_lb.Name = "wor_lb";
            this.wor_lb.Size = new System.Drawing.Size(47, 12);
            this.wor_lb.TabIndex = 40;
            this.wor_lb.Text = "WOR角色";
            // 
            // packet_cb
            // 
            this.packet_cb.FormattingEnabled = true;
            this.packet_cb.Location = new System.Drawing.Point(262, 46);
            this.packet_cb.Margin = new System.Windows.Forms.Padding(2);
            this.packet_cb.Name = "packet_cb";
            this.packet_cb.Size = new System.Drawing.Size(77, 20);
            this.packet_cb.TabIndex = 39;
            // 
            // packet_lb
            // 
            this.packet_lb.AutoSize = true;
            this.packet_lb.Location = new System.Drawing.Point(190, 48);
            this.packet_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.packet_lb.Name = "packet_lb";
            this.packet_lb.Size = new System.Drawing.Size(53, 12);
            this.packet_lb.TabIndex = 38;
            this.packet_lb.Text = "分包长度";
            // 
            // rate_cb
            // 
            this.rate_cb.FormattingEnabled = true;
            this.rate_cb.Location = new System.Drawing.Point(80, 46);
            this.rate_cb.Margin = new System.Windows.Forms.Padding(2);
            this.rate_cb.Name = "rate_cb";
            this.rate_cb.Size = new System.Drawing.Size(77, 20);
            this.rate_cb.TabIndex = 37;
            // 
            // rate_lb
            // 
            this.rate_lb.AutoSize = true;
            this.rate_lb.Location = new System.Drawing.Point(9, 48);
            this.rate_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.rate_lb.Name = "rate_lb";
            this.rate_lb.Size = new System.Drawing.Size(29, 12);
            this.rate_lb.TabIndex = 36;
            this.rate_lb.Text = "空速";
            // 
            // parity_cb
            // 
            this.parity_cb.FormattingEnabled = true;
            this.parity_cb.Location = new System.Drawing.Point(262, 23);
            this.parity_cb.Margin = new System.Windows.Forms.Padding(2);
            this.parity_cb.Name = "parity_cb";
            this.parity_cb.Size = new System.Drawing.Size(77, 20);
            this.parity_cb.TabIndex = 35;
            // 
            // parity_lb
            // 
            this.parity_lb.AutoSize = true;
            this.parity_lb.Location = new System.Drawing.Point(190, 26);
            this.parity_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.parity_lb.Name = "parity_lb";
            this.parity_lb.Size = new System.Drawing.Size(41, 12);
            this.parity_lb.TabIndex = 34;
            this.parity_lb.Text = "校验位";
            // 
            // baud_cb
            // 
            this.baud_cb.FormattingEnabled = true;
            this.baud_cb.Location = new System.Drawing.Point(80, 23);
            this.baud_cb.Margin = new System.Windows.Forms.Padding(2);
            this.baud_cb.Name = "baud_cb";
            this.baud_cb.Size = new System.Drawing.Size(77, 20);
            this.baud_cb.TabIndex = 33;
            // 
            // baud_lb
            // 
            this.baud_lb.AutoSize = true;
            this.baud_lb.Location = new System.Drawing.Point(9, 26);
            this.baud_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.baud_lb.Name = "baud_lb";
            this.baud_lb.Size = new System.Drawing.Size(41, 12);
            this.baud_lb.TabIndex = 32;
            this.baud_lb.Text = "波特率";
            // 
            // addr_lb
            // 
            this.addr_lb.AutoSize = true;
            this.addr_lb.Location = new System.Drawing.Point(9, 174);
            this.addr_lb.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.addr_lb.Name = "addr_lb";
            this.addr_lb.Size = new System.Drawing.Size(53, 12);
            this.addr_lb.TabIndex = 6;
            this.addr_lb.Text = "模块地址";
            // 
            // addr_txt
            // 
            this.addr_txt.Location = new System.Drawing.Point(81, 169);
            this.addr_txt.Margin = new System.Windows.Forms.Padding(2);
            this.addr_txt.Name = "addr_txt";
            this.addr_txt.Size = new System.Drawing.Size(77, 21);
            this.addr_txt.TabIndex = 1;
            // 
            // IAP_UP
            // 
            this.IAP_UP.BackColor = System.Drawing.SystemColors.Control;
            this.IAP_UP.Controls.Add(this.read_fwcode);
            this.IAP_UP.Controls.Add(this.read_device);
            this.IAP_UP.Controls.Add(this.Ymodem_Down);
            this.IAP_UP.Controls.Add(this.Ymodem_Open_file);
            this.IAP_UP.Controls.Add(this.label_UploadProgress);
            this.IAP_UP.Controls.Add(this.progressBar_Upload);
            this.IAP_UP.Controls.Add(this.filepath);
            this.IAP_UP.Controls.Add(this.Path_label);
            this.IAP_UP.Location = new System.Drawing.Point(4, 22);
            this.IAP_UP.Margin = new System.Windows.Forms.Padding(2);
            this.IAP_UP.Name = "IAP_UP";
            this.IAP_UP.Size = new System.Drawing.Size(362, 289);
            this.IAP_UP.TabIndex = 1;
            this.IAP_UP.Text = "固件升级";
            // 
            // read_fwcode
            // 
            this.read_fwcode.Location = new System.Drawing.Point(202, 35);
            this.read_fwcode.Margin = new System.Windows.Forms.Padding(2);
            this.read_fwcode.Name = "read_fwcode";
            this.read_fwcode.Size = new System.Drawing.Size(100, 27);
            this.read_fwcode.TabIndex = 89;
            this.read_fwcode.Text = "读取版本";
            this.read_fwcode.UseVisualStyleBackColor = true;
            this.read_fwcode.Click += new System.EventHandler(this.read_fwcode_Click);
            // 
            // read_device
            // 
            this.read_device.Location = new System.Drawing.Point(47, 35);
            this.read_device.Margin = new System.Windows.Forms.Padding(2);
            this.read_device.Name = "read_device";
            this.read_device.Size = new System.Drawing.Size(100, 27);
            this.read_device.TabIndex = 88;
            this.read_device.Text = "读取型号";
            this.read_device.UseVisualStyleBackColor = true;
            this.read_device.Click += new System.EventHandler(this.read_device_Click);
            // 
            // Ymodem_Down
            // 
            this.Ymodem_Down.Location = new System.Drawing.Point(202, 106);
            this.Ymodem_Down.Margin = new System.Windows.Forms.Padding(2);
            this.Ymodem_Down.Name = "Ymodem_Down";
            this.Ymodem_Down.Size = new System.Drawing.Size(99, 27);
            this.Ymodem_Down.TabIndex = 86;
            this.Ymodem_Down.Text = "开始下载";
            this.Ymodem_Down.UseVisualStyleBackColor = true;
            this.Ymodem_Down.Click += new System.EventHandler(this.Ymodem_Down_Click);
            // 
            // Ymodem_Open_file
            // 
            this.Ymodem_Open_file.Location = new System.Drawing.Point(47, 106);
            this.Ymodem_Open_file.Margin = new System.Windows.Forms.Padding(2);
            this.Ymodem_Open_file.Name = "Ymodem_Open_file";
            this.Ymodem_Open_file.Size = new System.Drawing.Size(100, 27);
            this.Ymodem_Open_file.TabIndex = 85;
            this.Ymodem_Open_file.Text = "打开文件";
            this.Ymodem_Open_file.UseVisualStyleBackColor = true;
            this.Ymodem_Open_file.Click += new System.EventHandler(this.Ymodem_Open_file_Click);
            // 
            // label_UploadProgress
            // 
            this.label_UploadProgress.AutoSize = true;
            this.label_UploadProgress.BackColor = System.Drawing.Color.Transparent;
            this.label_UploadProgress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label_UploadProgress.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_UploadProgress.Location = new System.Drawing.Point(162, 206);
            this.label_UploadProgress.Name = "label_UploadProgress";
            this.label_UploadProgress.Size = new System.Drawing.Size(35, 19);
            this.label_UploadProgress.TabIndex = 87;
            this.label_UploadProgress.Text = "0 %";
            // 
            // progressBar_Upload
            // 
            this.progressBar_Upload.Location = new System.Drawing.Point(47, 190);
            this.progressBar_Upload.Margin = new System.Windows.Forms.Padding(2);
            this.progressBar_Upload.Name = "progressBar_Upload";
            this.progressBar_Upload.Size = new System.Drawing.Size(254, 46);
            this.progressBar_Upload.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_Upload.TabIndex = 82;
            // 
            // filepath
            // 
            this.filepath.Font = new System.Drawing.Font("宋体", 13.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.filepath.Location = new System.Drawing.Point(87, 145);
            this.filepath.Margin = new System.Windows.Forms.Padding(2);
            this.filepath.Name = "filepath";
            this.filepath.Size = new System.Drawing.Size(215, 28);
            this.filepath.TabIndex = 83;
            // 
            // Path_label
            // 
            this.Path_label.AutoSize = true;
            this.Path_label.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Path_label.Location = new System.Drawing.Point(44, 150);
            this.Path_label.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Path_label.Name = "Path_label";
            this.Path_label.Size = new System.Drawing.Size(55, 16);
            this.Path_label.TabIndex = 84;
            this.Path_label.Text = "Path：";
            // 
            // uart_panel
            // 
            this.uart_panel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uart_panel.Controls.Add(this.P_LB);
            this.uart_panel.Controls.Add(this.B_LB);
            this.uart_panel.Controls.Add(this.P_CB);
            this.uart_panel.Controls.Add(this.B_CB);
            this.uart_panel.Controls.Add(this.ReadFirmwareVersion);
            this.uart_panel.Controls.Add(this.ReadDeviceType);
            this.uart_panel.Controls.Add(this.Enter_Trans);
            this.uart_panel.Controls.Add(this.Enter_Cmd);
            this.uart_panel.Controls.Add(this.Uart_Com_Lb);
            this.uart_panel.Controls.Add(this.RE);
            this.uart_panel.Controls.Add(this.FR);
            this.uart_panel.Controls.Add(this.Write_Cmd);
            this.uart_panel.Controls.Add(this.Read_Cmd);
            this.uart_panel.Controls.Add(this.EN_LB);
            this.uart_panel.Controls.Add(this.Uart_Bt);
            this.uart_panel.Controls.Add(this.Uart_Com);
            this.uart_panel.Controls.Add(this.CN_LB);
            this.uart_panel.Location = new System.Drawing.Point(4, 79);
            this.uart_panel.Name = "uart_panel";
            this.uart_panel.Size = new System.Drawing.Size(625, 83);
            this.uart_panel.TabIndex = 73;
            // 
            // P_LB
            // 
            this.P_LB.AutoSize = true;
            this.P_LB.Location = new System.Drawing.Point(111, 42);
            this.P_LB.Name = "P_LB";
            this.P_LB.Size = new System.Drawing.Size(29, 12);
            this.P_LB.TabIndex = 39;
            this.P_LB.Text = "校验";
            // 
            // B_LB
            // 
            this.B_LB.AutoSize = true;
            this.B_LB.Location = new System.Drawing.Point(111, 11);
            this.B_LB.Name = "B_LB";
            this.B_LB.Size = new System.Drawing.Size(41, 12);
            this.B_LB.TabIndex = 38;
            this.B_LB.Text = "波特率";
            // 
            // P_CB
            // 
            this.P_CB.FormattingEnabled = true;
            this.P_CB.Items.AddRange(new object[] {
            "8N1",
            "8O1",
            "8E1"});
            this.P_CB.Location = new System.Drawing.Point(154, 38);
            this.P_CB.Margin = new System.Windows.Forms.Padding(2);
            this.P_CB.Name = "P_CB";
            this.P_CB.Size = new System.Drawing.Size(63, 20);
            this.P_CB.TabIndex = 37;
            this.P_CB.Text = "8N1";
            // 
            // B_CB
            // 
            this.B_CB.FormattingEnabled = true;
            this.B_CB.Items.AddRange(new object[] {
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.B_CB.Location = new System.Drawing.Point(154, 7);
            this.B_CB.Margin = new System.Windows.Forms.Padding(2);
            this.B_CB.Name = "B_CB";
            this.B_CB.Size = new System.Drawing.Size(63, 20);
            this.B_CB.TabIndex = 36;
            this.B_CB.Text = "9600";
            // 
            // ReadFirmwareVersion
            // 
            this.ReadFirmwareVersion.Location = new System.Drawing.Point(321, 37);
            this.ReadFirmwareVersion.Name = "ReadFirmwareVersion";
            this.ReadFirmwareVersion.Size = new System.Drawing.Size(75, 23);
            this.ReadFirmwareVersion.TabIndex = 31;
            this.ReadFirmwareVersion.Text = "读取版本";
            this.ReadFirmwareVersion.UseVisualStyleBackColor = true;
            this.ReadFirmwareVersion.Click += new System.EventHandler(this.ReadFirmwareVersion_Click);
            // 
            // ReadDeviceType
            // 
            this.ReadDeviceType.Location = new System.Drawing.Point(321, 4);
            this.ReadDeviceType.Name = "ReadDeviceType";
            this.ReadDeviceType.Size = new System.Drawing.Size(75, 23);
            this.ReadDeviceType.TabIndex = 30;
            this.ReadDeviceType.Text = "读取型号";
            this.ReadDeviceType.UseVisualStyleBackColor = true;
            this.ReadDeviceType.Click += new System.EventHandler(this.ReadDeviceType_Click);
            // 
            // Enter_Trans
            // 
            this.Enter_Trans.Location = new System.Drawing.Point(229, 37);
            this.Enter_Trans.Name = "Enter_Trans";
            this.Enter_Trans.Size = new System.Drawing.Size(86, 23);
            this.Enter_Trans.TabIndex = 29;
            this.Enter_Trans.Text = "透传模式";
            this.Enter_Trans.UseVisualStyleBackColor = true;
            this.Enter_Trans.Click += new System.EventHandler(this.Enter_Trans_Click);
            // 
            // Enter_Cmd
            // 
            this.Enter_Cmd.Location = new System.Drawing.Point(229, 4);
            this.Enter_Cmd.Name = "Enter_Cmd";
            this.Enter_Cmd.Size = new System.Drawing.Size(86, 23);
            this.Enter_Cmd.TabIndex = 28;
            this.Enter_Cmd.Text = "配置模式";
            this.Enter_Cmd.UseVisualStyleBackColor = true;
            this.Enter_Cmd.Click += new System.EventHandler(this.Enter_Cmd_Click);
            // 
            // Uart_Com_Lb
            // 
            this.Uart_Com_Lb.AutoSize = true;
            this.Uart_Com_Lb.Location = new System.Drawing.Point(7, 10);
            this.Uart_Com_Lb.Name = "Uart_Com_Lb";
            this.Uart_Com_Lb.Size = new System.Drawing.Size(29, 12);
            this.Uart_Com_Lb.TabIndex = 23;
            this.Uart_Com_Lb.Text = "串口";
            // 
            // RE
            // 
            this.RE.Location = new System.Drawing.Point(483, 37);
            this.RE.Name = "RE";
            this.RE.Size = new System.Drawing.Size(75, 23);
            this.RE.TabIndex = 22;
            this.RE.Text = "恢复出厂";
            this.RE.UseVisualStyleBackColor = true;
            this.RE.Click += new System.EventHandler(this.RE_Click);
            // 
            // FR
            // 
            this.FR.Location = new System.Drawing.Point(483, 6);
            this.FR.Name = "FR";
            this.FR.Size = new System.Drawing.Size(75, 23);
            this.FR.TabIndex = 21;
            this.FR.Text = "模块复位";
            this.FR.UseVisualStyleBackColor = true;
            this.FR.Click += new System.EventHandler(this.FR_Click);
            // 
            // Write_Cmd
            // 
            this.Write_Cmd.Location = new System.Drawing.Point(402, 37);
            this.Write_Cmd.Name = "Write_Cmd";
            this.Write_Cmd.Size = new System.Drawing.Size(75, 23);
            this.Write_Cmd.TabIndex = 19;
            this.Write_Cmd.Text = "参数写入";
            this.Write_Cmd.UseVisualStyleBackColor = true;
            this.Write_Cmd.Click += new System.EventHandler(this.Write_Cmd_Click);
            // 
            // Read_Cmd
            // 
            this.Read_Cmd.Location = new System.Drawing.Point(402, 6);
            this.Read_Cmd.Name = "Read_Cmd";
            this.Read_Cmd.Size = new System.Drawing.Size(75, 23);
            this.Read_Cmd.TabIndex = 8;
            this.Read_Cmd.Text = "参数读取";
            this.Read_Cmd.UseVisualStyleBackColor = true;
            this.Read_Cmd.Click += new System.EventHandler(this.Read_Cmd_Click);
            // 
            // EN_LB
            // 
            this.EN_LB.AutoSize = true;
            this.EN_LB.Location = new System.Drawing.Point(564, 42);
            this.EN_LB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.EN_LB.Name = "EN_LB";
            this.EN_LB.Size = new System.Drawing.Size(47, 12);
            this.EN_LB.TabIndex = 15;
            this.EN_LB.TabStop = true;
            this.EN_LB.Text = "English";
            this.EN_LB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EN_LB_LinkClicked);
            // 
            // Uart_Bt
            // 
            this.Uart_Bt.Location = new System.Drawing.Point(9, 34);
            this.Uart_Bt.Margin = new System.Windows.Forms.Padding(2);
            this.Uart_Bt.Name = "Uart_Bt";
            this.Uart_Bt.Size = new System.Drawing.Size(93, 24);
            this.Uart_Bt.TabIndex = 10;
            this.Uart_Bt.Text = "打开串口";
            this.Uart_Bt.UseVisualStyleBackColor = true;
            this.Uart_Bt.Click += new System.EventHandler(this.Uart_Bt_Click);
            // 
            // Uart_Com
            // 
            this.Uart_Com.FormattingEnabled = true;
            this.Uart_Com.Location = new System.Drawing.Point(40, 8);
            this.Uart_Com.Margin = new System.Windows.Forms.Padding(2);
            this.Uart_Com.Name = "Uart_Com";
            this.Uart_Com.Size = new System.Drawing.Size(63, 20);
            this.Uart_Com.TabIndex = 12;
            this.Uart_Com.Click += new System.EventHandler(this.Uart_Com_Click);
            // 
            // CN_LB
            // 
            this.CN_LB.AutoSize = true;
            this.CN_LB.Location = new System.Drawing.Point(564, 9);
            this.CN_LB.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.CN_LB.Name = "CN_LB";
            this.CN_LB.Size = new System.Drawing.Size(29, 12);
            this.CN_LB.TabIndex = 16;
            this.CN_LB.TabStop = true;
            this.CN_LB.Text = "中文";
            this.CN_LB.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CN_LB_LinkClicked);
            // 
            // serialPort1
            // 
            this.serialPort1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPort1_DataReceived);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(636, 517);
            this.Controls.Add(this.Web_Lable);
            this.Controls.Add(this.CopyRight_Lable);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.cmd_tb);
            this.Controls.Add(this.uart_panel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "Form1";
            this.Text = "E91-DTU Setting V1.0";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.cmd_tb.ResumeLayout(false);
            this.cmd_seting.ResumeLayout(false);
            this.cmd_panel.ResumeLayout(false);
            this.cmd_panel.PerformLayout();
            this.IAP_UP.ResumeLayout(false);
            this.IAP_UP.PerformLayout();
            this.uart_panel.ResumeLayout(false);
            this.uart_panel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
