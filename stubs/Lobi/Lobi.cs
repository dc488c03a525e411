// Stand-in for the Lobi game service SDK (Kayac.Lobi.SDK): sign-up with a base name, the signed-in
// state, rankings and video capture and posting. It answers as the SDK does, by SendMessage to the
// named object and method on a later frame, with JSON whose status_code is a string ("0" is ok).
// Accounts and rankings are kept in lobi.json under persistentDataPath, so a later launch is signed in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Kayac.Lobi.SDK
{
	internal class LobiServer
	{
		public string current;
		public string baseName = "";
		public List<Entry> accounts = new List<Entry>();
		public Dictionary<string, List<Entry>> rankings = new Dictionary<string, List<Entry>>();
		public string dismissObject, dismissMethod;

		public class Entry
		{
			public string uid { get; set; }
			public string name { get; set; }
			public long score { get; set; }
		}

		private static LobiServer state;
		private static string File { get { return Path.Combine(Application.persistentDataPath, "lobi.json"); } }

		public static LobiServer State
		{
			get
			{
				if (state == null)
					state = System.IO.File.Exists(File) ? JsonSerializer.Deserialize<LobiServer>(System.IO.File.ReadAllText(File), Options) : new LobiServer();
				return state;
			}
		}

		private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { IncludeFields = true };

		public static void Save() { System.IO.File.WriteAllText(File, JsonSerializer.Serialize(State, Options)); }

		public static void Answer(string gameObjectName, string method, object result)
		{
			var message = new Dictionary<string, object> { { "status_code", "0" } };
			if (result != null) message["result"] = result;
			Send(gameObjectName, method, JsonSerializer.Serialize(message));
		}

		public static void Send(string gameObjectName, string method, string message)
		{
			Runtime.Later(() =>
			{
				GameObject target = GameObject.Find(gameObjectName);
				if (target != null) target.SendMessage(method, message);
			});
		}
	}

	public static class LobiCoreBridge
	{
		public enum PopOverArrowDirection { Left }

		public static void SetAccountBaseName(string baseName) { LobiServer.State.baseName = baseName; }

		public static bool IsSignedIn() { return LobiServer.State.current != null; }

		public static void SetupPopOverController(int x, int y, PopOverArrowDirection direction) { }
	}

	public static class LobiCoreAPIBridge
	{
		/// <summary>Makes a new account under the name and signs it in.</summary>
		public static void SignupWithBaseName(string gameObjectName, string callbackMethodName, string baseName)
		{
			LobiServer server = LobiServer.State;
			var account = new LobiServer.Entry { uid = Guid.NewGuid().ToString("N"), name = baseName };
			server.accounts.Add(account);
			server.current = account.uid;
			LobiServer.Save();
			Debug.Log("Lobi: signed up " + baseName + " as " + account.uid);
			LobiServer.Answer(gameObjectName, callbackMethodName, new Dictionary<string, object> { { "user", account } });
		}
	}

	public static class LobiRankingAPIBridge
	{
		public enum RankingRange { Today, All }
		public enum RankingCursorOrigin { Top, Self }

		/// <summary>Keeps the signed-in account's best score on the ranking.</summary>
		public static void SendRanking(string gameObjectName, string callbackMethodName, string rankingId, long score)
		{
			LobiServer server = LobiServer.State;
			List<LobiServer.Entry> ranking;
			if (!server.rankings.TryGetValue(rankingId, out ranking)) server.rankings[rankingId] = ranking = new List<LobiServer.Entry>();
			LobiServer.Entry own = ranking.FirstOrDefault(e => e.uid == server.current);
			if (own == null)
				ranking.Add(new LobiServer.Entry { uid = server.current, name = server.accounts.First(a => a.uid == server.current).name, score = score });
			else
				own.score = Math.Max(own.score, score);
			LobiServer.Save();
			Debug.Log("Lobi: ranking " + rankingId + " got " + score);
			LobiServer.Answer(gameObjectName, callbackMethodName, null);
		}

		/// <summary>Answers orders from the top (cursor is 1-based) and the caller's own entry.</summary>
		public static void GetRanking(string gameObjectName, string callbackMethodName, string rankingId, RankingRange range, RankingCursorOrigin origin, int cursor, int limit)
		{
			LobiServer server = LobiServer.State;
			List<LobiServer.Entry> ranking;
			server.rankings.TryGetValue(rankingId, out ranking);
			var sorted = (ranking ?? new List<LobiServer.Entry>()).OrderByDescending(e => e.score).ToList();
			Func<LobiServer.Entry, object> order = e => new Dictionary<string, object> { { "uid", e.uid }, { "name", e.name }, { "score", e.score.ToString() }, { "rank", (sorted.IndexOf(e) + 1).ToString() } };
			var result = new Dictionary<string, object> { { "orders", sorted.Skip(Math.Max(cursor - 1, 0)).Take(limit).Select(order).ToList() } };
			LobiServer.Entry own = sorted.FirstOrDefault(e => e.uid == server.current);
			if (own != null) result["self_order"] = order(own);
			LobiServer.Answer(gameObjectName, callbackMethodName, result);
		}
	}

	public static class LobiRecBridge
	{
		private static bool capturing, captured;

		public static void RegisterDismissingPostVideoViewNotification(string gameObjectName, string methodName)
		{
			LobiServer.State.dismissObject = gameObjectName;
			LobiServer.State.dismissMethod = methodName;
		}

		public static void RemoveUnretainedVideo() { }
		public static void SetMicEnable(bool enabled) { }
		public static void SetPreventSpoiler(bool enabled) { }
		public static void SetCapturePerFrame(int frames) { }

		public static void StartCapturing()
		{
			capturing = true;
			Debug.Log("LobiRec: capturing");
		}

		public static void StopCapturing()
		{
			captured = capturing;
			capturing = false;
			Debug.Log("LobiRec: stopped");
		}

		/// <summary>Posts the captured video; the dismissed post view answers "1" when it was posted.</summary>
		public static void PresentLobiPost(string title, string description, long score, string category, string metadata)
		{
			Debug.Log("LobiRec: post " + title + " / " + description + " / " + score);
			LobiServer.Send(LobiServer.State.dismissObject, LobiServer.State.dismissMethod, captured ? "1" : "0");
		}
	}
}
