// Drives the example's scenes with the start's commands: one world at a time, each from clean
// PlayerPrefs and a freshly loaded main menu. A local proxy answers the game's web requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	static readonly Dictionary<FieldInfo, object> statics;
	public static readonly List<string> Requests = new List<string>();
	public static int ProxyStatus = 200;
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public static readonly string[] ToMissions = { "click MainMenu Play", "wait 1.5" };
	public static readonly string[] ToVehicles = ToMissions.Concat(new[] { "click MissionSelection MissionClicked 0", "click MissionSelection ContinuePressed", "wait 1.5" }).ToArray();
	public static readonly string[] ToMissiles = ToVehicles.Concat(new[] { "click VehicleSelection ContinuePressed", "wait 1.5" }).ToArray();

	static Play()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "prefs-" + Environment.ProcessId + ".txt"));
		// The static fields of the scripts and stand-ins as at a fresh start, to restore before each test.
		statics = typeof(GameController).Assembly.GetTypes().Concat(typeof(WeaponLauncher).Assembly.GetTypes())
			.Where(t => !t.ContainsGenericParameters).Append(typeof(Singleton<GameController>))
			.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(f => !f.IsInitOnly && !f.IsLiteral).ToDictionary(f => f, f => f.GetValue(null));
		var proxy = new TcpListener(IPAddress.Loopback, 0);
		proxy.Start();
		HttpClient.DefaultProxy = new WebProxy("http://localhost:" + ((IPEndPoint)proxy.LocalEndpoint).Port);
		new Thread(() => Serve(proxy)) { IsBackground = true }.Start();
	}

	static void Serve(TcpListener proxy)
	{
		while (true)
			using (var client = proxy.AcceptTcpClient())
			{
				var stream = client.GetStream();
				var head = new StringBuilder();
				var buffer = new byte[4096];
				while (!head.ToString().Contains("\r\n\r\n")) head.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer)));
				lock (Requests) Requests.Add(head.ToString().Split(' ')[1]);
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + ProxyStatus + " X\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
			}
	}

	/// <summary>A fresh start; <paramref name="before"/> sets what an earlier session would have saved.</summary>
	public Play(Action before = null)
	{
		Host.Reset();
		foreach (var (field, value) in statics) field.SetValue(null, value);
		PlayerPrefs.DeleteAll();
		before?.Invoke();
		Console.SetOut(output);
		Program.Setup();
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	public string Do(params string[] commands)
	{
		int from = output.GetStringBuilder().Length;
		foreach (var c in commands) Program.Do(c);
		return output.ToString().Substring(from);
	}

	public string Output => output.ToString();

	/// <summary>From the menu to a level after the intro, with the level arrows pressed first.</summary>
	public string PlayLevel(string arrows = null) => Do(ToMissions.Concat(new[] { "click MissionSelection MissionClicked 0" })
		.Concat(arrows == null ? new string[0] : new[] { "click MissionSelection " + arrows })
		.Concat(new[] { "click MissionSelection ContinuePressed", "wait 1.5", "click VehicleSelection ContinuePressed", "wait 1.5",
			"click MissileScreen PlayBtn", "wait 0.5", "click Intro SkipToPlay", "wait 3" }).ToArray());

	public string Shoot(int times) => Do(Enumerable.Repeat("click PlayerLauncher Shoot", times).ToArray());

	public static GameObject Obj(string name) => Program.Find(name);
	public static T Get<T>(string name) => Program.Find(name).GetComponent<T>();
	public static string Text(string name) => Get<Text>(name).text;
	public static bool Active(string name) => Program.Find(name).activeInHierarchy;
	public static IEnumerable<GameObject> All(string name) => Host.Objects().Where(g => g.name == name || g.name == name + "(Clone)");
	public static PopUp[] PopUps(string name = "PopUp") => All(name).Select(g => g.GetComponent<PopUp>()).ToArray();
	public static GameController Game => Singleton<GameController>.Instance;

	public void Dispose() => Console.SetOut(console);
}
