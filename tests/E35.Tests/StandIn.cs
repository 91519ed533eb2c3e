/*
 * Starts a second device process of a given model on its own port, through stubs/run.sh, and ends
 * it on Dispose. The inner command prints "ready", then exec cat holds the process open until its
 * standard input closes.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace E35.Tests
{
    /// <summary>
    /// A second device stand-in of another model, started through stubs/run.sh on its own cable.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        readonly Process script;

        public StandIn(string model, string port)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // The loop climbs from the test binaries' folder to the first parent folder that holds
            // stubs/run.sh, which is then used as the working directory.
            while (!File.Exists(Path.Combine(dir, "stubs", "run.sh")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            ProcessStartInfo start = new ProcessStartInfo("bash",
                "stubs/run.sh -m " + model + " sh -c 'echo ready; exec cat'");
            start.WorkingDirectory = dir;
            start.UseShellExecute = false;
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            // The script learns which port to use from E91_PORT.
            start.EnvironmentVariables["E91_PORT"] = port;
            script = Process.Start(start);
            // Reading one line blocks until the inner command prints it, so the constructor
            // returns only once the process is running.
            if (script.StandardOutput.ReadLine() != "ready")
            {
                throw new InvalidOperationException("the " + model + " stand-in did not start");
            }
        }

        public void Dispose()
        {
            // Closing standard input gives cat end of file, so the process exits; the wait is
            // bounded at 10 seconds.
            script.StandardInput.Close();
            script.WaitForExit(10000);
        }
    }
}
