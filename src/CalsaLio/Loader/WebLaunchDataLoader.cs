/*
 * Downloads launch settings as JSON with WWW inside a coroutine and exposes the result in
 * launchData. The field starts as the shared default. A network error, a parse exception or a null
 * result leaves the default in place and logs an error instead.
 */
using System;
using System.Collections;
using UnityEngine;

namespace CalsaLio.Loader
{
    public class WebLaunchDataLoader
    {
        private const string URL =
            "https://firebasestorage.googleapis.com/v0/b/sample-app.example/o/LaunchData.json" +
            "?alt=media";

        public LaunchData launchData;
        
        public IEnumerator LoadFromWeb()
        {
            // Set before the request, so callers always find a value after the coroutine ends,
            // even on failure.
            launchData = LaunchData.DEFAULT;
            
            using (WWW www = new WWW(URL))
            {
                yield return www;
                
                if (www.error != null)
                {
                    Debug.LogErrorFormat("LaunchData download error: {0}", www.error);
                }
                else
                {
                    LaunchData data = null;
                    try
                    {
                        // JsonUtility throws ArgumentException on malformed JSON; that is caught
                        // and handled like a null result.
                        data = JsonUtility.FromJson<LaunchData>(www.text);
                    }
                    catch (ArgumentException)
                    {
                    }
                    
                    if (data != null)
                    {
                        launchData = data;
                    }
                    else
                    {
                        Debug.LogErrorFormat("LaunchData parse error: \n{0}", www.text);
                    }
                }
            }
        }
    }
}
