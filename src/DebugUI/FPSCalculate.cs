/*
 * Measures frames per second once Init registers Update: every frame adds timeScale over deltaTime
 * to a sum, and each 0.5 seconds the average is stored and sent to one static callback.
 */
using UnityEngine;
using Updater;

namespace DebugUI
{
	public class FPSCalculate : CoreSingleton<FPSCalculate>
	{
		private float m_fAccumulated;
		protected int m_iFrameCounts;
		protected float m_fTimeLeft;
		protected float m_fUpdateInterval = 0.5f;
		protected int m_fCurFPS = 60;

		public int CurFPS {
			get { return m_fCurFPS; }
		}

		protected static OnFPSChanged s_FPSCallback = null;
		public static void AddFpsChanged(OnFPSChanged callback)
		{
			s_FPSCallback = callback;
		}

		public static void RemoveFpsChanged(OnFPSChanged callback)
		{
			s_FPSCallback = null;
		}

		public void Init()
		{
			m_fTimeLeft = m_fUpdateInterval;
			UpdaterManager.Instance.RegisterUpdater(Update, "FPSCalculate");
		}

		private void Update()
		{
			m_fTimeLeft -= Time.deltaTime;
			m_fAccumulated += Time.timeScale / Time.deltaTime;
			m_iFrameCounts ++;
			if (m_fTimeLeft <= 0)
			{
				// Example: 30 frames of 1/60 s at timeScale 1 sum to 1800, and 1800 / 30 gives 60.
				m_fCurFPS = (int)m_fAccumulated / m_iFrameCounts;
				m_fTimeLeft = m_fUpdateInterval;
				m_fAccumulated = 0;
				m_iFrameCounts = 0;
				if (s_FPSCallback != null)
				{
					s_FPSCallback(m_fCurFPS);
				}
			}
		}

	}
}
