/*
 * Sets up the world-space limits of play from the main camera once, in Start. It stores the
 * screen's left and right edges and the fixed gameplay edges, shapes the camera area polygon, and
 * places the dead trigger under the screen bottom. The whole object is then shifted by the
 * camera's size difference from CameraManager.DEFAULT_SIZE, and MoveUp raises it later. Start
 * depends on the camera size set in CameraManager.Awake, which runs before any Start.
 */
using UnityEngine;

namespace H.Games.Slings.CoreModules {
    public class BounduaryController : MonoBehaviour {
        [Header("Camera Area")]
        [SerializeField] private PolygonCollider2D camAreaTrigger;
        [Header("Dead Trigger")]
        [SerializeField] private BoxCollider2D deadTrigger;

        /// <summary>
        /// Negative, so the polygon's bottom edge and the dead trigger sit below the screen bottom.
        /// </summary>
        [SerializeField] private float bottomOffset = -5;
        [SerializeField] private float upperOffset = 100;

        public float LeftGameplayBound;
        public float RightGameplayBound;
        public float GameplayWidth;

        public float LeftScreenBound;
        public float RightScreenBound;

        /// <summary>
        /// Zero at the default size of 50; a size of 62.5 moves the object up by 12.5.
        /// </summary>
        private Vector3 CameraSizeOffset => new Vector2(0, Camera.main.orthographicSize - CameraManager.DEFAULT_SIZE);

        private bool first = true;
        private void Start() {
            Vector3 lBottom = Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
            Vector3 rTop = Camera.main.ScreenToWorldPoint(new Vector2(Camera.main.pixelWidth, Camera.main.pixelHeight));
            Vector3 rect = rTop - lBottom;

            LeftScreenBound = lBottom.x;
            RightScreenBound = rTop.x;

            // The gameplay bounds are fixed at 51 units wide, whatever the screen size.
            LeftGameplayBound = -25.5f;
            RightGameplayBound = 25.5f;
            GameplayWidth = RightGameplayBound - LeftGameplayBound;

            SetUpCameraArea(lBottom, rect.x, rect.y);
            SetUpDeadTrigger(lBottom);

            transform.position += CameraSizeOffset;
        }

        /// <summary>
        /// Corners are listed counterclockwise from the bottom left; the top edge is raised by
        /// upperOffset and the bottom lowered by bottomOffset.
        /// </summary>
        private void SetUpCameraArea(Vector2 lBottom, float width, float height) {
            Vector2 rBottom = lBottom + new Vector2(width, 0) + new Vector2(0, bottomOffset);
            Vector2 lTop = lBottom + new Vector2(0, height) + new Vector2(0, upperOffset);
            Vector2 rTop = lBottom + new Vector2(width, height) + new Vector2(0, upperOffset);
            
            lBottom += new Vector2(0, bottomOffset);

            Vector2[] path = new Vector2[] { lBottom, rBottom, rTop, lTop };
            camAreaTrigger.points = path;

        }

        private void SetUpDeadTrigger(Vector2 lBottom) {
            // Places the trigger's centre at the polygon bottom minus the trigger's own height:
            // with lBottom.y at -50, bottomOffset at -5 and a height of 10, y becomes -65.
            deadTrigger.transform.position = new Vector3(0, lBottom.y + bottomOffset - deadTrigger.size.y, 0);
        }

        public void MoveUp(float yMovement) {
            // The first move is reduced by 15, so a first MoveUp(20) moves 5 units; later calls
            // move the full amount.
            if (first) {
                yMovement -= 15;
                first = false;
            }
            Vector3 position = transform.position;
            position.y += yMovement;
            transform.position = position;
        }

        /// <summary>
        /// Returns the world size of a screen region 1/ratioFactor the size of the screen; a
        /// ratioFactor of 2 gives half the visible width and height.
        /// </summary>
        public static Vector2 GetRatioVector(float ratioFactor) {
            Vector3 lBottom = Camera.main.ScreenToWorldPoint(new Vector3(0, 0, 0));
            Vector3 rTop = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / ratioFactor, Screen.height / ratioFactor, 0));
            return rTop - lBottom;
        }
    }
}
