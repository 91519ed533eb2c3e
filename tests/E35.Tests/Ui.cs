/*
 * Shows one Form1 per test and reaches its controls by name with a recursive Controls.Find.
 * Private fields and methods are reached by reflection. Configure opens the port named by
 * E91_PORT, enters configuration mode and restores factory settings. The assembly attribute runs
 * tests one at a time, so no two forms hold the port at once. Dispose closes the serial port, then
 * the form.
 */
using System;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using E35;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace E35.Tests
{
    /// <summary>
    /// Shows Form1 as Program creates it and reaches its controls by the names that
    /// InitializeComponent gives them.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly Form1 Form = new Form1();

        public Ui()
        {
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name) where T : Control
        {
            // Find searches nested containers too; a name with no match throws on the index, and
            // the cast throws on a wrong type.
            return (T)Form.Controls.Find(name, true)[0];
        }

        public void Click(string name)
        {
            Get<Button>(name).PerformClick();
            // DoEvents lets messages posted by the click handler run before the test goes on.
            Application.DoEvents();
        }

        public void ClickLink(string name)
        {
            LinkLabel link = Get<LinkLabel>(name);
            // OnLinkClicked is protected, so it is invoked by reflection with the first link,
            // which raises LinkClicked as a real click would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        public string Text(string name)
        {
            return Get<Control>(name).Text;
        }

        public string Log
        {
            get { return Text("MSG"); }
        }

        public SerialPort Port
        {
            get { return (SerialPort)Field("serialPort1"); }
        }

        /// <summary>Opens the stand-in cable's end (E91_PORT) with the port button.</summary>
        public void OpenPort()
        {
            Get<ComboBox>("Uart_Com").Text = PortName;
            Click("Uart_Bt");
            Assert.True(Port.IsOpen);
        }

        /// <summary>Opens the port, enters configuration mode and restores factory settings.</summary>
        public void Configure()
        {
            OpenPort();
            Click("Enter_Cmd");
            // Seeing "Enter" in the message log shows that the device answered the command.
            Assert.Contains("Enter", Log);
            Click("RE");
            // The pause gives the device time to answer the restore before the caller goes on.
            Thread.Sleep(100);
        }

        /// <summary>Calls a private method of the form, as its event wiring would.</summary>
        public object Call(string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        public object Field(string name)
        {
            return Member(name).GetValue(Form);
        }

        public void Set(string name, object value)
        {
            Member(name).SetValue(Form, value);
        }

        static FieldInfo Member(string name)
        {
            // An unknown name yields null, so Field and Set then throw NullReferenceException.
            return typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public static string PortName
        {
            get { return Environment.GetEnvironmentVariable("E91_PORT") ?? "/tmp/ttyE91"; }
        }

        public void Dispose()
        {
            // The port is closed before the form, so the next test's form can open it.
            Port.Close();
            Form.Close();
            Form.Dispose();
        }
    }
}
