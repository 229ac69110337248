// The start of the game: options, scene 0, then typed commands, one a line, from standard input.
// It prints what a player would notice: the engine writes scene loads, sounds, URLs and log lines
// to Simulation.Log, and this adds the panels shown and hidden and the label texts as they change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Prikazy
{
	/// <summary>Set by the quit command or by Application.Quit.</summary>
	public static bool Konec;

	static Dictionary<GameObject, bool> panely = new Dictionary<GameObject, bool>();
	static Dictionary<Text, string> texty = new Dictionary<Text, string>();
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	public static int Main(string[] args)
	{
		string data = "data";
		List<string> pady = new List<string>();
		RuntimePlatform platforma = RuntimePlatform.LinuxPlayer;
		bool offline = false;
		int seed = -1;
		for (int i = 0; i < args.Length; i++)
		{
			string dalsi = i + 1 < args.Length ? args[i + 1] : "";
			switch (args[i])
			{
				case "--platform": platforma = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), dalsi, true); i++; break;
				case "--gamepad": pady.Add(dalsi); i++; break;
				case "--data": data = dalsi; i++; break;
				case "--seed": seed = int.Parse(dalsi); i++; break;
				case "--offline": offline = true; break;
				default:
					Console.Error.WriteLine("usage: Host [--platform NAME] [--gamepad NAME]... [--data DIR] [--seed N] [--offline] < commands");
					return 2;
			}
		}
		Directory.CreateDirectory(data);
		Simulation.DataPath = data;
		Simulation.Reset();
		Simulation.Platform = platforma;
		Simulation.Reachability = offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
		Input.SetJoystickNames(pady.ToArray());
		if (seed >= 0) UnityEngine.Random.seed = seed;
		Spust();
		string radek;
		while (!Konec && (radek = Console.ReadLine()) != null) Proved(radek);
		Simulation.Log.WriteLine("exceptions: " + Simulation.ExceptionCount);
		Simulation.Log.Flush();
		return Simulation.ExceptionCount == 0 ? 0 : 1;
	}

	/// <summary>For tests in-process too: set the Simulation fields (after Reset), then call this.
	/// Registers the scenes, loads scene 0 and runs its first two frames (the starts of
	/// objects shown by other starts come in the second).</summary>
	public static void Spust()
	{
		Konec = false;
		panely.Clear();
		texty.Clear();
		Sceny.Zaregistruj();
		Application.LoadLevel(0);
		Simulation.Frame();
		Snimek();
	}

	/// <summary>Carries out one command. Every command but screen and quit ends with one frame.</summary>
	public static void Proved(string radek)
	{
		radek = radek.Trim();
		if (radek.Length == 0 || radek.StartsWith("#")) return;
		string[] s = radek.Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		string a1 = s.Length > 1 ? s[1] : "", a2 = s.Length > 2 ? s[2].Trim() : null;
		try
		{
			switch (s[0])
			{
				case "axis": Input.SetAxis(a1, float.Parse(a2, Inv)); break;
				case "press": Input.SetButton(a1, true); break;
				case "release": Input.SetButton(a1, false); break;
				case "key": Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), a1), a2 != "up"); break;
				case "wait":
					int n = (int)Math.Round(float.Parse(a1, Inv) / Simulation.FrameTime);
					for (int i = 1; i < n && !Simulation.QuitRequested; i++) Snimek();
					break;
				case "click": Klik(a1, a2); break;
				case "toggle":
					Toggle t = Najdi("toggle" + a1).GetComponent<Toggle>();
					t.isOn = !t.isOn;
					Klik("MenuSystem." + a1 + "Toggle", null);
					break;
				case "type": Najdi(a1).GetComponent<Text>().text = a2 ?? ""; break;
				case "pause": Simulation.SendToAll("OnApplicationPause", true); break;
				case "resume": Simulation.SendToAll("OnApplicationPause", false); break;
				case "screen": Obrazovka(); return;
				case "quit": Konec = true; return;
				default: Simulation.Log.WriteLine("unknown command: " + radek); return;
			}
		}
		catch (Exception e) when (!(e is TargetInvocationException))
		{
			Simulation.Log.WriteLine("bad command: " + radek + " (" + e.Message + ")");
			return;
		}
		Snimek();
	}

	static void Snimek()
	{
		Simulation.Frame();
		Sleduj();
		if (Simulation.QuitRequested) Konec = true;
	}

	static string Jednoradkove(string text) { return (text ?? "").Replace("\n", "\\n"); }

	static bool JePanel(GameObject go) { return go.name.EndsWith("Panel") || go.name.StartsWith("panel"); }

	/// <summary>Prints panels that were shown or hidden and texts that appeared or changed.</summary>
	static void Sleduj()
	{
		Dictionary<GameObject, bool> p = new Dictionary<GameObject, bool>();
		Dictionary<Text, string> t = new Dictionary<Text, string>();
		foreach (GameObject go in Simulation.AllObjects())
		{
			bool aktivni = go.activeInHierarchy;
			if (JePanel(go))
			{
				bool predtim;
				if (panely.TryGetValue(go, out predtim) ? predtim != aktivni : aktivni)
					Simulation.Log.WriteLine((aktivni ? "panel: " : "panel off: ") + go.name);
				p[go] = aktivni;
			}
			Text text = go.GetComponent<Text>();
			if (text != null && aktivni)
			{
				string predtim;
				if (!texty.TryGetValue(text, out predtim) || predtim != text.text)
					Simulation.Log.WriteLine("text " + go.name + ": " + Jednoradkove(text.text));
				t[text] = text.text;
			}
		}
		panely = p;
		texty = t;
	}

	/// <summary>The active panels, texts, buttons and toggles of the screen.</summary>
	static void Obrazovka()
	{
		Simulation.Log.WriteLine("screen: " + Application.loadedLevelName);
		foreach (GameObject go in Simulation.AllObjects().Where(g => g.activeInHierarchy))
		{
			Text text = go.GetComponent<Text>();
			Selectable tlacitko = go.GetComponent<Selectable>();
			GUIzivoty zivoty = go.GetComponent<GUIzivoty>();
			if (JePanel(go)) Simulation.Log.WriteLine("  panel " + go.name);
			if (zivoty != null) Simulation.Log.WriteLine("  hearts " + go.name + ": " + string.Join(" ", zivoty.zivoty.Where(z => z).Select(z => z.name.Replace("(Clone)", ""))));
			if (text != null) Simulation.Log.WriteLine("  text " + go.name + ": " + Jednoradkove(text.text));
			if (tlacitko is Toggle) Simulation.Log.WriteLine("  toggle " + go.name + (((Toggle)tlacitko).isOn ? ": on" : ": off"));
			else if (tlacitko != null) Simulation.Log.WriteLine("  button " + go.name + (tlacitko.interactable ? "" : " (disabled)"));
		}
	}

	/// <summary>An object by name, active ones first.</summary>
	static GameObject Najdi(string jmeno)
	{
		List<GameObject> vse = Simulation.AllObjects().Where(g => g.name == jmeno).ToList();
		GameObject go = vse.FirstOrDefault(g => g.activeInHierarchy) ?? vse.FirstOrDefault();
		if (go == null) throw new ArgumentException("no object " + jmeno);
		return go;
	}

	/// <summary>Calls a public method of the active component of that type, as a button's onClick
	/// would. An exception it throws is counted like any script exception.</summary>
	static void Klik(string cil, string argument)
	{
		int tecka = cil.LastIndexOf('.');
		string jmenoTypu = cil.Substring(0, tecka), jmenoMetody = cil.Substring(tecka + 1);
		Type typ = new[] { typeof(Engine).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes())
			.FirstOrDefault(x => x.Name == jmenoTypu || x.FullName == jmenoTypu);
		int pocet = argument == null ? 0 : 1;
		MethodInfo metoda = typ == null ? null : typ.GetMethods().FirstOrDefault(m => m.Name == jmenoMetody && m.GetParameters().Length == pocet);
		if (metoda == null) throw new ArgumentException("no public method " + cil + " with " + pocet + " argument(s)");
		Component komponenta = null;
		if (!metoda.IsStatic)
		{
			komponenta = Simulation.AllObjects().Where(g => g.activeInHierarchy).Select(g => g.GetComponent(typ)).FirstOrDefault(c => c != null);
			if (komponenta == null) throw new ArgumentException("no active " + jmenoTypu);
		}
		object[] argumenty = new object[pocet];
		if (pocet == 1)
		{
			Type pt = metoda.GetParameters()[0].ParameterType;
			argumenty[0] = pt == typeof(GameObject) ? Najdi(argument) : pt.IsEnum ? Enum.Parse(pt, argument) : Convert.ChangeType(argument, pt, Inv);
		}
		try
		{
			metoda.Invoke(komponenta, argumenty);
		}
		catch (TargetInvocationException e)
		{
			Simulation.ExceptionCount++;
			Console.Error.WriteLine("Exception in " + cil + ": " + e.InnerException);
		}
	}
}
