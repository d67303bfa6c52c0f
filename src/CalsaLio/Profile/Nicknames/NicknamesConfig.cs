/*
 * Config asset that builds random nicknames from a list of names plus an optional number suffix.
 * It can reload that list from a comma-separated text resource through the inspector context menu.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Profile.Nicknames
{
    [CreateAssetMenu(fileName = "NicknamesConfig.asset", menuName = "CalsaLio/NicknamesConfig")]
    public class NicknamesConfig : AbstractConfig
    {
        [SerializeField] private List<string> nicknames;
        [SerializeField] private int minNumberSuffix;
        [SerializeField] private int maxNumberSuffix;

        public string GetRandomNickname()
        {
            var nickname = string.Empty;
            
            // An empty list gives no name part, so the result may be only the suffix, or an empty
            // string.
            if (nicknames.Count > 0)
            {
                nickname += nicknames[Random.Range(0, nicknames.Count)];
            }

            if (minNumberSuffix < maxNumberSuffix)
            {
                // Random.Range with ints excludes the maximum, e.g. min 1 and max 100 yields 1 to
                // 99; the suffix is skipped when min is not below max.
                nickname += " " + Random.Range(minNumberSuffix, maxNumberSuffix);
            }
            
            return nickname;
        }

        [ContextMenu("LoadFromFile")]
        public void LoadFromFile()
        {
            var target = Resources.Load("NicknamesList") as TextAsset;
            // A missing resource leaves the current list untouched.
            if (target == null)
            {
                return;
            }

            var rawData = target.text;
            // Each item is trimmed of whitespace and then of double quotes, and empty items are
            // dropped; e.g. "Fox", Bear , gives Fox and Bear.
            nicknames = rawData.Split(',').Select(q => q.Trim().Trim('"')).Where(q => !string.IsNullOrEmpty(q)).ToList();
        }
    }
}
