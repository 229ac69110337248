// Stand-in of the Unity 5 engine (no Unity here): objects with Unity's null, game objects,
// components, behaviours with coroutines and Invoke, and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public Type typ;
		public RequireComponent(Type typ) { this.typ = typ; }
	}

	public class Object
	{
		internal bool zniceno;
		string jmeno = "";

		public virtual string name { get { return jmeno; } set { jmeno = value; } }

		static bool JeNull(Object o) { return (object)o == null || o.zniceno; }
		/// <summary>Unity's null: a destroyed object equals null.</summary>
		public static bool operator ==(Object a, Object b)
		{
			if (JeNull(a) || JeNull(b)) return JeNull(a) && JeNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !JeNull(o); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : (o == null && zniceno); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>Destroyed at the end of the frame.</summary>
		public static void Destroy(Object o) { Destroy(o, 0f); }
		/// <summary>Destroyed after t seconds of scaled time.</summary>
		public static void Destroy(Object o, float t) { if (o) Simulation.ZnicPozdeji(o, t); }
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			// A child object makes its whole root persist here, while Unity applies
			// DontDestroyOnLoad only to root objects and just logs a warning for a child.
			if (go) go.transform.root.gameObject.trvaly = true;
		}
		public static Object Instantiate(Object original) { return Simulation.Klonuj(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 pozice, Quaternion rotace) { return Simulation.Klonuj(original, pozice, rotace); }
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Simulation.objekty)
				if (go.activeInHierarchy && !go.zniceno)
					foreach (Component c in go.komponenty)
						if (c is T) return c as T;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> komponenty = new List<Component>();
		internal bool aktivni = true, prefab, trvaly;
		string stitek = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] typy)
		{
			this.name = name;
			transform = typy.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
			transform.gameObject = this;
			komponenty.Add(transform);
			Simulation.objekty.Add(this);
			foreach (Type t in typy)
				if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag that is not defined
		/// in the tag manager.
		/// </summary>
		public string tag { get { return stitek; } set { stitek = value; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return aktivni; } }
		public bool activeInHierarchy
		{
			get { return aktivni && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool hodnota)
		{
			if (aktivni == hodnota) return;
			bool predtim = activeInHierarchy;
			aktivni = hodnota;
			if (predtim != activeInHierarchy) Simulation.ZmenaAktivity(this, activeInHierarchy);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in komponenty) if (c is T && !c.zniceno) return (T)(object)c;
			return default(T);
		}
		public Component GetComponent(Type t)
		{
			foreach (Component c in komponenty) if (t.IsInstanceOfType(c) && !c.zniceno) return c;
			return null;
		}
		public T[] GetComponents<T>() { return komponenty.Where(c => c is T && !c.zniceno).Cast<T>().ToArray(); }
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type t)
		{
			foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.typ) == null) AddComponent(r.typ);
			Component c = (Component)Activator.CreateInstance(t);
			c.gameObject = this;
			komponenty.Add(c);
			Simulation.NovaKomponenta(c);
			return c;
		}

		/// <summary>Active scene objects only, as in Unity.</summary>
		public static GameObject Find(string name)
		{
			// A name that contains a slash is matched whole here, while Unity reads it as a path
			// through the hierarchy.
			return Simulation.objekty.FirstOrDefault(g => g.name == name && g.activeInHierarchy && !g.zniceno);
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag(string tag)
		{
			return Simulation.objekty.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy && !g.zniceno);
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
	}

	public class Behaviour : Component
	{
		bool zapnuto = true;
		public bool enabled
		{
			get { return zapnuto; }
			set
			{
				if (zapnuto == value) return;
				zapnuto = value;
				MonoBehaviour mb = this as MonoBehaviour;
				if (mb != null && mb.probuzen && gameObject.activeInHierarchy)
					Simulation.Zavolej(mb, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled { get { return zapnuto && gameObject.activeInHierarchy; } }
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction { internal Simulation.Korutina korutina; }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float sekundy;
		public WaitForSeconds(float seconds) { sekundy = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool probuzen, spusten;

		public Coroutine StartCoroutine(IEnumerator rutina) { return Simulation.SpustKorutinu(this, rutina, null); }
		public Coroutine StartCoroutine(string jmenoMetody)
		{
			IEnumerator rutina = (IEnumerator)Simulation.Zavolej(this, jmenoMetody);
			return rutina == null ? null : Simulation.SpustKorutinu(this, rutina, jmenoMetody);
		}
		public void StopCoroutine(string jmenoMetody)
		{
			foreach (Simulation.Korutina k in Simulation.korutiny)
				if (k.vlastnik == this && k.jmeno == jmenoMetody) k.hotovo = true;
		}
		public void StopAllCoroutines()
		{
			foreach (Simulation.Korutina k in Simulation.korutiny) if (k.vlastnik == this) k.hotovo = true;
		}
		public void InvokeRepeating(string jmenoMetody, float cas, float opakovani)
		{
			Simulation.volani.Add(new Simulation.Volani { vlastnik = this, jmeno = jmenoMetody, kdy = Time.time + cas, opakovani = opakovani });
		}
		public void CancelInvoke() { Simulation.volani.RemoveAll(v => v.vlastnik == this); }
		public void CancelInvoke(string jmenoMetody) { Simulation.volani.RemoveAll(v => v.vlastnik == this && v.jmeno == jmenoMetody); }
	}

	/// <summary>Position, z rotation and scale, local to the parent.</summary>
	public class Transform : Component, IEnumerable
	{
		internal Transform rodic;
		internal List<Transform> deti = new List<Transform>();
		internal Vector3 lokalniPozice;
		internal float lokalniUhel;
		internal Vector3 lokalniMeritko = Vector3.one;

		public Transform parent { get { return rodic; } set { SetParent(value); } }
		public Transform root { get { return rodic == null ? this : rodic.root; } }
		public IEnumerator GetEnumerator() { return deti.ToList().GetEnumerator(); }

		public void SetParent(Transform novy) { SetParent(novy, true); }
		public void SetParent(Transform novy, bool worldPositionStays)
		{
			Vector3 pozice = position, meritko = lossyScale;
			float uhel = rotation.eulerAngles.z;
			bool aktivniPredtim = gameObject.activeInHierarchy;
			if (rodic != null) rodic.deti.Remove(this);
			rodic = novy;
			if (novy != null) novy.deti.Add(this);
			if (worldPositionStays)
			{
				Vector3 m = novy == null ? Vector3.one : novy.lossyScale;
				lokalniMeritko = new Vector3(Podil(meritko.x, m.x), Podil(meritko.y, m.y), Podil(meritko.z, m.z));
				rotation = Quaternion.Euler(0, 0, uhel);
				position = pozice;
			}
			if (aktivniPredtim != gameObject.activeInHierarchy) Simulation.ZmenaAktivity(gameObject, !aktivniPredtim);
		}
		static float Podil(float a, float b) { return b == 0 ? a : a / b; }

		/// <summary>Direct children by name, as Unity 5's FindChild.</summary>
		public Transform FindChild(string jmeno) { return deti.FirstOrDefault(t => t.name == jmeno); }

		public Vector3 localPosition { get { return lokalniPozice; } set { lokalniPozice = value; } }
		public Vector3 position
		{
			get { return rodic == null ? lokalniPozice : rodic.TransformPoint(lokalniPozice); }
			set { lokalniPozice = rodic == null ? value : rodic.InverseTransformPoint(value); }
		}
		public Vector3 TransformPoint(Vector3 bod) { return position + rotation * Vector3.Scale(lossyScale, bod); }
		public Vector3 InverseTransformPoint(Vector3 bod)
		{
			Vector3 v = Quaternion.Euler(0, 0, -rotation.eulerAngles.z) * (bod - position);
			Vector3 m = lossyScale;
			return new Vector3(Podil(v.x, m.x), Podil(v.y, m.y), Podil(v.z, m.z));
		}
		public Vector3 localScale { get { return lokalniMeritko; } set { lokalniMeritko = value; } }
		public Vector3 lossyScale { get { return rodic == null ? lokalniMeritko : Vector3.Scale(rodic.lossyScale, lokalniMeritko); } }
		public Quaternion rotation
		{
			get { return Quaternion.Euler(0, 0, lokalniUhel + (rodic == null ? 0 : rodic.rotation.eulerAngles.z)); }
			set { lokalniUhel = value.eulerAngles.z - (rodic == null ? 0 : rodic.rotation.eulerAngles.z); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 posun) { position += rotation * posun; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 uhly) { lokalniUhel += uhly.z; }
		public void Rotate(float x, float y, float z) { lokalniUhel += z; }
	}

	/// <summary>
	/// Adds nothing to Transform here, while Unity's RectTransform also carries anchors, pivot and
	/// size for UI layout.
	/// </summary>
	public class RectTransform : Transform { }
}
