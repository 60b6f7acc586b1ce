/*
 * Declares the ad type enum and the fields the partial MyAdsManager keeps.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public enum eMyAdsTypes
	{
		/// <summary>
		/// As the first member its value is 0, the number the Android side prints.
		/// </summary>
		INTERSTITIAL,
	}

	// The state that MyAdsManager.cs uses.
	public partial class MyAdsManager
	{
		private static MyAdsManager instance;
		private System.Action<eMyAdsTypes, bool> callback;
		private Dictionary<string, string> cnMap = new Dictionary<string, string> ();
		private bool isProcess;
	}
}
