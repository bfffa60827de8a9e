// Stand-ins for the game's Android plug-ins: Play Games (sign-in, achievements, leaderboard), AdMob,
// i-mobile, DirectTap, Exchanger, GameFeat, Nakamap, Tapjoy, billing, the share intent and the
// ranking server behind the game's activity. None of these services is rebuilt: each stand-in keeps
// what it was asked in StandIn.calls and prints it (so a run or a test can see it) and lets the
// scripts run.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class StandIn
{
	/// <summary>What the plug-ins were asked, in order.</summary>
	public static List<string> calls = new List<string>();

	/// <summary>Keeps a call and prints it as it happens.</summary>
	public static void Keep(string call)
	{
		calls.Add(call);
		Console.WriteLine(call);
	}

	/// <summary>Forgets what the plug-ins were told and set.</summary>
	public static void Reset()
	{
		calls.Clear();
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		GooglePlayManager.bestScores.Clear();
		AndroidAdMobController.banners.Clear();
		DirectTapPluginAndroid.Icon.showing = false;
		TapjoyPlugin.Reset();
		GameBillingManagerExample.isInited = GameBillingManagerExample.storePays = false;
		RankingServer.scores.Clear();
		Application.openedURLs.Clear();
	}
}

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T live;

	/// <summary>The live T, else a new GameObject holding one.</summary>
	public static T instance
	{
		get
		{
			if (live == null) live = (T)FindObjectOfType(typeof(T));
			if (live == null) live = new GameObject(typeof(T).Name).AddComponent<T>();
			return live;
		}
	}
}

public class CEvent
{
	public object data;
	public CEvent(object data) { this.data = data; }
}

public class EventDispatcher<T> : Singleton<T> where T : MonoBehaviour
{
	Dictionary<string, List<Action<CEvent>>> listeners = new Dictionary<string, List<Action<CEvent>>>();

	public void addEventListener(string eventName, Action handler) { addEventListener(eventName, e => handler()); }

	public void addEventListener(string eventName, Action<CEvent> handler)
	{
		if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<Action<CEvent>>();
		listeners[eventName].Add(handler);
	}

	protected void dispatch(string eventName, object data)
	{
		List<Action<CEvent>> handlers;
		if (listeners.TryGetValue(eventName, out handlers))
			foreach (Action<CEvent> h in handlers.ToArray()) h(new CEvent(data));
	}
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnectionResult
{
	public enum Code { SUCCESS }
	public Code code;
}

public class GooglePlayConnection : EventDispatcher<GooglePlayConnection>
{
	public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

	/// <summary>The sign-in stand-in connects at once and reports it.</summary>
	public void connect()
	{
		StandIn.Keep("GooglePlayConnection.connect");
		state = GPConnectionState.STATE_CONNECTED;
		dispatch("connection_result_received", new GooglePlayConnectionResult());
		dispatch("player_connected", null);
	}
}

public class GooglePlayManager : EventDispatcher<GooglePlayManager>
{
	/// <summary>The best score submitted to each leaderboard.</summary>
	public static Dictionary<string, int> bestScores = new Dictionary<string, int>();

	public void reportAchievement(string id)
	{
		StandIn.Keep("reportAchievement " + id);
		dispatch("achievement_updated", id);
	}

	public void submitScoreById(string leaderboardId, int score)
	{
		StandIn.Keep("submitScoreById " + leaderboardId + " " + score);
		int best;
		if (!bestScores.TryGetValue(leaderboardId, out best) || score > best) bestScores[leaderboardId] = score;
		dispatch("score_submited", leaderboardId);
	}

	public void showLeaderBoard(string leaderboardId) { StandIn.Keep("showLeaderBoard " + leaderboardId); }
	public void showAchivmentsUI() { StandIn.Keep("showAchivmentsUI"); }
}

public static class SA_StatusBar
{
	public static string text = "";
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, string image)
	{
		StandIn.Keep("StartShareIntent " + caption + " " + message);
	}
}

public enum GADBannerSize { BANNER }

public class GoogleMobileAdBanner
{
	static int lastId;
	public int id = ++lastId;
	/// <summary>A banner shows once made, until hidden.</summary>
	public bool shown = true;

	public void Show() { shown = true; }
	public void Hide() { shown = false; }
	public void Refresh() { StandIn.Keep("banner.Refresh " + id); }
}

public class AndroidAdMobController : Singleton<AndroidAdMobController>
{
	/// <summary>The banners made and not destroyed.</summary>
	public static List<GoogleMobileAdBanner> banners = new List<GoogleMobileAdBanner>();

	public void Init(string adUnitId) { StandIn.Keep("AdMob.Init " + adUnitId); }
	public void TagForChildDirectedTreatment(bool tag) { StandIn.Keep("AdMob.TagForChildDirectedTreatment " + tag); }
	public GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) { return Made(); }
	public GoogleMobileAdBanner CreateAdBanner(int x, int y, GADBannerSize size) { return Made(); }
	public void DestroyBanner(int id) { banners.RemoveAll(b => b.id == id); }

	static GoogleMobileAdBanner Made()
	{
		var banner = new GoogleMobileAdBanner();
		banners.Add(banner);
		return banner;
	}
}

public static class IMobileSdkAdsUnityPlugin
{
	public static void register(string publisherId, string mediaId, string spotId) { StandIn.Keep("iMobile.register " + spotId); }
	public static void start(string spotId) { StandIn.Keep("iMobile.start " + spotId); }
	public static void addObserver(string objectName) { StandIn.Keep("iMobile.addObserver " + objectName); }
	public static void show(string spotId) { StandIn.Keep("iMobile.show " + spotId); }
}

public class DirectTapPluginAndroid
{
	public class Starter
	{
		string appId;
		public Starter(string appId) { this.appId = appId; }
		public void Start() { StandIn.Keep("DirectTap.Start " + appId); }
	}

	/// <summary>The icon ad: shown until dismissed.</summary>
	public class Icon
	{
		public static bool showing;
		string position;
		int size, number;

		public Icon SetIconPosition(string iconPosition) { position = iconPosition; return this; }
		public Icon SetIconSize(int iconSize) { size = iconSize; return this; }
		public Icon SetIconNumber(int iconNumber) { number = iconNumber; return this; }

		public void Show()
		{
			showing = true;
			StandIn.Keep("DirectTap.Icon.Show " + position + " " + size + " " + number);
		}

		public static void Dismiss() { showing = false; }
	}
}

public static class ExchangerPluginAndroid
{
	public static void Start(string appId, int kind, bool flag) { StandIn.Keep("Exchanger.Start " + appId); }
	/// <summary>The exit screen.</summary>
	public static void ShowFinishScreen(bool a, bool b) { StandIn.Keep("Exchanger.ShowFinishScreen"); }
}

public static class NakamapUnity
{
	public static bool NakamapIsReady() { return true; }

	public static void NakamapSendRanking(string objectName, string callback, string id, string title, int score, bool flag)
	{
		StandIn.Keep("NakamapSendRanking " + title + " " + score);
	}
}

/// <summary>No offer is ever completed here, so only a test's own call to Earn earns points.</summary>
public static class TapjoyPlugin
{
	public static event Action<int> tapPointsEarned;
	static int total, reported;

	public static void RequestTapjoyConnect(string appId, string secretKey) { StandIn.Keep("Tapjoy.Connect " + appId); }
	public static void EnableLogging(bool enable) { }
	public static void ShowOffers() { StandIn.Keep("Tapjoy.ShowOffers"); }
	public static int QueryTapPoints() { return total; }

	/// <summary>Reports the points earned since the last report.</summary>
	public static void GetTapPoints()
	{
		int earned = total - reported;
		reported = total;
		if (tapPointsEarned != null) tapPointsEarned(earned);
	}

	public static void Earn(int points) { total += points; }

	internal static void Reset()
	{
		total = reported = 0;
		tapPointsEarned = null;
	}
}

/// <summary>The store answers unpaid, so nothing is credited; only a test may set storePays.</summary>
public static class GameBillingManagerExample
{
	public static bool isInited;
	public static bool storePays;

	public static void init() { isInited = true; }

	public static void purchase(string sku)
	{
		StandIn.Keep("purchase " + sku);
		if (storePays) PlayerPrefs.SetInt("GamePlayPoint", GameDataExample.point + int.Parse(sku.Replace("pt", "")));
	}
}

public static class GameDataExample
{
	public static int point { get { return PlayerPrefs.GetInt("GamePlayPoint", 0); } }
}

/// <summary>
/// The ranking server that the game's activity sends scores to, and the Java classes the scripts
/// reach: the activity (CallSendScore, GetSendScoreFlg) and the GameFeat ad wall.
/// </summary>
public static class RankingServer
{
	public static List<string> scores = new List<string>();

	internal static Dictionary<string, Func<string, object[], object>> JavaClasses()
	{
		var java = new Dictionary<string, Func<string, object[], object>>();
		var activity = new AndroidJavaObject("UnityPlayerActivity");
		java["com.unity3d.player.UnityPlayer"] = (member, args) => activity;
		java["UnityPlayerActivity"] = (member, args) =>
		{
			if (member == "CallSendScore")
			{
				scores.Add(args[0] + " " + args[1] + " " + args[2]);
				Console.WriteLine("RankingServer received " + scores[scores.Count - 1]);
			}
			else if (member == "GetSendScoreFlg") return scores.Count > 0;
			return null;
		};
		java["jp.basicinc.gamefeat.android.unity.GameFeatUnityPlugin"] = (member, args) => { StandIn.Keep("GameFeat." + member); return null; };
		java["jp.basicinc.gamefeat.android.sdk.controller.GameFeatAppController"] = (member, args) => { StandIn.Keep("GameFeat." + member); return null; };
		return java;
	}
}
