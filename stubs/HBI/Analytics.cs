// Stand-in for the HBI analytics SDK (dorrania.Analytics), written for this project from its
// callers; not its vendor's code. Each event is appended to HBI.log in the data folder; the user id
// is made once and kept in HBI.json there.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace dorrania
{
    public enum LogLevel
    {
        INFO
    }

    public class Analytics
    {
        private readonly string projectName;
        private readonly string sku;
        private bool sendSensitiveData;

        public Analytics(string projectName, string sku, bool debug, string endpoint)
        {
            this.projectName = projectName;
            this.sku = sku;
        }

        public string UserId()
        {
            string file = Path.Combine(Application.persistentDataPath, "HBI.json");
            if (!File.Exists(file))
            {
                File.WriteAllText(file, new JObject { ["userId"] = Guid.NewGuid().ToString() }.ToString());
            }
            return (string) JObject.Parse(File.ReadAllText(file))["userId"];
        }

        public void AllowSendSensitiveData(bool allow)
        {
            sendSensitiveData = allow;
        }

        public void LogEvent(Dictionary<string, object> parameters)
        {
            Append(parameters, null);
        }

        public void LogMonetizeEvent(Dictionary<string, object> parameters, int cents)
        {
            Append(parameters, cents);
        }

        private void Append(Dictionary<string, object> parameters, int? cents)
        {
            var line = new JObject
            {
                ["project"] = projectName,
                ["sku"] = sku,
                ["user"] = UserId(),
                ["sensitive"] = sendSensitiveData,
                ["parameters"] = JObject.FromObject(parameters)
            };
            if (cents.HasValue)
            {
                line["cents"] = cents.Value;
            }
            File.AppendAllText(Path.Combine(Application.persistentDataPath, "HBI.log"), line.ToString(Newtonsoft.Json.Formatting.None) + Environment.NewLine);
        }
    }
}
