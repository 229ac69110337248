// Stand-in of the Unity 5 engine (no Unity here): time, input set by the host, PlayerPrefs kept in
// a file, the application, screen, camera, log, WWW over real HTTP, and the devices and services
// that cannot be had: sound (no sound device: plays are written to the log), animation and sprites
// (values kept, nothing drawn), platform sign-in (never signed in), Android calls (written to the log).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class Time
	{
		internal static double cas;
		internal static int snimek;
		public static float time { get { return (float)cas; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; }
		public static float fixedDeltaTime { get; set; }
		static Time() { Vynuluj(); }
		internal static void Vynuluj()
		{
			cas = 0; snimek = 0; deltaTime = 0; timeScale = 1; fixedDeltaTime = 0.02f;
		}
	}

	public enum KeyCode { Escape, Space, Return, R, Keypad0, LeftControl, LeftAlt, LeftArrow }

	/// <summary>Axes, buttons and keys whose state the host sets; Down and Up are true for the one
	/// frame after the change.</summary>
	public static class Input
	{
		static Dictionary<string, float> osy = new Dictionary<string, float>();
		static HashSet<string> drzene = new HashSet<string>(), dolu = new HashSet<string>(), nahoru = new HashSet<string>(),
			cekaDolu = new HashSet<string>(), cekaNahoru = new HashSet<string>();
		static string[] joysticky = new string[0];

		/// <summary>
		/// Always 0 in this stub, since the host sets no touches; Unity reports the current number
		/// of touches.
		/// </summary>
		public static int touchCount { get; }
		/// <summary>
		/// Unity smooths keyboard and joystick axes by their sensitivity and gravity settings; this
		/// returns the host's raw value at once.
		/// </summary>
		public static float GetAxis(string axisName) { return GetAxisRaw(axisName); }
		/// <summary>
		/// An axis or button the host never set reads as 0 or false here, where Unity throws an
		/// ArgumentException for a name missing from the input settings.
		/// </summary>
		public static float GetAxisRaw(string axisName) { float h; return osy.TryGetValue(axisName, out h) ? h : 0f; }
		public static bool GetButtonDown(string buttonName) { return dolu.Contains("b:" + buttonName); }
		public static bool GetButtonUp(string buttonName) { return nahoru.Contains("b:" + buttonName); }
		public static bool GetKey(KeyCode key) { return drzene.Contains("k:" + key); }
		public static bool GetKeyDown(KeyCode key) { return dolu.Contains("k:" + key); }
		public static bool anyKeyDown { get { return dolu.Count > 0; } }
		public static string[] GetJoystickNames() { return joysticky.ToArray(); }

		public static void SetAxis(string name, float value) { osy[name] = value; }
		public static void SetButton(string name, bool down) { Nastav("b:" + name, down); }
		public static void SetKey(KeyCode key, bool down) { Nastav("k:" + key, down); }
		public static void SetJoystickNames(params string[] names) { joysticky = names; }

		static void Nastav(string klic, bool dole)
		{
			if (dole && drzene.Add(klic)) cekaDolu.Add(klic);
			if (!dole && drzene.Remove(klic)) cekaNahoru.Add(klic);
		}
		internal static void ZacatekSnimku()
		{
			dolu = cekaDolu; nahoru = cekaNahoru;
			cekaDolu = new HashSet<string>(); cekaNahoru = new HashSet<string>();
		}
		internal static void KonecSnimku() { dolu.Clear(); nahoru.Clear(); }
		internal static void Vynuluj()
		{
			osy.Clear(); drzene.Clear(); dolu.Clear(); nahoru.Clear(); cekaDolu.Clear(); cekaNahoru.Clear();
			joysticky = new string[0];
		}
	}

	/// <summary>Kept in Simulation.DataPath/PlayerPrefs.txt and written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> hodnoty;

		static string Soubor { get { return Path.Combine(Simulation.DataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, object> Hodnoty { get { if (hodnoty == null) Nacti(); return hodnoty; } }

		internal static void Nacti()
		{
			hodnoty = new Dictionary<string, object>();
			if (!File.Exists(Soubor)) return;
			foreach (string radek in File.ReadAllLines(Soubor))
			{
				string[] casti = radek.Split('\t');
				if (casti.Length != 3) continue;
				string klic = Uri.UnescapeDataString(casti[1]), hodnota = Uri.UnescapeDataString(casti[2]);
				if (casti[0] == "i") hodnoty[klic] = int.Parse(hodnota, CultureInfo.InvariantCulture);
				else if (casti[0] == "f") hodnoty[klic] = float.Parse(hodnota, CultureInfo.InvariantCulture);
				else hodnoty[klic] = hodnota;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Simulation.DataPath);
			File.WriteAllLines(Soubor, Hodnoty.Select(p => (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" +
				Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}

		/// <summary>
		/// Unity writes PlayerPrefs to disk on Save or on quit; this stub rewrites the whole file
		/// on every set.
		/// </summary>
		static void Nastav(string klic, object hodnota) { Hodnoty[klic] = hodnota; Save(); }
		static T Vrat<T>(string klic, T vychozi) { object h; return Hodnoty.TryGetValue(klic, out h) && h is T ? (T)h : vychozi; }

		public static int GetInt(string key, int defaultValue = 0) { return Vrat(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0f) { return Vrat(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Vrat(key, defaultValue); }
		public static void SetInt(string key, int value) { Nastav(key, value); }
		public static void SetFloat(string key, float value) { Nastav(key, value); }
		public static void SetString(string key, string value) { Nastav(key, value); }
		public static void DeleteKey(string key) { Hodnoty.Remove(key); Save(); }
		public static void DeleteAll() { Hodnoty.Clear(); Save(); }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static RuntimePlatform platform { get { return Simulation.Platform; } }
		public static bool isWebPlayer { get { return platform == RuntimePlatform.WindowsWebPlayer || platform == RuntimePlatform.OSXWebPlayer; } }
		public static NetworkReachability internetReachability { get { return Simulation.Reachability; } }
		public static int targetFrameRate { get; set; }
		public static string dataPath { get { return Simulation.DataPath; } }
		public static int loadedLevel { get { return Simulation.nactenaScena; } }
		public static string loadedLevelName { get { return loadedLevel < 0 ? "" : Simulation.sceny[loadedLevel].Key; } }
		public static int levelCount { get { return Simulation.sceny.Count; } }

		public static void LoadLevel(int index) { Simulation.PridejDoFronty(index, false); }
		public static void LoadLevel(string name) { Simulation.PridejDoFronty(Index(name), false); }
		public static void LoadLevelAdditive(string name) { Simulation.PridejDoFronty(Index(name), true); }
		static int Index(string jmeno) { return Simulation.sceny.FindIndex(s => s.Key == jmeno); }

		/// <summary>
		/// Unity closes the player here; this stub only raises a flag the host can read, and the
		/// game keeps running.
		/// </summary>
		public static void Quit() { Simulation.QuitRequested = true; Simulation.Log.WriteLine("quit"); }
		public static void OpenURL(string url) { Simulation.Log.WriteLine("url: " + url); }
		public static void ExternalEval(string script) { Simulation.Log.WriteLine("eval: " + script); }

		/// <summary>There is no renderer: writes a blank 1x1 placeholder PNG.</summary>
		public static void CaptureScreenshot(string filename)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filename)));
			File.WriteAllBytes(filename, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg=="));
			Simulation.Log.WriteLine("screenshot: " + filename);
		}
	}

	public static class Screen
	{
		public static int width { get { return Simulation.ScreenWidth; } }
		public static int height { get { return Simulation.ScreenHeight; } }
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public static Camera main
		{
			// Unity returns the first enabled camera tagged MainCamera; this stub takes the first
			// object with the tag and does not check that its camera is enabled.
			get { GameObject go = GameObject.FindWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Simulation.Log.WriteLine(message); }
		public static void LogWarning(object message) { Simulation.Log.WriteLine("warning: " + message); }
		public static void LogError(object message) { Simulation.Log.WriteLine("error: " + message); }
	}

	/// <summary>A real HTTP GET; HttpClient honours the standard http_proxy setting.</summary>
	public class WWW
	{
		Task uloha;
		string obsah = "", chyba;

		public WWW(string url)
		{
			uloha = Task.Run(async () =>
			{
				try
				{
					using HttpClient klient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
					HttpResponseMessage odpoved = await klient.GetAsync(url);
					obsah = await odpoved.Content.ReadAsStringAsync();
					if (!odpoved.IsSuccessStatusCode) chyba = (int)odpoved.StatusCode + " " + odpoved.ReasonPhrase;
				}
				catch (Exception e) { chyba = e.Message; }
			});
		}

		public bool isDone { get { return uloha.IsCompleted; } }
		public string text { get { return isDone ? obsah : ""; } }
		public string error { get { return isDone ? chyba : null; } }
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

		/// <summary>The frame loop runs faster than real time, so a coroutine waiting for a request
		/// waits for its answer.</summary>
		internal bool Pockej() { uloha.Wait(TimeSpan.FromSeconds(15)); return isDone; }
	}

	/// <summary>No platform sign-in here: every report answers false.</summary>
	public static class Social
	{
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Simulation.Log.WriteLine("achievement " + achievementID + " not reported: not signed in");
			callback(false);
		}
	}

	/// <summary>No Android device: calls are written to the log.</summary>
	public class AndroidJavaObject
	{
		protected string trida;
		public AndroidJavaObject(string className, params object[] args) { trida = className; }
		void Zapis(string metoda, object[] args) { Simulation.Log.WriteLine("android: " + trida + "." + metoda + "(" + string.Join(", ", args) + ")"); }
		public void Call(string methodName, params object[] args) { Zapis(methodName, args); }
		/// <summary>
		/// No Java call is made: the result is always default(T), such as null or 0.
		/// </summary>
		public T Call<T>(string methodName, params object[] args) { Zapis(methodName, args); return default(T); }
		public void CallStatic(string methodName, params object[] args) { Zapis(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { Zapis(methodName, args); return default(T); }
		/// <summary>
		/// Returns default(T) without reading any field and, unlike the calls above, writes nothing
		/// to the log.
		/// </summary>
		public T GetStatic<T>(string fieldName) { return default(T); }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>No sound device: what would be heard is written to the log.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		bool hraje;
		/// <summary>
		/// Unity sets isPlaying back to false when the clip ends; here it stays true until Stop is
		/// called or the source is disabled.
		/// </summary>
		public bool isPlaying { get { return hraje && isActiveAndEnabled; } }
		public void Play()
		{
			if (!isActiveAndEnabled) { Debug.LogWarning("Can not play a disabled audio source"); return; }
			hraje = true;
			if (clip != null) Simulation.Log.WriteLine("music: " + clip.name);
		}
		public void Stop() { hraje = false; }
		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null && isActiveAndEnabled) Simulation.Log.WriteLine("sound: " + clip.name);
		}
	}

	/// <summary>Keeps its parameters and triggers; nothing is animated.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		Dictionary<string, float> hodnoty = new Dictionary<string, float>();
		HashSet<string> spoustece = new HashSet<string>();
		public void SetTrigger(string name) { spoustece.Add(name); }
		public void SetFloat(string name, float value) { hodnoty[name] = value; }
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class ParticleSystem : Component
	{
		public int maxParticles = 1000;
	}
}
