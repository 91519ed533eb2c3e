using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace E35.Tests
{
    /// <summary>
    /// The firmware upload as FileDownloadProc runs it, against the stand-in's boot loader. The
    /// "Please Wait" and result message boxes need a person, so the steps around them are taken here.
    /// </summary>
    public class FirmwareTests
    {
        static readonly string Output = Environment.GetEnvironmentVariable("E91_IAP_OUT") ?? "/tmp/e91-firmware.bin";

        static string Firmware(int size)
        {
            byte[] data = new byte[size];
            new Random(size).NextBytes(data);
            string path = Path.Combine(Path.GetTempPath(), "e91-test-" + size + ".bin");
            File.WriteAllBytes(path, data);
            File.Delete(Output);
            return path;
        }

        /// <summary>
        /// Sends AT+IAP when asked, then closes the form's port and uploads by YModem-1K at 115200
        /// with the form's progress handler, pumping the form's messages until the result comes.
        /// </summary>
        static bool Upload(Ui ui, string path, bool iap, Action<Ymodem, int> on_progress)
        {
            ui.Configure();
            if (iap)
            {
                Assert.True((bool)ui.Call("SER_WRITE", "AT+IAP\r\n"));
            }
            Thread.Sleep(1000);
            ui.Port.DiscardInBuffer();
            ui.Port.Close();
            Ymodem ymodem = new Ymodem { path = path, portName = Ui.PortName, baudRate = 115200 };
            ymodem.NowDownloadProgressEvent += (EventHandler)ui.Handler(typeof(EventHandler), "NowDownloadProgressEvent");
            ymodem.NowDownloadProgressEvent += (s, e) => on_progress(ymodem, (int)s);
            int results = 0;
            bool result = false;
            ymodem.DownloadResultEvent += (s, e) => { results++; result = (bool)s; };
            Thread thread = new Thread(() => ymodem.YmodemUploadFile(YModemType.YModem_1K, 0));
            thread.Start();
            while (thread.IsAlive)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Application.DoEvents();
            Assert.Equal(1, results);
            return result;
        }

        [Fact]
        public void Upload_ArrivesWhole_AndBarReaches100()
        {
            using (Ui ui = new Ui())
            {
                string path = Firmware(3000);
                int last = -1;
                Assert.True(Upload(ui, path, true, (y, p) => { Assert.True(p >= last); last = p; }));
                Assert.Equal(100, ui.Get<ProgressBar>("progressBar_Upload").Value);
                Assert.Equal("100 %", ui.Text("label_UploadProgress"));
                Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(Output));
            }
        }

        [Fact]
        public void Upload_StoppedMidway_FailsWithoutFile()
        {
            using (Ui ui = new Ui())
            {
                Assert.False(Upload(ui, Firmware(200000), true, (y, p) =>
                {
                    if (p > 0 && p < 100)
                    {
                        y.YmodemUploadFileStop();
                    }
                }));
                Assert.InRange(ui.Get<ProgressBar>("progressBar_Upload").Value, 1, 99);
                Thread.Sleep(500);
                Assert.False(File.Exists(Output));

                // The CAN ended the boot loader: the device takes AT+MODE=2 again. The port
                // button still says "close" after the upload, so it takes two clicks, as for a user.
                ui.ClickLink("Clear");
                ui.Click("Uart_Bt");
                ui.Configure();
            }
        }

        [Fact]
        public void Upload_WithoutReceiver_FailsInBoundedTime()
        {
            using (Ui ui = new Ui())
            {
                Stopwatch watch = Stopwatch.StartNew();
                Assert.False(Upload(ui, Firmware(3000), false, (y, p) => { }));
                Assert.InRange(watch.Elapsed.TotalSeconds, 1, 15);
                Assert.Equal(0, ui.Get<ProgressBar>("progressBar_Upload").Value);
            }
        }
    }
}
