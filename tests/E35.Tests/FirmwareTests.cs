/*
 * Tests drive the form's firmware upload from start to finish and check what it leaves behind.
 * Firmware writes a random file of the asked size and removes the last output file. Upload selects
 * the upload tab and sets the form's private path and loaded flag. It then clicks Ymodem_Down and
 * keeps pumping messages until the form's download thread ends. Meanwhile a timer closes each
 * message box as it shows. Each test then compares the box texts, the progress bar and the output
 * file with what it expects.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace E35.Tests
{
    /// <summary>
    /// The firmware upload through the form's own 开始下载 button, against the stand-in's boot
    /// loader. The file dialog needs a person, so its result is set as 打开文件 sets it; the message
    /// boxes are answered with OK as they show, and their texts are kept.
    /// </summary>
    public class FirmwareTests
    {
        /// <summary>
        /// The receiving side writes the uploaded image here; tests compare its bytes or check that
        /// it is absent.
        /// </summary>
        static readonly string Output = Environment.GetEnvironmentVariable("E91_IAP_OUT") ?? "/tmp/e91-firmware.bin";

        static string Firmware(int size)
        {
            byte[] data = new byte[size];
            // Seeding with the size gives the same bytes for the same size on every run, so a
            // failure can be repeated.
            new Random(size).NextBytes(data);
            string path = Path.Combine(Path.GetTempPath(), "e91-test-" + size + ".bin");
            File.WriteAllBytes(path, data);
            // Removing the last output means the byte comparison and the existence check only see
            // this upload; File.Delete does not throw when the file is missing.
            File.Delete(Output);
            return path;
        }

        /// <summary>
        /// Clicks 开始下载 and pumps the form's messages until the upload thread ends, handing
        /// on_progress the bar's value; returns the texts of the message boxes that showed.
        /// </summary>
        static List<string> Upload(Ui ui, string path, Action<int> on_progress)
        {
            // Index 1 is the tab holding the upload controls; DoEvents lets the tab change take
            // effect before the fields are set.
            ui.Get<TabControl>("cmd_tb").SelectedIndex = 1;
            Application.DoEvents();
            ui.Set("_updatePath", path);
            ui.Set("_loadUpdateFileStatus", true);
            List<string> boxes = new List<string>();
            // The box text is read from a private field of MessageBox's nested form type, since
            // the box offers no public way to read it.
            FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
                .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 50 };
            answer.Tick += (s, e) =>
            {
                // ToArray takes a copy first, because closing a box changes Application.OpenForms
                // while it would still be enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => text.DeclaringType.IsInstanceOfType(f) && f.Visible).ToArray())
                {
                    boxes.Add((string)text.GetValue(box));
                    // Close is posted rather than called, so it runs in the box's own message loop
                    // and its ShowDialog can return.
                    box.BeginInvoke(new Action(box.Close));
                }
            };
            answer.Start();
            ui.Click("Ymodem_Down");
            // The field is read after the click, because the click is what creates and starts the
            // thread.
            Thread thread = (Thread)ui.Field("_fileDownloadThread");
            // Pumping keeps the timer ticking and the form updating while the thread runs; each
            // pass hands on the bar's current value.
            while (thread.IsAlive)
            {
                Application.DoEvents();
                on_progress(ui.Get<ProgressBar>("progressBar_Upload").Value);
                Thread.Sleep(10);
            }
            // Disposing stops the timer so it cannot close boxes shown by later code.
            answer.Dispose();
            return boxes;
        }

        [Fact]
        public void Upload_ArrivesWhole_AndPortOpensAgainWithOneClick()
        {
            using (Ui ui = new Ui())
            {
                ui.Configure();
                string path = Firmware(3000);
                int last = -1;
                // The callback fails the test if the bar ever moves backwards, by remembering the
                // last value it saw.
                Assert.Equal(new[] { "Please Wait", "下载成功！" }, Upload(ui, path, p => { Assert.True(p >= last); last = p; }));
                Assert.Equal("100 %", ui.Text("label_UploadProgress"));
                Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(Output));

                // After a finished upload the port button shows 打开串口 again; Configure then opens
                // the port with one click and asserts it is open.
                Assert.Equal("打开串口", ui.Text("Uart_Bt"));
                ui.ClickLink("Clear");
                ui.Configure();
            }
        }

        [Fact]
        public void Upload_StoppedMidway_FailsWithoutFile()
        {
            using (Ui ui = new Ui())
            {
                ui.Configure();
                bool stopped = false;
                Assert.Equal(new[] { "Please Wait", "下载失败！" }, Upload(ui, Firmware(200000), p =>
                {
                    // The first value strictly between 0 and 100 triggers a second click on the
                    // same button; the flag keeps it to one click.
                    if (p > 0 && p < 100 && !stopped)
                    {
                        ui.Click("Ymodem_Down");
                        stopped = true;
                    }
                }));
                // The bar stays where the upload stopped, not at 0 or 100.
                Assert.InRange(ui.Get<ProgressBar>("progressBar_Upload").Value, 1, 99);
                // Waiting half a second lets the receiving side finish before the test checks that
                // no file was written.
                Thread.Sleep(500);
                Assert.False(File.Exists(Output));

                // The CAN ended the boot loader: the device takes AT+MODE=2 again.
                ui.ClickLink("Clear");
                ui.Configure();
            }
        }

        [Fact]
        public void Upload_WithoutReceiver_FailsInBoundedTime()
        {
            using (Ui ui = new Ui())
            {
                // Without Configure, the port is only opened and Enter_Trans clicked, so no boot
                // loader answers the upload.
                ui.OpenPort();
                ui.Click("Enter_Trans");
                Stopwatch watch = Stopwatch.StartNew();
                Assert.Equal(new[] { "Please Wait", "下载失败！" }, Upload(ui, Firmware(3000), p => { }));
                // Between 1 and 15 seconds: the upload must give up on its own, and not fail at
                // once.
                Assert.InRange(watch.Elapsed.TotalSeconds, 1, 15);
                Assert.Equal(0, ui.Get<ProgressBar>("progressBar_Upload").Value);
            }
        }
    }
}
