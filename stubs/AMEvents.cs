// Stand-in for the ad SDK (AMEvents): no ads are shown or fetched. The popups' switches answer
// yes, the loading statuses are raised one a second of game time, an interstitial is said on the
// console, and a banner click is raised when the start's banner is clicked.
using System;
using UnityEngine;

namespace AMEvents
{
	public static class AMEvents
	{
		static int sequence;
		public static bool showStartPopup = true;
		public static bool showExitPopup = true;

		public static event Action<string, float> ChangeStatus;
		public static event Action EndShowStatus;

		public static bool isShowStartPopup() { return showStartPopup; }
		public static bool isShowExitPopup() { return showExitPopup; }

		/// <summary>Raises ChangeStatus for each status in turn, then EndShowStatus, one step a second.</summary>
		public static void SetStatus(string[] statuses, bool show)
		{
			int mine = ++sequence;
			for (int i = 0; i <= statuses.Length; i++)
			{
				string status = i < statuses.Length ? statuses[i] : null;
				Engine.After(i + 1, () =>
				{
					if (mine != sequence) return;
					if (status == null) { if (EndShowStatus != null) EndShowStatus(); }
					else if (ChangeStatus != null) ChangeStatus(status, 1);
				});
			}
		}

		/// <summary>Shows an exit interstitial; with true the application then quits.</summary>
		public static void ShowExitInterstitials(bool quit)
		{
			Debug.Log("Ad: exit interstitial shown");
			Ad.Interstitial.RaiseImpression();
			if (quit) Application.Quit();
		}
	}

	public static class Ad
	{
		public static class Interstitial
		{
			public static event Action Impression;
			internal static void RaiseImpression() { if (Impression != null) Impression(); }
		}

		public static class Banner
		{
			public static event Action Click;

			/// <summary>The player clicks the banner.</summary>
			public static void Clicked()
			{
				Debug.Log("Ad: banner clicked");
				if (Click != null) Click();
			}
		}
	}
}
