// Stand-in for the sign-in and leaderboard plug-in (Ultimate Mobile game services; Game Center types compile only): only the members the game's scripts call.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED, STATE_CONNECTED = CONNECTED }
public enum UM_TimeSpan { ALL_TIME, WEEK, TODAY }
public enum UM_CollectionType { GLOBAL, PUBLIC, FRIENDS }

public class UM_Score
{
	public long LongScore;
}

public class UM_PlayerTemplate
{
	public string Name, PlayerId;
	public Texture2D SmallPhoto;

	public void LoadSmallPhoto()
	{
		SmallPhoto = new Texture2D(32, 32);
		Debug.Log("[GameServices] small photo loaded: 32x32");
	}
}

public class UM_GameServiceManager
{
	public static event Action OnPlayerConnected, OnPlayerDisconnected;

	static UM_GameServiceManager instance;
	public static UM_GameServiceManager Instance => instance ??= new UM_GameServiceManager();

	public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.DISCONNECTED;
	public UM_PlayerTemplate Player { get; private set; }
	public readonly Dictionary<string, long> BestScores = new Dictionary<string, long>();
	// Achievement progress; an unlocked one is 100.
	public readonly Dictionary<string, float> Achievements = new Dictionary<string, float>();

	public void Connect()
	{
		ConnectionSate = UM_ConnectionState.CONNECTED;
		// Connects at once as a fixed local player with no sign-in step, unlike the plug-in, which
		// signs in through the platform's game service.
		Player = new UM_PlayerTemplate { Name = "Local Player", PlayerId = "local" };
		Debug.Log("[GameServices] connected: " + Player.Name + " (" + Player.PlayerId + ")");
		OnPlayerConnected?.Invoke();
	}

	public void SubmitScore(string board, long score)
	{
		BestScores.TryGetValue(board, out long best);
		if (score > best) BestScores[board] = score;
		Debug.Log("[GameServices] score " + score + " submitted to " + board + " (best " + Math.Max(score, best) + ")");
	}

	public UM_Score GetCurrentPlayerScore(string board, UM_TimeSpan span, UM_CollectionType collection)
	{
		// Gives the best score submitted to this stub in this session, or 0 for an unknown board,
		// rather than a score loaded from the game service.
		BestScores.TryGetValue(board, out long best);
		return new UM_Score { LongScore = best };
	}

	public void IncrementAchievement(string id, float value)
	{
		Achievements.TryGetValue(id, out float now);
		Achievements[id] = now + value;
		Debug.Log("[GameServices] achievement " + id + " incremented by " + value + " (now " + (now + value) + ")");
	}

	public void UnlockAchievement(string id)
	{
		Achievements[id] = 100f;
		Debug.Log("[GameServices] achievement " + id + " unlocked");
	}

	public void ResetAchievements()
	{
		Achievements.Clear();
		Debug.Log("[GameServices] achievements reset");
	}

	public void ShowAchievementsUI() => Debug.Log("[GameServices] achievements UI shown");
	public void ShowLeaderBoardUI(string board) => Debug.Log("[GameServices] leaderboard UI shown: " + board);
}

// Game Center: used only in handlers nothing subscribes.
public enum GK_TimeSpan { TODAY, WEEK, ALL_TIME }
public enum GK_CollectionType { GLOBAL, FRIENDS }
public class GK_Score { public long LongScore; public int Rank; }
public class GK_Leaderboard { public GK_Score GetCurrentPlayerScore(GK_TimeSpan span, GK_CollectionType collection) => new GK_Score(); }
public class GK_LeaderboardResult { public bool IsSucceeded; public GK_Leaderboard Leaderboard; }
public class GK_Player { public string Id, Alias; }

public static class GameCenterManager
{
	public static GK_Player Player;
	/// <summary>
	/// Does nothing here and raises no result.
	/// </summary>
	public static void LoadLeaderboardInfo(string board) { }
}

public static class IOSNativePopUpManager
{
	public static void showMessage(string title, string message) => Debug.Log("[GameCenter] " + title + ": " + message);
}

namespace SA.Common.Models
{
	public class Result { public bool IsSucceeded; }
}
