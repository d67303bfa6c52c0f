/*
 * Measures frame rate on a coroutine that runs every frame from construction on. Each frame adds a
 * rate capped at Application.targetFrameRate. Every half second of unscaled time, FPS becomes the
 * mean of those rates and the sums restart.
 */
using System.Collections;
using CalsaLio.Development.API;
using CalsaLio.Utils;
using UnityEngine;
using JetBrains.Annotations;

namespace CalsaLio.Development.Implementation.FPS
{
	[UsedImplicitly]
	public class FPSCounterModel : IFPSCounterModel
	{
		private const float UPDATE_INTERVAL = 0.5f;
		
		private float accum;
		private int frames;
		private float timeLeft;

		public FPSCounterModel()
		{
			timeLeft = UPDATE_INTERVAL;
			CoroutineManager.StartCoroutine(CountCoroutine());
		}

		public float FPS { get; private set; }

		private IEnumerator CountCoroutine()
		{
			while (true)
			{
				CountFPS();
				yield return null;
			}
		}
		
		private void CountFPS()
		{
			// Unscaled time keeps the reading independent of Time.timeScale, which the dev panel
			// can change.
			timeLeft -= Time.unscaledDeltaTime;
			// E.g. with a target of 60 and a 0.02 second frame, this adds min(60, 50) = 50.
			var fps = Mathf.Min(Application.targetFrameRate, 1f / Time.unscaledDeltaTime);
			accum += fps;
			frames++;

			if (timeLeft > 0f)
			{
				return;	
			}

			FPS = accum / frames;
			timeLeft = UPDATE_INTERVAL;
			accum = 0f;
			frames = 0;
		}
	}
}
