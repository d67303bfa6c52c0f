/*
 * Bootstrap behaviour that fetches launch settings and then additively loads either the GDPR scene
 * or, when GDPR is disabled, records consents and loads the core scene directly. It watches scene
 * loads from Awake. Once the gameplay scene arrives, it hides the splash screen if one was found
 * and destroys itself. Its OnDestroy unsubscribes it from the scene events.
 */
using System.Collections;
using CalsaLio.GDPR;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace CalsaLio.Loader
{
    public class LoadCalsaLio : MonoBehaviour
    {
        private SplashScreen splashScreen;
        private LaunchData launchData;

        private void Awake()
        {
            // Subscribed in Awake, before Start begins its download, so no later scene load is
            // missed.
            SceneManager.sceneLoaded += OnLoadScene;
        }

        private IEnumerator Start()
        {
            splashScreen = FindObjectOfType<SplashScreen>();
            // Start waits for the download to finish; launchData is always set afterwards, because
            // the loader starts from the default.
            yield return LoadLaunchData();
            
            if (launchData.enabledGDPR)
            {
                SceneManager.LoadSceneAsync(SceneName.GDPR_SCENE, LoadSceneMode.Additive);
            }
            else
            {
                // Without the GDPR screen, GDPR consent is recorded here. Ads consent is switched
                // on only when HasAdsConsent reports none.
                PlayerConsents.SetGDPRConsent();
                if (!PlayerConsents.HasAdsConsent())
                {
                    PlayerConsents.SetAdsConsent(true);
                }
                SceneManager.LoadSceneAsync(SceneName.CORE, LoadSceneMode.Additive);
            }
        }

        private IEnumerator LoadLaunchData()
        {
            var loader = new WebLaunchDataLoader();
            yield return loader.LoadFromWeb();
            launchData = loader.launchData;
        }

        private void OnLoadScene(Scene scene, LoadSceneMode mode)
        {
            if (scene.name == SceneName.GAMEPLAY)
            {
                TryHideSplashScreen();
                RemoveLoader();
            }
        }

        private void TryHideSplashScreen()
        {
            if (splashScreen != null)
            {
                splashScreen.Hide();
            }
        }

        private void RemoveLoader()
        {
            Destroy(gameObject);
        }

        private void OnDestroy()
        {
            SceneManager.sceneLoaded -= OnLoadScene;
        }
    }
}
