// Stand-in for TextMesh Pro, written for this project; not its code. Text is kept and laid out
// plainly: the characters shown (rich text tags left out) stand on one line, one unit apart, the
// first at the object's position. <link="id">...</link> tags give the text's links.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace TMPro
{
    public class TMP_Text : MaskableGraphic
    {
        internal const string TAG = "<[^>]*>";

        public string text = string.Empty;
        public float fontSize = 36f;
        public TMP_FontAsset font;

        public TMP_TextInfo textInfo
        {
            get { return new TMP_TextInfo(text); }
        }

        // The text as shown, without its tags.
        public string GetParsedText()
        {
            return Regex.Replace(text, TAG, string.Empty);
        }
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }

    public class TMP_FontAsset : ScriptableObject
    {
    }

    public class TMP_TextInfo
    {
        public TMP_LinkInfo[] linkInfo;

        internal TMP_TextInfo(string text)
        {
            var links = new List<TMP_LinkInfo>();
            int tagsLength = 0;
            foreach (Match tag in Regex.Matches(text, TMP_Text.TAG))
            {
                int shown = tag.Index - tagsLength;
                tagsLength += tag.Length;
                Match link = Regex.Match(tag.Value, "^<link=\"?([^\">]*)\"?>$");
                if (link.Success)
                {
                    links.Add(new TMP_LinkInfo { linkId = link.Groups[1].Value, linkTextfirstCharacterIndex = shown });
                }
                else if (tag.Value == "</link>" && links.Count > 0)
                {
                    TMP_LinkInfo last = links[links.Count - 1];
                    last.linkTextLength = shown - last.linkTextfirstCharacterIndex;
                    links[links.Count - 1] = last;
                }
            }
            linkInfo = links.ToArray();
        }
    }

    public struct TMP_LinkInfo
    {
        internal string linkId;
        public int linkTextfirstCharacterIndex;
        public int linkTextLength;

        public string GetLinkID()
        {
            return linkId;
        }
    }

    public static class TMP_TextUtilities
    {
        // The index of the link whose characters lie under the position, -1 where none does.
        public static int FindIntersectingLink(TMP_Text text, Vector3 position, Camera camera)
        {
            Vector3 origin = text.transform.position;
            if (Mathf.Abs(position.y - origin.y) >= 0.5f)
            {
                return -1;
            }
            int character = Mathf.RoundToInt(position.x - origin.x);
            TMP_LinkInfo[] links = text.textInfo.linkInfo;
            for (int i = 0; i < links.Length; i++)
            {
                if (character >= links[i].linkTextfirstCharacterIndex && character < links[i].linkTextfirstCharacterIndex + links[i].linkTextLength)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
