/*
 * Fixture that starts FormRepository.exe under mono with a free loopback port and a new temp data
 * folder, then waits until the port accepts TCP connections. Dispose kills the server, waits for
 * it to exit and deletes the folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;
using ZalraRia.eForm.Base;

namespace FormRepository.Tests
{
    /// <summary>
    /// Starts the form repository stand-in (stubs/FormRepository) on a free port of 127.0.0.1 with
    /// an empty data folder, and points TheApp's repository settings at it.
    /// </summary>
    public class Repository : IDisposable
    {
        public readonly string Url;
        /// <summary>
        /// The GUID makes each fixture's folder new.
        /// </summary>
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "formrepository-" + Guid.NewGuid().ToString("N"));
        readonly Process _server;

        public Repository()
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FormRepository.exe");
            _server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + new Uri(Url).Port + " \"" + DataFolder + "\"") { UseShellExecute = false });
            // Tries up to 100 times, 100 ms apart (about 10 s); if the server never answers, the
            // constructor goes on and the tests fail on their requests.
            for (int i = 0; i < 100 && !Answers(); i++)
                System.Threading.Thread.Sleep(100);
            TheApp.SetAppVariable(AppVariableKeys.repositoryServerUrl, Url);
            TheApp.SetAppVariable(AppVariableKeys.repositoryHttpRequestEncode, "UTF-8");
            TheApp.SetAppVariable(AppVariableKeys.repositoryHttpResposeEncode, "UTF-8");
        }

        public void Dispose()
        {
            _server.Kill();
            // Waiting for exit before the delete keeps the server process from holding files in
            // the folder.
            _server.WaitForExit();
            Directory.Delete(DataFolder, true);
        }

        /// <summary>A port that nothing listens on (just released).</summary>
        public static int FreePort()
        {
            // Port 0 asks the operating system for any free port, which is read back and then
            // released.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        bool Answers()
        {
            try
            {
                using (new TcpClient("127.0.0.1", new Uri(Url).Port))
                    return true;
            }
            catch (SocketException) { return false; }
        }
    }
}
