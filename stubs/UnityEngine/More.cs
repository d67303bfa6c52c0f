// Stand-in for more of Unity (Camera, SystemInfo, Screen, layout groups, animator state behaviours,
// UnityWebRequest, pointer enter, exit and drag), written for this project; not Unity's code.
using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    // Nothing is rendered: the screen is world space seen head-on, with no projection.
    public sealed class Camera : Behaviour
    {
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position;
        }

        public static Camera main
        {
            // Returns the first live camera whatever its tag; Unity returns the first enabled
            // camera tagged MainCamera.
            get { return FindObjectOfType<Camera>(); }
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                string file = Path.Combine(Application.persistentDataPath, "device-id.txt");
                if (!File.Exists(file))
                {
                    File.WriteAllText(file, Guid.NewGuid().ToString("N"));
                }
                return File.ReadAllText(file);
            }
        }

        public static string deviceModel
        {
            get { return "Console host"; }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// These are fixed, writable fields here; in Unity they are read-only properties of the
        /// real display.
        /// </summary>
        public static float dpi = 160f;
        public static int width = 1080;
        public static int height = 1920;
    }

    public abstract class PropertyAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : PropertyAttribute
    {
    }

    public struct AnimatorStateInfo
    {
        public float normalizedTime;
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public sealed class CanvasRenderer : Component
    {
        // Depth among the renderers of its canvas: its place in the canvas's hierarchy, drawn in order.
        [Obsolete("relativeDepth is obsolete")]
        public int relativeDepth
        {
            get
            {
                Canvas canvas = GetComponentInParent<Canvas>();
                int depth = 0;
                return canvas != null && Count(canvas.transform, transform, ref depth) ? depth : 0;
            }
        }

        private static bool Count(Transform node, Transform target, ref int depth)
        {
            if (node == target)
            {
                return true;
            }
            depth++;
            foreach (Transform child in node)
            {
                if (Count(child, target, ref depth))
                {
                    return true;
                }
            }
            return false;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    public abstract class LayoutGroup : UIBehaviour
    {
        public virtual void SetLayoutHorizontal()
        {
        }
    }

    public class HorizontalLayoutGroup : LayoutGroup
    {
    }

    public class VerticalLayoutGroup : LayoutGroup
    {
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Empty here, so no layout is computed; Unity recalculates the layout under the given root
        /// at once.
        /// </summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
        {
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public byte[] data { get; internal set; }
    }

    public sealed class DownloadHandlerTexture : DownloadHandler
    {
        public Texture2D texture { get; internal set; }
    }

    // A real HTTP GET (WWW's), finished when the caller first asks whether it is done.
    public class UnityWebRequest : IDisposable
    {
        private readonly string url;

        public UnityWebRequest(string url)
        {
            this.url = url;
        }

        public DownloadHandler downloadHandler { get; set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }

        /// <summary>
        /// The request completes inside this call, blocking the caller, and the returned operation
        /// is already done; Unity's SendWebRequest returns at once and downloads in the background.
        /// </summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            (byte[] body, bool httpError, string requestError) = Task.Run(() => WWW.Get(url)).Result;
            isHttpError = httpError;
            isNetworkError = requestError != null && !httpError;
            error = requestError;
            downloadHandler.data = body;
            if (downloadHandler is DownloadHandlerTexture textureHandler && !isNetworkError)
            {
                // The texture is blank, named after the address and never decoded from the body;
                // Unity decodes the downloaded image.
                textureHandler.texture = new Texture2D { name = url };
            }
            var operation = new UnityWebRequestAsyncOperation();
            operation.Complete();
            return operation;
        }

        public void Dispose()
        {
        }
    }

    public sealed class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri)
        {
            return new UnityWebRequest(uri) { downloadHandler = new DownloadHandlerTexture() };
        }
    }
}
