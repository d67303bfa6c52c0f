/*
 * A config asset holding an inspector-edited list of framework names. FrameworksList returns that
 * serialized list itself, not a copy.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;

namespace CalsaLio.Utils.PostBuild
{
    [CreateAssetMenu(
        menuName = "CalsaLio/MoPub/XCodeFrameworksConfig",
        fileName = "XCodeFrameworksConfig.asset")]
    public class XCodeFrameworksConfig : AbstractConfig
    {
        [SerializeField]
        private List<string> frameworksList = new List<string>();

        public List<string> FrameworksList => frameworksList;
    }
}
