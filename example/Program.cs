// The start: does the engine's and the game's part around MyAdsManager.
using System;
using UnityEngine;
using UnityEngine.UI;

MyAdsManager ads = MyAdsManager.Instance;
foreach (string label in args)
{
	Text text = new Text { text = label };
	ads.Translate (text);
	Console.WriteLine ("\"" + label + "\" -> \"" + text.text + "\"");
}

Action<eMyAdsTypes, bool> print = (type, result) => Console.WriteLine ("Ad " + type + ": " + result);
for (int i = 0; i < 2; i++)
{
	ads.SetCallback (print);
	ads.ShowAds (eMyAdsTypes.INTERSTITIAL, "level");
}
ads.HideAds (eMyAdsTypes.INTERSTITIAL);
ads.ShowToast ("Welcome");

// Four minutes of game time: the two-minute interval fires twice.
MonoBehaviour.PassTime (240);
