using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace E35.Tests
{
    /// <summary>
    /// The serial jobs against the device stand-in that stubs/run.sh starts on E91_PORT.
    /// </summary>
    public class DeviceTests
    {
        static readonly string[] Combos = { "baud_cb", "parity_cb", "rate_cb", "packet_cb", "wor_cb", "period_cb",
            "power_cb", "mode_cb", "erssi_cb", "drssi_cb", "lbt_cb", "router_cb" };

        static void AssertRead(Ui ui, string rate, string power, string wor, string addr, string chan, string netid)
        {
            Assert.Equal(rate, ui.Text("rate_cb"));
            Assert.Equal(power, ui.Text("power_cb"));
            Assert.Equal(wor, ui.Text("wor_cb"));
            Assert.Equal(addr, ui.Text("addr_txt"));
            Assert.Equal(chan, ui.Text("chan_txt"));
            Assert.Equal(netid, ui.Text("netid_txt"));
        }

        static void AssertNothingRead(Ui ui)
        {
            Assert.All(Combos, c => Assert.Equal(-1, ui.Get<ComboBox>(c).SelectedIndex));
            Assert.Equal("", ui.Text("addr_txt"));
        }

        [Fact]
        public void PortBox_ListsPorts_AndButtonOpensAndCloses()
        {
            using (Ui ui = new Ui())
            {
                ComboBox box = ui.Get<ComboBox>("Uart_Com");
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(box, new object[] { EventArgs.Empty });
                Assert.Equal(SerialPort.GetPortNames(), box.Items.Cast<string>());

                ui.Get<ComboBox>("B_CB").Text = "115200";
                ui.Get<ComboBox>("P_CB").SelectedIndex = 2;
                ui.OpenPort();
                Assert.Equal("关闭串口", ui.Text("Uart_Bt"));
                Assert.Equal(115200, ui.Port.BaudRate);
                Assert.Equal(Parity.Even, ui.Port.Parity);
                ui.Click("Uart_Bt");
                Assert.False(ui.Port.IsOpen);
                Assert.Equal("打开串口", ui.Text("Uart_Bt"));

                // The English labels open at 9600 8N1 whatever is chosen.
                ui.ClickLink("EN_LB");
                ui.OpenPort();
                Assert.Equal("Close Uart", ui.Text("Uart_Bt"));
                Assert.Equal(9600, ui.Port.BaudRate);
                Assert.Equal(Parity.None, ui.Port.Parity);
            }
        }

        [Fact]
        public void EnterConfig_ThenRead_ShowsDeviceValues()
        {
            using (Ui ui = new Ui())
            {
                ui.Configure();
                ui.Click("Read_Cmd");
                Assert.Equal("9600bps", ui.Text("baud_cb"));
                Assert.Equal("8N1", ui.Text("parity_cb"));
                Assert.All(Combos.Skip(1), c => Assert.Equal(0, ui.Get<ComboBox>(c).SelectedIndex));
                AssertRead(ui, "2.4kbps", "30dBm", "接收方", "0", "0", "0");
                Assert.Equal("", ui.Text("key_txt"));
                Assert.Contains("接收+AT+NETID=0", ui.Log);
            }
        }

        [Theory]
        [InlineData("SL37", true)]
        [InlineData("SL99", false)]
        public void Read_FollowsDeviceType(string model, bool known)
        {
            using (new StandIn(model, "/tmp/ttyE91-" + model))
            using (Ui ui = new Ui())
            {
                ui.Get<ComboBox>("Uart_Com").Text = "/tmp/ttyE91-" + model;
                ui.Click("Uart_Bt");
                ui.Click("Enter_Cmd");
                ui.Click("Read_Cmd");
                if (known)
                {
                    Assert.Equal(4, ui.Get<ComboBox>("rate_cb").Items.Count);
                    Assert.Equal(new[] { "37dBm", "33dBm", "30dBm", "27dBm" }, ui.Get<ComboBox>("power_cb").Items.Cast<string>());
                    AssertRead(ui, "2.4kbps", "37dBm", "接收方", "0", "0", "0");
                }
                else
                {
                    Assert.Contains("读取设备型号失败，请重试", ui.Log);
                    Assert.DoesNotContain("AT+UART=?", ui.Log);
                    AssertNothingRead(ui);
                }
            }
        }

        [Fact]
        public void Write_ThenRead_ShowsWrittenValues()
        {
            using (Ui ui = new Ui())
            {
                ui.Configure();
                ui.Get<ComboBox>("rate_cb").Text = "9.6kbps";
                ui.Get<ComboBox>("power_cb").Text = "24dBm";
                ui.Get<ComboBox>("wor_cb").Text = "发送方";
                ui.Get<TextBox>("addr_txt").Text = "1234";
                ui.Get<TextBox>("chan_txt").Text = "23";
                ui.Get<TextBox>("netid_txt").Text = "7";
                ui.Get<TextBox>("key_txt").Text = "99";
                ui.Click("Write_Cmd");
                Assert.Contains("发送:AT+RATE=4\r\n", ui.Log);
                Assert.Contains("发送:AT+KEY=99\r\n", ui.Log);
                ui.Click("Read_Cmd");
                AssertRead(ui, "9.6kbps", "24dBm", "发送方", "1234", "23", "7");

                // Restore factory settings, then read.
                ui.Click("RE");
                ui.Click("Read_Cmd");
                AssertRead(ui, "2.4kbps", "30dBm", "接收方", "0", "0", "0");
            }
        }

        [Fact]
        public void Write_SkipsEmptyFields_AndStopsAtBadValues()
        {
            using (Ui ui = new Ui())
            {
                ui.Configure();
                ui.Get<TextBox>("chan_txt").Text = "5";
                ui.Click("Write_Cmd");
                Assert.DoesNotContain("AT+ADDR=", ui.Log);
                Assert.Contains("发送:AT+CHANNEL=5\r\n", ui.Log);

                ui.Get<TextBox>("addr_txt").Text = "8";
                ui.Get<TextBox>("chan_txt").Text = "81";
                ui.Get<TextBox>("netid_txt").Text = "9";
                ui.Click("Write_Cmd");
                Assert.EndsWith("cmd error\r\n", ui.Log);
                Assert.DoesNotContain("AT+NETID=", ui.Log);

                ui.Get<TextBox>("chan_txt").Text = "6";
                ui.Get<TextBox>("netid_txt").Text = "x";
                ui.Click("Write_Cmd");
                Assert.EndsWith("uart or cmd error\r\n", ui.Log);

                ui.Click("Read_Cmd");
                AssertRead(ui, "2.4kbps", "30dBm", "接收方", "8", "6", "0");
            }
        }

        [Theory]
        [InlineData("FR")]
        [InlineData("Enter_Trans")]
        public void ResetOrTransparentMode_LeavesConfigMode(string button)
        {
            using (Ui ui = new Ui())
            {
                ui.Configure();
                ui.Click(button);
                Thread.Sleep(100);
                ui.Click("Read_Cmd");
                AssertNothingRead(ui);

                ui.Click("Enter_Cmd");
                ui.Click("Read_Cmd");
                AssertRead(ui, "2.4kbps", "30dBm", "接收方", "0", "0", "0");
            }
        }

        [Theory]
        [InlineData("ReadDeviceType", "ReadFirmwareVersion")]
        [InlineData("read_device", "read_fwcode")]
        public void DeviceTypeAndVersion_ReachTheLog_AndClearEmptiesIt(string type_button, string version_button)
        {
            using (Ui ui = new Ui())
            {
                ui.Configure();
                TabPage tab = ui.Get<Button>(type_button).Parent as TabPage;
                if (tab != null)
                {
                    ui.Get<TabControl>("cmd_tb").SelectedTab = tab;
                }
                foreach (string button in new[] { type_button, version_button })
                {
                    ui.Port.DiscardInBuffer();
                    ui.Click(button);
                    Thread.Sleep(100);
                    // Mono does not raise DataReceived; Windows would, on the port's thread.
                    ui.Call("serialPort1_DataReceived", ui.Port, null);
                }
                Assert.Contains("接收+AT+DEVTYPE=E91-DTU(SL30)", ui.Log);
                Assert.Contains("接收+AT+FWCODE=", ui.Log);

                ui.ClickLink("Clear");
                Assert.Equal("", ui.Log);
            }
        }
    }
}
