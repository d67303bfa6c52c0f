/*
 * Adds a FirebaseDB component to this GameObject the first time the database service is needed,
 * and forwards the URL from Init to it.
 */
namespace H.Framework.Database
{
    using UnityEngine;

    public class DatabaseModule : MonoBehaviour
    {
        private IDatabaseService databaseService;

        /// <summary>
        /// Every access goes through InitializeModule, so the component is added once and reused
        /// afterwards.
        /// </summary>
        private IDatabaseService DatabaseService{
            get {
                InitializeModule();
                return databaseService;
            }
        }

        private void InitializeModule()
        {
            if (databaseService == null) {
                databaseService = gameObject.AddComponent<FirebaseDB>();
            }
        }

        public void Init(string url)
        {
            DatabaseService.Init(url);
        }
    }
}
