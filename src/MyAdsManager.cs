/*
 * Shows and hides ads and Android toasts through static methods on the Java UnityPlayer class, and
 * also translates UI Text into Chinese. A caller sets a one-shot callback with SetCallback and
 * then calls ShowAds. If no ad is ready, a load is requested and failure is reported at once.
 * Otherwise the result comes back from the Java side through OnAdsCompleted or OnAdsRejected,
 * which pass the ad type as a decimal string. A coroutine started in Awake shows an interstitial
 * every two minutes, and the single callback field decides whether that timed ad may run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI
{
	public partial class MyAdsManager : MonoBehaviour
	{
		/// <summary>
		/// Lazily builds a GameObject that survives scene loads. AddComponent runs Awake on the new
		/// component immediately, so the timer starts and the table is filled before the first
		/// caller gets the instance.
		/// </summary>
		public static MyAdsManager Instance {
			get{ 
				if (null == instance) {
					GameObject obj = new GameObject ("MyAdsManager");
					DontDestroyOnLoad (obj);
					instance = obj.AddComponent<MyAdsManager> ();
				}
				return instance;
			}
		}

		private void Awake()
		{
			// Starts the two-minute interstitial loop. It lives as long as this component does.
			StartCoroutine (IntervalAds ());

			cnMap.Add ("What is Rubik's Cube ?", "什么是魔方？");
			cnMap.Add ("Magic Cube", "魔方");
			cnMap.Add ("Rubik Cube 1.212", "");
			cnMap.Add ("Previous", "上一个");
			cnMap.Add ("Next", "下一个");

			cnMap.Add ("Get the cross (opposite edges)", "十字（对边）");
			cnMap.Add ("Get the cross (adjacent edges)", "交叉（相邻边）");
			cnMap.Add ("Get the cross (all edges)", "交叉（所有边缘）");

			cnMap.Add ("Sune", "苏涅");
			cnMap.Add ("Anti-Sune", "反苏涅");
			cnMap.Add ("Car", "小汽车");
			cnMap.Add ("Blinker", "布林克");
			cnMap.Add ("Headlights", "前灯");
			cnMap.Add ("Chameleon", "变色龙");
			cnMap.Add ("Bowtie", "蝴蝶结");
			cnMap.Add ("Go", "走");
			cnMap.Add ("Complete", "完成");

			cnMap.Add ("Press shuffle to start", "点击开始");

			cnMap.Add ("Rubik Cube", "魔方列表");
			cnMap.Add ("Mirror Cube", "镜像魔方");
			cnMap.Add ("( in beta )", "（试验中）");
			cnMap.Add ("Others", "其他");
			cnMap.Add ("holey 3d", "有洞的");
			cnMap.Add ("pyraminx 3d", "金字塔");
			cnMap.Add ("floppy slice", "软片");

			cnMap.Add ("mem cube", "模立方");
			cnMap.Add ("Mix Cubes", "混合立方");
			cnMap.Add ("big slice", "大切片");
			cnMap.Add ("Cube is scrambled", "立方被扰乱");
			cnMap.Add ("CheckPoints", "检查点");

			cnMap.Add ("Rename", "重命名");
			cnMap.Add ("Play", "开始");

			cnMap.Add ("Black Void", "黑色空隙");
			cnMap.Add ("select", "选择");

			cnMap.Add ("Simple Starfield", "简单星场");
			cnMap.Add ("Purple Flower", "紫花");
			cnMap.Add ("Blue Magic", "蓝色魔幻");

			cnMap.Add ("继续fridrich", "继续弗里德里希");
			cnMap.Add ("Fridrich CFOP", "弗里德里希快速还原法");
			cnMap.Add ("Fridrich教程", "弗里德里希教程");

			cnMap.Add ("tap to spread the word", "");
			cnMap.Add ("Free Play", "自由玩耍");
			cnMap.Add ("Third Cross Complete", "完成");
		}

		public void SetCallback(System.Action<eMyAdsTypes, bool> val) { callback = val; }

		/// <summary>
		/// An exact key in the table replaces the whole text. Otherwise the text is logged and the
		/// listed phrases are replaced in order wherever they appear: for example, "12 Shuffles"
		/// becomes "12 混乱". While isProcess is set, another call returns without changing anything.
		/// </summary>
		public void Translate(Text text)
		{
			if (isProcess)
				return;
			isProcess = true;
			if (cnMap.ContainsKey (text.text)) {
				text.text = cnMap [text.text];
			}else{
				Debug.Log ("##:" + text.text);
				text.text = text.text.Replace ("Contratulations", "恭喜");
				text.text = text.text.Replace ("Shuffles", "混乱");
				text.text = text.text.Replace ("FreePlay", "随意");
				text.text = text.text.Replace ("No CheckPoints", "没有检查点");
				text.text = text.text.Replace ("Add checkpoints while solving", "在玩的时候添加检查点");
			}
			isProcess = false;
		}



		/// <summary>
		/// When no ad is ready, the callback is consumed with false right after the load request,
		/// so the caller must call again once the ad has loaded. An exception also reports false,
		/// so a waiting callback is never left hanging by a failure here.
		/// </summary>
		public void ShowAds(eMyAdsTypes adsType, string arg)
		{
			try
			{
				Debug.Log("####################ShowAds, adsType: " + adsType + ", " + arg);
				if(!IsAdsAvailable(adsType, arg))
				{
					RequestAds(adsType, arg);
					OnAdsResult(adsType, false);
					return;
				}

				using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
				{
					jc.CallStatic("showAds", (int)adsType, arg);
				}
			}
			catch (System.Exception e)
			{
				Debug.Log("##: " + e.Message + ", " + e.StackTrace);
				OnAdsResult(adsType, false);
			}
		}

		public void ShowToast(string arg)
		{
			try
			{
				// This class object is not disposed here because the runnable keeps using it later
				// on the UI thread.
				AndroidJavaClass androidJavaClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");

				androidJavaClass.GetStatic<AndroidJavaObject> ("currentActivity").Call ("runOnUiThread",new AndroidJavaRunnable(()=>{
					androidJavaClass.CallStatic("showToast", arg);
				}));
			}
			catch (System.Exception e)
			{
				Debug.Log("##: " + e.Message + ", " + e.StackTrace);
			}
		}

		/// <summary>
		/// Failures are only logged. No result is reported to the callback.
		/// </summary>
		public void HideAds(eMyAdsTypes adsType)
		{
			Debug.Log ("####################HideAds, adsType: " + adsType);
			try{
				using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
				{
					jc.CallStatic("hideAds", (int)adsType);
				}
			}
			catch (System.Exception e)
			{
				Debug.Log("##: " + e.Message + ", " + e.StackTrace);
				Debug.Log ("#No hideAds");
			}
		}

		/// <summary>
		/// Any exception counts as no ad available, which sends ShowAds into its request-and-fail
		/// path.
		/// </summary>
		public bool IsAdsAvailable(eMyAdsTypes adsType, string arg)
		{
			try
			{
				using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
				{
					return jc.CallStatic<bool>("isAdsAvailable", (int)adsType, arg);
				}
			}
			catch (System.Exception e)
			{
				Debug.Log("##: " + e.Message + ", " + e.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// Returns the Java method's answer, or false if the call throws.
		/// </summary>
		public bool RequestAds(eMyAdsTypes adsType, string arg)
		{
			try
			{
				using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
				{
					return jc.CallStatic<bool>("requestAds", (int)adsType, arg);
				}
			}
			catch (System.Exception e)
			{
				Debug.Log("##: " + e.Message + ", " + e.StackTrace);
				return false;
			}
		}

		/// <summary>
		/// The argument is the enum's integer in text form: "2" becomes (eMyAdsTypes)2. Text that
		/// is not a number is ignored, so the callback stays pending.
		/// </summary>
		public void OnAdsCompleted(string adsType)
		{
			int type = -1;
			if (!int.TryParse (adsType, out type))
				return;
			OnAdsResult ((eMyAdsTypes)type, true);
		}

		/// <summary>
		/// Same parsing as OnAdsCompleted, but the result is reported as false.
		/// </summary>
		public void OnAdsRejected(string adsType)
		{
			int type = -1;
			if (!int.TryParse (adsType, out type))
				return;
			OnAdsResult ((eMyAdsTypes)type, false);
		}

		public void OnAdsResult(eMyAdsTypes adsType, bool result)
		{
			// The callback is one-shot: it is cleared before it runs, so a callback may register
			// a new one from inside itself. A result with no callback waiting is only
			// logged.
			if (null != callback) {
				System.Action<eMyAdsTypes, bool> call = callback;
				callback = null;
				call (adsType, result);
				return;
			}
			Debug.Log ("##RegisterCallback");
		}

		/// <summary>
		/// Waits before the first try, so no interstitial shows during the first 120 seconds after
		/// Awake.
		/// </summary>
		IEnumerator IntervalAds()
		{
			while (true)
			{
				yield return new WaitForSeconds (120);
				// The timed interstitial skips its turn while a callback is pending, lest that
				// callback take the interstitial's result in place of its own ad's.
				if (null == callback)
					ShowAds (eMyAdsTypes.INTERSTITIAL, "splashtiming");
			}
		}
	}
}
