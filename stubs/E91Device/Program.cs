// Stands in for the E91-DTU serial radio modem (see README). It is not the device: it answers the
// AT commands that the setting tool sends, keeps the settings in memory, and takes a firmware
// upload by YModem. Started by stubs/run.sh on its end of the stand-in cable.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Text;
using E35;

namespace E91Device
{
    /// <summary>
    /// One value of a command: an option table of CMD (row 1, "label&amp;value") or a "min&amp;max"
    /// range.
    /// </summary>
    class Field
    {
        public string[,] table;
        public string range;

        public bool Fits(string v)
        {
            if (table != null)
            {
                for (int i = 0; i < table.GetLength(1); i++)
                {
                    if (table[1, i].Split('&')[1] == v)
                    {
                        return true;
                    }
                }
                return false;
            }
            string[] min_max = range.Split('&');
            int n;
            return int.TryParse(v, NumberStyles.None, CultureInfo.InvariantCulture, out n)
                && n >= int.Parse(min_max[0]) && n <= int.Parse(min_max[1]);
        }

        public string Factory()
        {
            return table != null ? table[1, 0].Split('&')[1] : range.Split('&')[0];
        }
    }

    class Device
    {
        const string FWCODE = "9100-0-10";

        readonly SerialPort port;
        readonly string model;
        readonly string iap_out;
        readonly Dictionary<string, Field[]> fields = new Dictionary<string, Field[]>();
        readonly Dictionary<string, string[]> values = new Dictionary<string, string[]>();
        bool config_mode = false;

        Device(SerialPort port, string model, string iap_out)
        {
            this.port = port;
            this.model = model;
            this.iap_out = iap_out;
            CMD cmd = new CMD();
            bool sl37 = model == "SL37";
            Add(cmd.AT_UART, cmd.BAUD_PARA, cmd.PARITY_PARA);
            Add(cmd.AT_RATE, sl37 ? cmd.RATE_PARA_37DBM : cmd.RATE_PARA_30DBM);
            Add(cmd.AT_PACKET, cmd.PACKET_PARA);
            Add(cmd.AT_WOR, cmd.ROLE_PARA);
            Add(cmd.AT_PERIOD, cmd.PERIOD_PARA);
            Add(cmd.AT_POWER, sl37 ? cmd.POWER_PARA_37DBM : cmd.POWER_PARA_30DBM);
            Add(cmd.AT_TRANS, cmd.MODE_PARA);
            Add(cmd.AT_ERSSI, cmd.ERSSI_PARA);
            Add(cmd.AT_DRSSI, cmd.DRSSI_PARA);
            Add(cmd.AT_LBT, cmd.LBT_PARA);
            Add(cmd.AT_ROUTER, cmd.ROUTER_PARA);
            fields[cmd.AT_ADDR] = new[] { new Field { range = cmd.ADDR_RANGE } };
            fields[cmd.AT_CHANNEL] = new[] { new Field { range = cmd.CHANNEL_RANGE } };
            fields[cmd.AT_NETID] = new[] { new Field { range = cmd.NETID_RANGE } };
            fields[cmd.AT_KEY] = new[] { new Field { range = cmd.KEY_RANGE } };
            Factory();
        }

        void Add(string name, params string[][,] tables)
        {
            Field[] f = new Field[tables.Length];
            for (int i = 0; i < tables.Length; i++)
            {
                f[i] = new Field { table = tables[i] };
            }
            fields[name] = f;
        }

        void Factory()
        {
            foreach (KeyValuePair<string, Field[]> entry in fields)
            {
                values[entry.Key] = Array.ConvertAll(entry.Value, f => f.Factory());
            }
            values["UART"] = new[] { "3", "0" };
        }

        /// <summary>
        /// A command ends with "\r\n" or with a pause of 15 ms in the input.
        /// </summary>
        void Run()
        {
            List<byte> line = new List<byte>();
            Stopwatch clock = Stopwatch.StartNew();
            long last = 0;
            while (true)
            {
                int b = YmodemReceiver.ReadByte(port, 5);
                if (b >= 0)
                {
                    line.Add((byte)b);
                    last = clock.ElapsedMilliseconds;
                    int n = line.Count;
                    if (n >= 2 && line[n - 2] == '\r' && line[n - 1] == '\n')
                    {
                        Command(Encoding.ASCII.GetString(line.ToArray(), 0, n - 2));
                        line.Clear();
                    }
                }
                else if (line.Count > 0 && clock.ElapsedMilliseconds - last >= 15)
                {
                    Command(Encoding.ASCII.GetString(line.ToArray()));
                    line.Clear();
                }
            }
        }

        void Answer(string text)
        {
            Console.WriteLine("> " + text);
            port.Write(text + "\r\n");
        }

        void Command(string text)
        {
            Console.WriteLine("< " + text + (config_mode ? "" : "  (transparent)"));
            if (text == "AT+MODE=2")
            {
                config_mode = true;
                Answer("AT+MODE=2 OK");
                return;
            }
            if (!config_mode)
            {
                return;
            }
            switch (text)
            {
                case "AT+MODE=0":
                    config_mode = false;
                    Answer("AT+MODE=0 OK");
                    return;
                case "AT+DEVTYPE=?":
                    Answer("AT+DEVTYPE=E91-DTU(" + model + ")");
                    return;
                case "AT+FWCODE=?":
                    Answer("AT+FWCODE=" + FWCODE);
                    return;
                case "AT+DEFAULT":
                    Factory();
                    Answer("AT+DEFAULT OK");
                    return;
                case "AT+RESET":
                    Answer("AT+RESET OK");
                    config_mode = false;
                    return;
                case "AT+IAP":
                    Answer("AT+IAP OK");
                    Upgrade();
                    config_mode = false;
                    return;
            }
            int eq = text.IndexOf('=');
            string name = (text.StartsWith("AT+") && eq > 3) ? text.Substring(3, eq - 3) : "";
            Field[] f;
            if (!fields.TryGetValue(name, out f))
            {
                Answer("ERR");
                return;
            }
            string arg = text.Substring(eq + 1);
            if (arg == "?")
            {
                if (name == "KEY")
                {
                    return;
                }
                Answer("AT+" + name + "=" + string.Join(",", values[name]));
                return;
            }
            string[] v = arg.Split(',');
            if (v.Length != f.Length)
            {
                Answer("ERR");
                return;
            }
            for (int i = 0; i < v.Length; i++)
            {
                if (!f[i].Fits(v[i]))
                {
                    Answer("ERR");
                    return;
                }
            }
            values[name] = v;
            Answer(text + " OK");
        }

        void Upgrade()
        {
            byte[] file = new YmodemReceiver(port).Receive();
            if (file == null)
            {
                Console.WriteLine("upgrade: no file");
                return;
            }
            File.WriteAllBytes(iap_out, file);
            Console.WriteLine("upgrade: " + file.Length + " bytes written to " + iap_out);
        }

        /// <summary>
        /// E91Device PORT [MODEL]: MODEL is SL30 (the default) or SL37; any other name is answered
        /// as it is, for an unknown device. E91_IAP_OUT is where an uploaded file is written.
        /// </summary>
        static void Main(string[] args)
        {
            string model = args.Length > 1 ? args[1] : "SL30";
            string iap_out = Environment.GetEnvironmentVariable("E91_IAP_OUT") ?? "/tmp/e91-firmware.bin";
            SerialPort port = new SerialPort(args[0], 9600, Parity.None, 8, StopBits.One);
            port.Open();
            Console.WriteLine("ready: E91-DTU(" + model + ") on " + args[0]);
            new Device(port, model, iap_out).Run();
        }
    }
}
