// Starts the game in-process as the start command does, in a fresh data folder, and drives it with
// the host's typed commands; what a player would see is read from the log and the scene.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Hra : IDisposable
{
	static HallOfFameServer server;
	readonly StringWriter log = new StringWriter();
	readonly string slozka = Path.Combine(Path.GetTempPath(), "hra-" + Guid.NewGuid().ToString("N"));

	/// <summary>The platform and gamepad are the start command's options; predStartem runs before
	/// scene 0 loads.</summary>
	public Hra(RuntimePlatform platforma = RuntimePlatform.LinuxPlayer, string gamepad = null, Action predStartem = null)
	{
		Simulation.DataPath = slozka;
		Znovu(platforma, gamepad, predStartem);
	}

	/// <summary>Quits and starts the game again on the same data folder.</summary>
	public void Znovu(RuntimePlatform platforma = RuntimePlatform.LinuxPlayer, string gamepad = null, Action predStartem = null)
	{
		Simulation.Reset();
		Simulation.Log = log;
		Simulation.Platform = platforma;
		Simulation.Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Input.SetJoystickNames(gamepad == null ? new string[0] : new[] { gamepad });
		UnityEngine.Random.seed = 7;
		if (predStartem != null) predStartem();
		Prikazy.Spust();
	}

	/// <summary>Runs the commands, one a line, and returns what was printed meanwhile.</summary>
	public string Hraj(string prikazy)
	{
		int od = log.GetStringBuilder().Length;
		foreach (string radek in prikazy.Split('\n')) Prikazy.Proved(radek);
		return log.ToString().Substring(od);
	}

	/// <summary>From the menu's Play to the level list's entry `poradi` (0 is the first level), the way
	/// DalsiLevel moves on to the next entry.</summary>
	public string DoLevelu(int poradi)
	{
		string vypis = Hraj("click MenuSystem.Play\nwait 0.2");
		if (poradi == 0) return vypis;
		System.jakyLevelHraju = poradi;
		Application.LoadLevel(System.seznamIndexuLevelu[poradi]);
		return vypis + Hraj("wait 0.2");
	}

	public string Vypis { get { return log.ToString(); } }
	public static NinjaSystem System { get { return UnityEngine.Object.FindObjectOfType<NinjaSystem>(); } }
	public static string Text(string jmeno) { return GameObject.Find(jmeno).GetComponent<Text>().text; }
	public static bool Vidim(string jmeno) { return GameObject.Find(jmeno) != null; }

	/// <summary>The hall-of-fame stand-in on this machine, as the game's HTTP proxy.</summary>
	public static HallOfFameServer Sin()
	{
		if (server == null)
		{
			server = new HallOfFameServer(0);
			server.Start();
		}
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
		return server;
	}

	public void Dispose()
	{
		int vyjimky = Simulation.ExceptionCount;
		Simulation.Reset();
		Directory.Delete(slozka, true);
		Assert.Equal(0, vyjimky);
	}
}
