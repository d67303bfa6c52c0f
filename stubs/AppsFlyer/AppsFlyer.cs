// Stand-in for the AppsFlyer SDK, written for this project from its callers; not AppsFlyer's code.
// Each tracked event is appended to AppsFlyer.log in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

public static class AppsFlyer
{
    private static string customerUserId;
    private static string appId;
    private static string devKey;

    public static void setCustomerUserID(string id)
    {
        customerUserId = id;
    }

    public static void setIsDebug(bool debug)
    {
    }

    public static void setAppID(string id)
    {
        appId = id;
    }

    public static void init(string key)
    {
        devKey = key;
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        var line = new JObject { ["event"] = eventName, ["app"] = appId, ["user"] = customerUserId, ["values"] = JObject.FromObject(eventValues) };
        File.AppendAllText(Path.Combine(Application.persistentDataPath, "AppsFlyer.log"), line.ToString(Newtonsoft.Json.Formatting.None) + Environment.NewLine);
    }
}
