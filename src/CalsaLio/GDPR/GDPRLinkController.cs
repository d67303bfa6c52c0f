/*
 * Opens a URL when a link inside a TextMeshPro text is clicked, looking up the clicked link's ID
 * in a serialized list of ID-to-URL pairs. Clicks outside a link, or on an ID with no entry, do
 * nothing.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CalsaLio.GDPR
{
    public class GDPRLinkController : MonoBehaviour, IPointerClickHandler
    {
        [SerializeField] private TMP_Text textWithLinks = null;
        [SerializeField] private List<LinkData> linkMappings = new List<LinkData>();

        public void OnPointerClick(PointerEventData eventData)
        {
            // With a null camera, the hit test uses raw screen coordinates, as for a screen-space
            // overlay canvas.
            int linkIndex = TMP_TextUtilities.FindIntersectingLink(textWithLinks, eventData.pressPosition, null);

            if (linkIndex == -1)
            {
                return;
            }

            TMP_LinkInfo linkInfo = textWithLinks.textInfo.linkInfo[linkIndex];
            // Find returns the first match, so when an ID appears twice the earlier entry wins.
            LinkData data = linkMappings.Find(x => x.mapping == linkInfo.GetLinkID());

            if (data == null)
            {
                return;
            }

            Application.OpenURL(data.url);
        }
    }

    [System.Serializable]
    public class LinkData
    {
        public string url;
        public string mapping;
    }
}
