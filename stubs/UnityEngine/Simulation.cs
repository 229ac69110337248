// Stand-in of the Unity 5 engine (no Unity here): the frame loop, the build list and scene loads,
// messages sent by name, coroutines, Invoke, Destroy and Instantiate. The members marked public
// here are the stand-in's own, for the host and the tests; the game never calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Simulation
	{
		/// <summary>What a player notices: scene loads, sounds, URLs, log lines.</summary>
		public static TextWriter Log = Console.Out;
		/// <summary>Application.dataPath; PlayerPrefs are kept in DataPath/PlayerPrefs.txt.</summary>
		public static string DataPath = "data";
		public static RuntimePlatform Platform = RuntimePlatform.LinuxPlayer;
		public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static string[] Layers = ZakladniVrstvy();
		public static float FrameTime = 1f / 60f;
		public static int ScreenWidth = 1080, ScreenHeight = 1920;
		public static int ExceptionCount;
		public static bool QuitRequested;

		internal static List<GameObject> objekty = new List<GameObject>();
		internal static List<Korutina> korutiny = new List<Korutina>();
		internal static List<Volani> volani = new List<Volani>();
		static List<KeyValuePair<Object, double>> kZniceni = new List<KeyValuePair<Object, double>>();
		internal static List<KeyValuePair<string, Action>> sceny = new List<KeyValuePair<string, Action>>();
		static List<KeyValuePair<int, bool>> fronta = new List<KeyValuePair<int, bool>>();
		static bool stavim, klonuji;
		internal static int nactenaScena = -1;
		static double akumulator;
		static Dictionary<string, MethodInfo> metody = new Dictionary<string, MethodInfo>();

		internal class Korutina
		{
			internal MonoBehaviour vlastnik;
			internal IEnumerator rutina;
			internal string jmeno;
			internal object cekam;
			internal double konec;
			internal int snimek;
			internal bool hotovo;
		}

		internal class Volani
		{
			internal MonoBehaviour vlastnik;
			internal string jmeno;
			internal double kdy;
			internal float opakovani;
		}

		static string[] ZakladniVrstvy()
		{
			string[] vrstvy = new string[32];
			vrstvy[0] = "Default"; vrstvy[1] = "TransparentFX"; vrstvy[2] = "Ignore Raycast"; vrstvy[4] = "Water"; vrstvy[5] = "UI";
			return vrstvy;
		}

		/// <summary>Destroys every object and clears the build list, time, input and pending work;
		/// PlayerPrefs are read again from DataPath.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objekty) { go.zniceno = true; foreach (Component c in go.komponenty) c.zniceno = true; }
			objekty.Clear(); korutiny.Clear(); volani.Clear(); kZniceni.Clear(); sceny.Clear(); fronta.Clear();
			stavim = klonuji = false;
			nactenaScena = -1;
			akumulator = 0;
			ExceptionCount = 0;
			QuitRequested = false;
			Layers = ZakladniVrstvy();
			Time.Vynuluj();
			Input.Vynuluj();
			PlayerPrefs.Nacti();
		}

		/// <summary>Adds a scene to the build list; its index is the order of registration.</summary>
		public static void AddScene(string name, Action builder) { sceny.Add(new KeyValuePair<string, Action>(name, builder)); }

		public static List<GameObject> AllObjects() { return objekty.ToList(); }

		/// <summary>Marks the object and its children as an asset: no messages, no Find, kept across loads.</summary>
		public static GameObject AsPrefab(GameObject go)
		{
			foreach (GameObject g in Podstrom(go)) { g.prefab = true; objekty.Remove(g); }
			return go;
		}

		public static void SendToAll(string message, object argument)
		{
			foreach (MonoBehaviour mb in Skripty()) if (mb.probuzen) Zavolej(mb, message, argument);
		}

		/// <summary>One frame: starts, fixed steps with physics, Update, coroutines, Invoke, then the
		/// end of the frame (destroys, scene loads).</summary>
		public static void Frame()
		{
			ZpracujNacitani();
			Time.snimek++;
			float dt = FrameTime * Time.timeScale;
			Time.deltaTime = dt;
			Time.cas += dt;
			Input.ZacatekSnimku();
			SpustStarty();
			akumulator += dt;
			// Unlike Unity, which limits the fixed steps in one frame by Time.maximumDeltaTime,
			// this loop runs as many steps as the accumulated time allows, with no cap.
			while (akumulator >= Time.fixedDeltaTime - 1e-6)
			{
				akumulator -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Skripty()) if (mb.spusten && mb.enabled && !mb.zniceno) Zavolej(mb, "FixedUpdate");
				Fyzika.Krok(Time.fixedDeltaTime);
				SpustStarty();
			}
			Time.deltaTime = dt;
			foreach (MonoBehaviour mb in Skripty()) if (mb.spusten && mb.enabled && !mb.zniceno && mb.gameObject.activeInHierarchy) Zavolej(mb, "Update");
			PosunKorutiny();
			ProvedVolani();
			foreach (KeyValuePair<Object, double> z in kZniceni.ToList())
				if (z.Value <= Time.cas + 1e-6) { kZniceni.Remove(z); ZnicTed(z.Key); }
			ZpracujNacitani();
			Input.KonecSnimku();
		}

		static List<MonoBehaviour> Skripty()
		{
			List<MonoBehaviour> seznam = new List<MonoBehaviour>();
			foreach (GameObject go in objekty)
				if (go.activeInHierarchy && !go.zniceno)
					foreach (Component c in go.komponenty) if (c is MonoBehaviour) seznam.Add((MonoBehaviour)c);
			return seznam;
		}

		static void SpustStarty()
		{
			foreach (MonoBehaviour mb in Skripty())
				if (mb.probuzen && !mb.spusten && mb.enabled && !mb.zniceno && mb.gameObject.activeInHierarchy)
				{
					mb.spusten = true;
					IEnumerator rutina = Zavolej(mb, "Start") as IEnumerator;
					if (rutina != null) SpustKorutinu(mb, rutina, null);
				}
		}

		/// <summary>Calls a message by name whatever its access; an exception is written to stderr and
		/// counted, and the frame goes on.</summary>
		internal static object Zavolej(MonoBehaviour mb, string jmeno, params object[] argumenty)
		{
			Type typ = mb.GetType();
			string klic = typ.FullName + "." + jmeno + "/" + argumenty.Length;
			MethodInfo metoda;
			if (!metody.TryGetValue(klic, out metoda))
			{
				for (Type t = typ; t != null && metoda == null; t = t.BaseType)
					metoda = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == jmeno && m.GetParameters().Length == argumenty.Length);
				metody[klic] = metoda;
			}
			if (metoda == null) return null;
			try
			{
				return metoda.Invoke(mb, argumenty);
			}
			catch (TargetInvocationException e)
			{
				Chyba(e.InnerException, typ.Name + "." + jmeno);
				return null;
			}
		}

		internal static void Chyba(Exception e, string kde)
		{
			ExceptionCount++;
			Console.Error.WriteLine("Exception in " + kde + ": " + e.GetType().Name + ": " + e.Message);
			Console.Error.WriteLine(string.Join("\n", (e.StackTrace ?? "").Split('\n').Take(4)));
		}

		internal static void NovaKomponenta(Component c)
		{
			if (c.gameObject.prefab || stavim || klonuji) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && c.gameObject.activeInHierarchy) Probud(mb);
		}

		static void Probud(MonoBehaviour mb)
		{
			if (mb.probuzen || mb.zniceno) return;
			mb.probuzen = true;
			Zavolej(mb, "Awake");
			if (mb.enabled && !mb.zniceno && mb.gameObject.activeInHierarchy) Zavolej(mb, "OnEnable");
		}

		static void ProbudVse(IEnumerable<GameObject> nove)
		{
			foreach (GameObject go in nove.ToList())
				foreach (Component c in go.komponenty.ToList())
					if (c is MonoBehaviour && go.activeInHierarchy && !go.zniceno && !go.prefab) Probud((MonoBehaviour)c);
		}

		internal static IEnumerable<GameObject> Podstrom(GameObject go)
		{
			yield return go;
			foreach (Transform t in go.transform.deti.ToList())
				foreach (GameObject g in Podstrom(t.gameObject)) yield return g;
		}

		internal static void ZmenaAktivity(GameObject go, bool aktivni)
		{
			if (go.prefab || stavim || klonuji) return;
			foreach (GameObject g in Podstrom(go).ToList())
			{
				if (g.activeInHierarchy != aktivni) continue;
				foreach (Component c in g.komponenty.ToList())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb == null) continue;
					if (aktivni && !mb.probuzen) Probud(mb);
					else if (mb.probuzen && mb.enabled) Zavolej(mb, aktivni ? "OnEnable" : "OnDisable");
					// Coroutines end when their object is deactivated.
					if (!aktivni) mb.StopAllCoroutines();
				}
			}
		}

		// ---- scenes ----

		internal static void PridejDoFronty(int index, bool aditivni)
		{
			if (index < 0 || index >= sceny.Count)
			{
				Debug.LogError("Level " + index + " couldn't be loaded: it is not in the build list.");
				return;
			}
			fronta.Add(new KeyValuePair<int, bool>(index, aditivni));
		}

		static void ZpracujNacitani()
		{
			while (fronta.Count > 0)
			{
				int index = fronta[0].Key;
				bool aditivni = fronta[0].Value;
				fronta.RemoveAt(0);
				if (!aditivni)
				{
					foreach (GameObject go in objekty.ToList())
						if (go.transform.parent == null && !go.trvaly) ZnicTed(go);
					nactenaScena = index;
				}
				Log.WriteLine("scene: " + sceny[index].Key);
				int od = objekty.Count;
				stavim = true;
				try { sceny[index].Value(); }
				catch (Exception e) { Chyba(e, "scene " + sceny[index].Key); }
				finally { stavim = false; }
				ProbudVse(objekty.Skip(od));
			}
		}

		// ---- destroy ----

		internal static void ZnicPozdeji(Object o, float t) { kZniceni.Add(new KeyValuePair<Object, double>(o, Time.cas + t)); }

		internal static bool CekaNaZniceni(GameObject go)
		{
			return kZniceni.Any(z => ReferenceEquals(z.Key, go) && z.Value <= Time.cas + 1e-6);
		}

		static void ZnicTed(Object o)
		{
			if (o.zniceno) return;
			GameObject go = o as GameObject;
			Component komponenta = o as Component;
			if (go != null)
			{
				foreach (Transform t in go.transform.deti.ToList()) ZnicTed(t.gameObject);
				foreach (Component c in go.komponenty.ToList()) ZnicKomponentu(c);
				go.zniceno = true;
				objekty.Remove(go);
				if (go.transform.rodic != null) go.transform.rodic.deti.Remove(go.transform);
			}
			else if (komponenta is Transform) ZnicTed(komponenta.gameObject);
			else if (komponenta != null)
			{
				ZnicKomponentu(komponenta);
				komponenta.gameObject.komponenty.Remove(komponenta);
			}
			else o.zniceno = true;
		}

		static void ZnicKomponentu(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				if (mb.probuzen) Zavolej(mb, "OnDestroy");
				mb.StopAllCoroutines();
				mb.CancelInvoke();
			}
			c.zniceno = true;
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine SpustKorutinu(MonoBehaviour mb, IEnumerator rutina, string jmeno)
		{
			if (!mb.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Korutina k = new Korutina { vlastnik = mb, rutina = rutina, jmeno = jmeno };
			korutiny.Add(k);
			Krok(k);
			return new Coroutine { korutina = k };
		}

		static void Krok(Korutina k)
		{
			try
			{
				if (k.hotovo || !k.rutina.MoveNext()) { k.hotovo = true; return; }
				k.cekam = k.rutina.Current;
				k.snimek = Time.snimek;
				WaitForSeconds w = k.cekam as WaitForSeconds;
				if (w != null) k.konec = Time.cas + w.sekundy;
			}
			catch (Exception e)
			{
				Chyba(e, k.vlastnik.GetType().Name + " coroutine");
				k.hotovo = true;
			}
		}

		static void PosunKorutiny()
		{
			foreach (Korutina k in korutiny.ToList())
			{
				if (k.hotovo || !k.vlastnik || !k.vlastnik.gameObject.activeInHierarchy) { k.hotovo = true; continue; }
				// Any other yielded value, including WaitForEndOfFrame and WaitForFixedUpdate,
				// resumes the coroutine one frame later, after Update. Unity resumes those at the
				// end of the frame or after the next fixed step.
				bool dal;
				if (k.cekam is WaitForSeconds) dal = Time.cas >= k.konec - 1e-6;
				else if (k.cekam is WWW) dal = ((WWW)k.cekam).Pockej();
				else if (k.cekam is Coroutine) dal = ((Coroutine)k.cekam).korutina == null || ((Coroutine)k.cekam).korutina.hotovo;
				else dal = Time.snimek > k.snimek;
				if (dal) Krok(k);
			}
			korutiny.RemoveAll(k => k.hotovo);
		}

		static void ProvedVolani()
		{
			foreach (Volani v in volani.ToList())
			{
				if (!volani.Contains(v)) continue;
				if (!v.vlastnik) { volani.Remove(v); continue; }
				if (Time.cas < v.kdy - 1e-6) continue;
				if (v.opakovani < 0) volani.Remove(v);
				else v.kdy += Math.Max(v.opakovani, Time.fixedDeltaTime);
				Zavolej(v.vlastnik, v.jmeno);
			}
		}

		// ---- Instantiate ----

		internal static Object Klonuj(Object original, Vector3? pozice, Quaternion rotace)
		{
			GameObject zdroj = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>();
			GameObject klon;
			klonuji = true;
			try
			{
				klon = KlonujObjekt(zdroj, null, mapa);
				foreach (KeyValuePair<Object, Object> par in mapa.ToList())
					if (par.Key is Component && !(par.Key is Transform)) KopirujPole(par.Key, par.Value, mapa);
			}
			finally { klonuji = false; }
			klon.name = zdroj.name + "(Clone)";
			if (pozice.HasValue)
			{
				klon.transform.position = pozice.Value;
				klon.transform.rotation = rotace;
			}
			if (!stavim) ProbudVse(Podstrom(klon));
			return original is GameObject ? klon : mapa[original];
		}

		static GameObject KlonujObjekt(GameObject zdroj, Transform rodic, Dictionary<Object, Object> mapa)
		{
			GameObject go = new GameObject(zdroj.name, zdroj.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			go.tag = zdroj.tag;
			go.layer = zdroj.layer;
			go.aktivni = zdroj.aktivni;
			mapa[zdroj] = go;
			mapa[zdroj.transform] = go.transform;
			go.transform.lokalniPozice = zdroj.transform.lokalniPozice;
			go.transform.lokalniUhel = zdroj.transform.lokalniUhel;
			go.transform.lokalniMeritko = zdroj.transform.lokalniMeritko;
			if (rodic != null) { go.transform.rodic = rodic; rodic.deti.Add(go.transform); }
			foreach (Component c in zdroj.komponenty)
			{
				if (c is Transform || c.zniceno) continue;
				Component novy = (Component)Activator.CreateInstance(c.GetType());
				novy.gameObject = go;
				go.komponenty.Add(novy);
				mapa[c] = novy;
			}
			foreach (Transform t in zdroj.transform.deti) KlonujObjekt(t.gameObject, go.transform, mapa);
			return go;
		}

		/// <summary>Scripts get their public fields; engine components all their
		/// state. Lists and arrays are copied, references inside the copy point at the copies.</summary>
		static void KopirujPole(Object zdroj, Object cil, Dictionary<Object, Object> mapa)
		{
			for (Type t = zdroj.GetType(); t != typeof(Component); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour)) continue;
				bool skript = typeof(MonoBehaviour).IsAssignableFrom(t) && t.Assembly != typeof(Object).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Unlike Unity's Instantiate, private fields marked SerializeField stay at
					// their initial values on a cloned script. Public fields marked NonSerialized,
					// and public fields of types Unity would not serialize, are copied.
					if (skript && (f.IsInitOnly || !f.IsPublic)) continue;
					f.SetValue(cil, Prevod(f.GetValue(zdroj), mapa));
				}
			}
		}

		static object Prevod(object hodnota, Dictionary<Object, Object> mapa)
		{
			Object o = hodnota as Object;
			if (o != null) { Object novy; return mapa.TryGetValue(o, out novy) ? novy : o; }
			Array pole = hodnota as Array;
			if (pole != null)
			{
				Array kopie = Array.CreateInstance(pole.GetType().GetElementType(), pole.Length);
				for (int i = 0; i < pole.Length; i++) kopie.SetValue(Prevod(pole.GetValue(i), mapa), i);
				return kopie;
			}
			if (hodnota is IList && hodnota.GetType().IsGenericType)
			{
				IList kopie = (IList)Activator.CreateInstance(hodnota.GetType());
				foreach (object x in (IList)hodnota) kopie.Add(Prevod(x, mapa));
				return kopie;
			}
			// Unity does not serialize dictionaries, so its clone keeps the field's initial value;
			// this stub gives the clone its own copy of the source's entries.
			if (hodnota is IDictionary) return Activator.CreateInstance(hodnota.GetType(), hodnota);
			return hodnota;
		}
	}
}
