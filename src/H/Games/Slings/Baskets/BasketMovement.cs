/*
 * Moves a basket back and forth along points authored relative to its start position. On Start the
 * points are converted to world space and drawn with the LineRenderer. The basket then follows
 * them on an endless path tween. The tween's duration is the path length divided by the base
 * speed, an axis factor from difficulty and a tier factor picked by the current score. A pause
 * listener pauses and resumes the tween, and disabling the component hides the line and kills the
 * tween.
 */
using DG.Tweening;
using H.Games.Slings.Configs;
using H.Games.Slings.CoreModules;
using H.Games.Slings.Utilities;
using System.Linq;
using UnityEngine;

namespace H.Games.Slings.Baskets
{
    [RequireComponent(typeof(LineRenderer))]
    [RequireComponent(typeof(Basket))]
    public class BasketMovement : MonoBehaviour
    {
        private enum MovementType
        {
            Horizontal,
            Vertical
        }

        [SerializeField] private MovementType movementType;
        [SerializeField] private float speed;
        /// <summary>
        /// Authored as offsets from the basket; TranslatePoints overwrites them in place with world
        /// positions.
        /// </summary>
        [SerializeField] private Vector3[] points;

        private LineRenderer line;
        private Tweener movement;

        [SerializeField] private LoopType loopType = LoopType.Yoyo;
        [SerializeField] private Ease ease = Ease.InOutSine;

        /// <summary>
        /// Looks up the required LineRenderer on first use and caches it.
        /// </summary>
        private LineRenderer Line
        {
            get
            {
                if (line == null)
                {
                    line = GetComponent<LineRenderer>();
                }

                return line;
            }
        }

        private float GetSpeedFactor()
        {
            switch (movementType)
            {
                case MovementType.Horizontal:
                    return Core.Difficulty.HorizontalBasketsSpeedFactor;
                case MovementType.Vertical:
                    return Core.Difficulty.VerticalBasketsSpeedFactor;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Returns the factor of the first tier whose points range holds the current score, 1 when
        /// there are no tiers, and the last tier's factor when no range matches.
        /// </summary>
        private float GetTierFactor()
        {
            if (Core.Difficulty.SpeedTiers.Count == 0)
            {
                return 1;
            }

            for (int i = 0; i < Core.Difficulty.SpeedTiers.Count; i++)
            {
                if (Core.Difficulty.SpeedTiers[i].PointsRange.HaveInRange(Core.ScoreController.CurrentScore))
                {
                    return Core.Difficulty.SpeedTiers[i].SpeedFactor;
                }
            }

            return Core.Difficulty.SpeedTiers.Last().SpeedFactor;
        }

        private void Awake()
        {
            // Gets or adds a PauseListener on this object and subscribes to its pause changes.
            PauseListener component = SlingsUtils.GetOrAddComponent<PauseListener>(gameObject);

            component.AddPauseAction(OnGamePaused);
        }

        private void OnGamePaused(bool isPaused)
        {
            if (isPaused)
            {
                movement.Pause();
            }
            else
            {
                movement.Play();
            }
        }

        void Start()
        {
            TranslatePoints();

            ActivateMovement();
        }

        void OnDisable()
        {
            HideLine();
            StopMovement();
        }

        /// <summary>
        /// Example: an offset (0, 10, 0) on a basket at (5, 20, 0) becomes the world point (5, 30,
        /// 0).
        /// </summary>
        private void TranslatePoints()
        {
            for (int i = 0; i < points.Length; i++)
            {
                points[i] = transform.position + points[i];
            }
        }

        private void ActivateMovement()
        {
            ShowLine(points);
            StartMovement(points);
        }

        private void ShowLine(Vector3[] pts)
        {
            Line.positionCount = pts.Length;
            Line.SetPositions(pts);
        }

        private void HideLine()
        {
            Line.enabled = false;
        }

        private void StartMovement(Vector3[] path)
        {
            float dist = GetDistance(path);

            // Example: a 40-unit path with speed 10, axis factor 2 and tier factor 1 gives 40 / 20
            // = 2 s per pass.
            float duration = dist / (speed * GetSpeedFactor() * GetTierFactor());

            // A loop count of -1 repeats forever; with the default Yoyo loop type each pass runs
            // back along the path.
            movement = transform.DOPath(path, duration).SetEase(ease).SetLoops(-1, loopType);
        }

        private void StopMovement()
        {
            // Kill(false) stops the tween where it is without jumping it to its end state.
            movement.Kill(false);
        }

        private static float GetDistance(Vector3[] pList)
        {
            // Adds up the straight-line length of each segment; a path of one point gives zero.
            float d = 0;
            for (int i = 0; i < pList.Length - 1; i++)
            {
                d += Vector3.Distance(pList[i], pList[i + 1]);
            }

            return d;
        }
    }
}
