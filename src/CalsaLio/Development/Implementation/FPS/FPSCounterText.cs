/*
 * Text view for the FPS value whose visibility is stored in a BoolPP under a fixed key, off by
 * default. Awake applies the stored flag, and each toggle flips the current state and stores it.
 */
using CalsaLio.Utils.PlayerPrefs;
using UnityEngine;
using UnityEngine.UI;
using View = strange.extensions.mediation.impl.View;

namespace CalsaLio.Development.Implementation.FPS
{
	public class FPSCounterText : View
	{
		[SerializeField] private Text uiText;
		private readonly BoolPP isActive = new BoolPP("CalsaLio.Development.FPS.Text", false);

		protected override void Awake()
		{
			base.Awake();
			
			SetActive(isActive);
		}

		public void UpdateFPSText(float fps)
		{
			uiText.text = string.Format("FPS: {0:f2}", fps);
		}

		public void ToggleActive()
		{
			// Reads activeInHierarchy, so under an inactive parent the next toggle turns the text
			// on.
			SetActive(!uiText.gameObject.activeInHierarchy);
		}

		private void SetActive(bool active)
		{
			uiText.gameObject.SetActive(active);
			isActive.Value = active;
		}
	}
}
