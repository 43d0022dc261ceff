using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace RenreLin.Tests
{
    /// <summary>
    /// Starts the stand-in servers of stubs/ on 127.0.0.1 for the tests (each on a free port, the https
    /// ones with the certificate tests/run.sh makes), and stops them when the run ends.
    /// </summary>
    public static class StandIns
    {
        static readonly object Gate = new object();
        static readonly List<Process> Started = new List<Process>();

        public static string Repo
        {
            get
            {
                string repo = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(repo, "RenreLin.sln")))
                {
                    repo = Path.GetDirectoryName(repo);
                }
                return repo;
            }
        }

        /// <summary>
        /// Starts "python3 stubs/{script} {arguments} --port N" (plus --cert-dir for https servers),
        /// or with {port} and {cert} put into the arguments, and returns the port once it listens.
        /// </summary>
        public static int StartPython(string script, string arguments, bool https = true)
        {
            lock (Gate)
            {
                int port = FreePort();
                string certArgument = https ? $" --cert-dir \"{CertDir}\"" : "";
                arguments = arguments.Contains("{port}") ? arguments.Replace("{port}", port.ToString()).Replace("{cert}", CertDir) : $"{arguments} --port {port}{certArgument}";
                var process = Process.Start(new ProcessStartInfo(File.Exists("/usr/bin/python3") ? "/usr/bin/python3" : "python3", $"\"{Path.Combine(Repo, "stubs", script)}\" {arguments}")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true
                });
                process.OutputDataReceived += (s, e) => { };
                process.ErrorDataReceived += (s, e) => { };
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                Started.Add(process);
                WaitForPort(port);
                return port;
            }
        }

        /// <summary>
        /// The certificate of every https stand-in, made and trusted for Mono by tests/run.sh.
        /// </summary>
        static string CertDir
        {
            get { return Path.Combine(Path.GetTempPath(), "renrelin-stand-in-cert"); }
        }

        /// <summary>
        /// Starts the directory stand-in (stubs/ad/start.sh: slapd with a fresh seeded folder) and
        /// returns its port.
        /// </summary>
        public static int StartDirectory()
        {
            lock (Gate)
            {
                int port = FreePort();
                string folder = Path.Combine(Path.GetTempPath(), "renrelin-ad-" + port);
                var start = Process.Start(new ProcessStartInfo("bash", $"\"{Path.Combine(Repo, "stubs", "ad", "start.sh")}\" {port} \"{folder}\"") { UseShellExecute = false, RedirectStandardOutput = true });
                start.StandardOutput.ReadToEnd();
                start.WaitForExit();
                Started.Add(Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(folder, "slapd.pid")).Trim())));
                WaitForPort(port);
                return port;
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        static void WaitForPort(int port)
        {
            for (int i = 0; i < 200; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                    {
                        return;
                    }
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            throw new TimeoutException("stand-in on port " + port + " did not start");
        }

        /// <summary>
        /// Stops every stand-in started (the test host is ended without ProcessExit).
        /// </summary>
        public static void StopAll()
        {
            lock (Gate)
            {
                foreach (var process in Started)
                {
                    try { process.Kill(); } catch { }
                }
                Started.Clear();
            }
        }
    }

    /// <summary>
    /// Stops the stand-ins once the tests of the collection that starts them are done.
    /// </summary>
    public sealed class StandInsCleanup : IDisposable
    {
        public void Dispose()
        {
            StandIns.StopAll();
        }
    }
}
