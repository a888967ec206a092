using UnityEngine;

/// <summary>
/// The publisher's ad and link helpers that mainmenu calls; the store page and the mail address are
/// placeholders.
/// </summary>
public static class AdNetwork {

	public static void loadAdNetwork () {
		AdMob.loadInterstitial();
	}

	public static void moreAppsLink () {
		Application.OpenURL("market://search?q=pub:PUBLISHER");
	}

	public static void SendFeedbackMail () {
		Application.OpenURL("mailto:feedback@example.com?subject=Feedback");
	}
}
