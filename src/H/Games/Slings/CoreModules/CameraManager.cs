/*
 * Widens the orthographic view on screens narrower than 9:16 so the visible half-width stays
 * 28.125 world units; wider screens keep the virtual camera's own size.
 */
using Cinemachine;
using UnityEngine;

namespace H.Games.Slings.CoreModules {
    public class CameraManager : MonoBehaviour {
        public const float DEFAULT_SIZE = 50;

        private const float DEFAULT_RATIO = 0.5625f;
        private const float DEFAULT_WIDTH = 28.125f;

        private void Awake() {
            Setup();
        }

        private void Setup() {
            CinemachineVirtualCamera cam = GetComponentInChildren<CinemachineVirtualCamera>();
            if (Camera.main.aspect < DEFAULT_RATIO) {
                // For an aspect of 0.45, the size becomes 62.5. The main camera is set as well, so
                // code that reads it in Start sees the new size.
                cam.m_Lens.OrthographicSize = DEFAULT_WIDTH / Camera.main.aspect;
                Camera.main.orthographicSize = cam.m_Lens.OrthographicSize;
            }
            GetComponentInChildren<CinemachineVirtualCamera>().m_Lens = cam.m_Lens;
        }
    }
}
