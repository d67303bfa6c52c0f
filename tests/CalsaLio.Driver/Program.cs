/*
 * The tests' driver: the host, plus the lines a game in the Gameplay scene would make as calls.
 *   hapi <Method> [args]   calls HApi.<Method> on the main loop and prints what it returns (a
 *                          config as JSON: hapi GetConfig <type name>)
 *   exists <name>          prints whether an active object of that name is there
 *   devactions             prints the names in the dev actions model that HApi adds to
 *   image <url>            calls ImageCache.Load and prints which of its callbacks runs
 * HApi's callbacks print when the program calls them.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CalsaLio.API;
using CalsaLio.Development.API;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Driver
{
    public class GameSave
    {
        public int level;
    }

    public static class Program
    {
        public static void Main()
        {
            HApi.OnGamePause = paused => Console.WriteLine("HApi.OnGamePause(" + paused + ")");
            HApi.OnGameContinue = () => Console.WriteLine("HApi.OnGameContinue()");
            HApi.OnCustomizationItemActivated = id => Console.WriteLine("HApi.OnCustomizationItemActivated(" + id.categoryID + "." + id.itemID + ")");
            Host.Program.Play(Console.In, Line);
        }

        private static bool Line(string line)
        {
            string[] words = line.Split(' ');
            switch (words[0])
            {
                case "hapi":
                    EngineLoop.RunOnMainLoop(() => Call(words[1], words.Skip(2).ToArray()));
                    return true;
                case "exists":
                    Console.WriteLine("exists " + words[1] + ": " + (GameObject.Find(words[1]) != null));
                    return true;
                case "devactions":
                    var model = (IDevCustomActionsModel) typeof(HApi).GetField("devCustomActionsModel", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                    Console.WriteLine("Dev actions: " + string.Join(", ", model.GetCustomActions().Keys));
                    return true;
                case "image":
                    EngineLoop.RunOnMainLoop(() => ImageCache.Load(words[1], sprite => Console.WriteLine("ImageCache.Load: OnSuccess"),
                        () => Console.WriteLine("ImageCache.Load: OnError")));
                    return true;
                default:
                    return false;
            }
        }

        private static void Call(string method, string[] args)
        {
            object result;
            switch (method)
            {
                case "SetCustomSave":
                    HApi.SetCustomSave(new GameSave { level = int.Parse(args[0]) });
                    return;
                case "GetCustomSave":
                    result = HApi.GetCustomSave<GameSave>().level;
                    break;
                case "PlaySfx":
                    result = HApi.PlaySfx(new AudioClip { name = args[0] });
                    break;
                case "PlayMusic":
                    result = HApi.PlayMusic(new AudioClip { name = args[0] });
                    break;
                case "GetConfig":
                    Type type = typeof(HApi).Assembly.GetTypes().First(t => t.Name == args[0]);
                    result = JsonUtility.ToJson(typeof(HApi).GetMethod(method).MakeGenericMethod(type).Invoke(null, null));
                    break;
                case "ShowCustomRewardAd":
                    HApi.ShowCustomRewardAd(watched => Console.WriteLine("HApi.ShowCustomRewardAd callback(" + watched + ")"));
                    return;
                case "AddCustomDevAction":
                    HApi.AddCustomDevAction(args[0], () => Console.WriteLine("Dev action " + args[0]));
                    return;
                case "SendAnalyticsEvent":
                    HApi.SendAnalyticsEvent(args[0], args.Skip(1).Select(Parameter).ToArray());
                    return;
                default:
                    MethodInfo info = typeof(HApi).GetMethod(method);
                    object[] values = info.GetParameters()
                        .Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture))
                        .ToArray();
                    result = info.Invoke(null, values);
                    if (info.ReturnType == typeof(void))
                    {
                        return;
                    }
                    break;
            }
            Console.WriteLine("HApi." + method + " = " + result);
        }

        // name=value: an int where the value is one, else a string.
        private static AnalyticsParamData Parameter(string pair)
        {
            string[] parts = pair.Split('=');
            return int.TryParse(parts[1], out int number) ? new AnalyticsParamData(parts[0], number) : new AnalyticsParamData(parts[0], parts[1]);
        }
    }
}
