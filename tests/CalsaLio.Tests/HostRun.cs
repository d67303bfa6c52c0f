using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace CalsaLio.Tests
{
    // A run of the program in a process of its own, as a player starts it: the host with input
    // lines and a data folder of its own.
    public sealed class HostRun : IDisposable
    {
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "calsalio-test-" + Guid.NewGuid().ToString("N"));
        public readonly Dictionary<string, string> Environment = new Dictionary<string, string>();

        // The host, or the driver for runs that call HApi as the game would.
        public string Program = "Host.dll";

        public HostRun()
        {
            Directory.CreateDirectory(DataFolder);
        }

        // A run whose player has already given both consents, so it starts straight into Core.
        public static HostRun WithConsents()
        {
            var run = new HostRun { Program = "CalsaLio.Driver.dll" };
            File.WriteAllText(Path.Combine(run.DataFolder, "PlayerPrefs.json"),
                "{\"CalsaLio.Privacy.GDPRConsent\": 1, \"CalsaLio.Privacy.AdsConsent\": 1}");
            return run;
        }

        public string Run(params string[] lines)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, Program))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                UseShellExecute = false
            };
            start.Environment["CALSALIO_DATA"] = DataFolder;
            foreach (KeyValuePair<string, string> entry in Environment)
            {
                start.Environment[entry.Key] = entry.Value;
            }
            using (Process process = Process.Start(start))
            {
                Task<string> output = process.StandardOutput.ReadToEndAsync();
                Task<string> errors = process.StandardError.ReadToEndAsync();
                foreach (string line in lines.Concat(new[] { "quit" }))
                {
                    process.StandardInput.WriteLine(line);
                }
                process.StandardInput.Close();
                if (!process.WaitForExit(120000))
                {
                    process.Kill();
                }
                return output.Result + errors.Result;
            }
        }

        public JObject Prefs
        {
            get { return Json("PlayerPrefs.json"); }
        }

        // A file of the stand-ins under the data folder, e.g. Firebase/database.json.
        public JObject Json(string file)
        {
            string path = Path.Combine(DataFolder, file);
            return File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
        }

        public void Write(string file, string text)
        {
            string path = Path.Combine(DataFolder, file);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        // The text of the screen printed after the n-th "screen" line.
        public static string Screen(string output, int n)
        {
            string[] screens = output.Split("--- screen ---");
            return screens[n + 1].Split("--- end ---")[0];
        }

        public void Dispose()
        {
            try
            {
                Directory.Delete(DataFolder, true);
            }
            catch (IOException)
            {
            }
        }
    }

    // Serves one body with one status to every GET on a port of this machine, for the launch-data
    // and image downloads.
    public sealed class LocalServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        public LocalServer(string body, int status = 200)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint) probe.LocalEndpoint).Port;
            probe.Stop();
            Url = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            Task.Run(async () =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = await listener.GetContextAsync();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    context.Response.StatusCode = status;
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
                    context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    context.Response.Close();
                }
            });
        }

        public string Url { get; }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
