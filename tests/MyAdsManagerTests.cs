using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the singleton and the stand-ins' state: each leaves no ad loaded, and only one lets game time pass.
public class MyAdsManagerTests
{
	/// <summary>
	/// Holds callback results in arrival order; xUnit builds a new instance per test, so each list
	/// starts empty.
	/// </summary>
	readonly List<bool> results = new List<bool> ();

	void Record (eMyAdsTypes type, bool result)
	{
		results.Add (result);
	}

	/// <summary>
	/// Restores the console in finally, so a throwing action cannot leave output redirected.
	/// </summary>
	static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter writer = new StringWriter ();
		Console.SetOut (writer);
		try
		{
			action ();
		}
		finally
		{
			Console.SetOut (console);
		}
		return writer.ToString ();
	}

	static string Translated (string label)
	{
		Text text = new Text { text = label };
		MyAdsManager.Instance.Translate (text);
		return text.text;
	}

	[Fact]
	public void InstanceIsOne ()
	{
		Assert.Same (MyAdsManager.Instance, MyAdsManager.Instance);
	}

	[Fact]
	public void TranslateUsesTheMapElseReplacesPhrases ()
	{
		Assert.Equal ("下一个", Translated ("Next"));
		Assert.Equal ("恭喜! 5 混乱, 没有检查点", Translated ("Contratulations! 5 Shuffles, No CheckPoints"));
	}

	[Fact]
	public void ShowAdsRequestsALoadFirstThenShowsIt ()
	{
		MyAdsManager ads = MyAdsManager.Instance;
		Assert.False (ads.IsAdsAvailable (eMyAdsTypes.INTERSTITIAL, "test"));
		ads.SetCallback (Record);
		// Nothing is loaded yet, so this call reports false and leaves the ad loaded; the next
		// call uses it up.
		ads.ShowAds (eMyAdsTypes.INTERSTITIAL, "test");
		Assert.True (ads.IsAdsAvailable (eMyAdsTypes.INTERSTITIAL, "test"));
		ads.SetCallback (Record);
		ads.ShowAds (eMyAdsTypes.INTERSTITIAL, "test");
		Assert.Equal (new[] { false, true }, results);
		Assert.False (ads.IsAdsAvailable (eMyAdsTypes.INTERSTITIAL, "test"));
	}

	[Fact]
	public void AndroidResultsReachTheWaitingCallbackOnce ()
	{
		MyAdsManager ads = MyAdsManager.Instance;
		ads.SetCallback (Record);
		ads.OnAdsCompleted ("interstitial");
		Assert.Empty (results);
		// The rejection reports false, and the completion after it adds nothing; the non-numeric
		// string above added nothing either.
		ads.OnAdsRejected ("0");
		ads.OnAdsCompleted ("0");
		Assert.Equal (new[] { false }, results);
	}

	[Fact]
	public void HideAdsAsksTheAndroidSide ()
	{
		Assert.Contains ("[Android] ad 0 hidden", Output (() => MyAdsManager.Instance.HideAds (eMyAdsTypes.INTERSTITIAL)));
	}

	[Fact]
	public void ShowToastShowsTheText ()
	{
		Assert.Contains ("[Android] toast: Solved", Output (() => MyAdsManager.Instance.ShowToast ("Solved")));
	}

	[Fact]
	public void AnInterstitialGoesOutEveryTwoMinutes ()
	{
		MyAdsManager ads = MyAdsManager.Instance;
		ads.SetCallback (Record);
		MonoBehaviour.PassTime (120);
		ads.OnAdsCompleted ("0");
		Assert.Equal (new[] { true }, results);
		// For 119 seconds after the first timed show nothing is shown; after one more second, the
		// following 120 seconds contain a shown one.
		Assert.DoesNotContain ("splashtiming", Output (() => MonoBehaviour.PassTime (119)));
		MonoBehaviour.PassTime (1);
		Assert.Contains ("shown: splashtiming", Output (() => MonoBehaviour.PassTime (120)));
	}
}
