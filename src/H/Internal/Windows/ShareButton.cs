/*
 * Button handler that asks the shared service to share a screenshot.
 */
using H.Common;

namespace H.Internal.Windows
{
    public class ShareButton : UnityEngine.MonoBehaviour
    {
        public void Share()
        {
            HCommon.Share.ShareScreenshot();
        }
    }
}
