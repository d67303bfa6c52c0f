/*
 * Runs the consent flow when the scene starts. If both terms and ads choices are stored, it loads
 * the core scene. Otherwise it shows the terms window first, then the ads policy window, and loads
 * the core scene once the ads choice is saved. A false terms result shows the consent window, and
 * hiding that window opens the terms window again.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace CalsaLio.GDPR
{
    public class GDPRController : MonoBehaviour
    {
        [SerializeField] private GameObject background;
        [SerializeField] private TermsUpdateWindow termsWindow;
        [SerializeField] private AdsPolicyWindow adsPolicyWindow;
        [SerializeField] private GDPRWindow consentWindow;
        
        private void Start()
        {
            // Only the presence of the keys is checked, not their values, so a stored ads choice
            // of false also passes here.
            if (PlayerConsents.HasGDPRConsent() && PlayerConsents.HasAdsConsent())
            {
                LoadCoreScene();
            }
            else
            {
                ShowGDPR();
            }
        }


        private void ShowGDPR()
        {
            if (!PlayerConsents.HasGDPRConsent())
            {
                background.SetActive(true);
                termsWindow.Show();
                termsWindow.OnPolicyUpdate += OnTermsConsentUpdate;
            }
            else if (!PlayerConsents.HasAdsConsent())
            {
                background.SetActive(true);
                // Terms are already stored, so this reuses the accepted-terms path to open the ads
                // policy window directly.
                OnTermsConsentUpdate(true);
            }
            
            // Subscribed whichever branch ran above, so hiding the consent window reopens the
            // terms window.
            consentWindow.OnHide += OnConsentWindowHide;
        }

        
        private void OnTermsConsentUpdate(bool updateState)
        {
            if (updateState)
            {
                adsPolicyWindow.Show();
                adsPolicyWindow.OnAdsPolicyButtonClicked += OnAdsPolicyButtonClicked;
            }
            else
            {
                consentWindow.Show();
            }
        }


        private static void OnAdsPolicyButtonClicked(bool accepted)
        {
            PlayerConsents.SetAdsConsent(accepted);
            LoadCoreScene();
        }


        private static void LoadCoreScene()
        {
            // Both scenes are addressed by name, so these strings must match scene names in the
            // build.
            SceneManager.UnloadSceneAsync("GDPRScene");
            SceneManager.LoadSceneAsync("Core");
        }


        private void OnConsentWindowHide()
        {
            termsWindow.Show();
        }
    }
}
