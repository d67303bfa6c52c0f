/*
 * Takes the last dot-separated segment of the application identifier, so one.two.three gives
 * three; an empty identifier, or one ending in a dot, gives Unknown.
 */
using System.Linq;
using UnityEngine;

namespace CalsaLio.Utils
{
    public static class GameName
    {
        private const string UNKNOWN_GAME_NAME = "Unknown";
        
        public static string FromBundleID 
        {
            get
            {
                string identifier = Application.identifier;
                
                var splittedIdentifier = identifier.Split('.');
                string name = splittedIdentifier.Last();
                return string.IsNullOrEmpty(name) == false ? name : UNKNOWN_GAME_NAME;
            }
        }
    }
}
