// Stand-in of the Unity 5 engine (no Unity here): plain 2D physics. Colliders are axis-aligned
// boxes; bodies take gravity and velocity each fixed step and stop against solid colliders;
// trigger enter/stay/exit and collision enter are sent to both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class PhysicsMaterial2D : Object
	{
		public float bounciness;
		public PhysicsMaterial2D(string name) { this.name = name; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1f;
		public float mass = 1f;
		public bool isKinematic;
		public bool fixedAngle;
		internal Vector2 sila;
		internal float moment;
		public void AddForce(Vector2 force) { sila += force; }
		public void AddTorque(float torque) { moment += torque; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public PhysicsMaterial2D sharedMaterial;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
		internal virtual Vector2 Polovina() { return Vector2.zero; }
		internal void Obdelnik(out Vector2 min, out Vector2 max)
		{
			Vector3 m = transform.lossyScale;
			Vector2 stred = (Vector2)transform.position + new Vector2(offset.x * m.x, offset.y * m.y);
			Vector2 p = Polovina();
			min = stred - p;
			max = stred + p;
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);
		internal override Vector2 Polovina()
		{
			Vector3 m = transform.lossyScale;
			return new Vector2(Math.Abs(size.x * m.x) / 2, Math.Abs(size.y * m.y) / 2);
		}
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
		internal override Vector2 Polovina()
		{
			Vector3 m = transform.lossyScale;
			// A circle is treated as the square around it, so its corners can touch colliders that
			// a round Unity CircleCollider2D would miss.
			float r = radius * Math.Max(Math.Abs(m.x), Math.Abs(m.y));
			return new Vector2(r, r);
		}
	}

	public class Collision2D
	{
		public Collider2D collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct LayerMask
	{
		public static int NameToLayer(string layerName) { return Array.IndexOf(Simulation.Layers, layerName); }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0, -9.81f);

		public static Collider2D OverlapArea(Vector2 pointA, Vector2 pointB, int layerMask = -1)
		{
			return OverlapAreaAll(pointA, pointB, layerMask).FirstOrDefault();
		}

		public static Collider2D[] OverlapAreaAll(Vector2 pointA, Vector2 pointB, int layerMask = -1)
		{
			Vector2 min = new Vector2(Math.Min(pointA.x, pointB.x), Math.Min(pointA.y, pointB.y));
			Vector2 max = new Vector2(Math.Max(pointA.x, pointB.x), Math.Max(pointA.y, pointB.y));
			return Fyzika.Kolidery().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && Fyzika.Prekryv(c, min, max, 0)).ToArray();
		}
	}

	internal static class Fyzika
	{
		static HashSet<KeyValuePair<Collider2D, Collider2D>> spoustece = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
		static HashSet<KeyValuePair<Collider2D, Collider2D>> dotyky = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

		internal static List<Collider2D> Kolidery()
		{
			List<Collider2D> seznam = new List<Collider2D>();
			foreach (GameObject go in Simulation.objekty)
				if (go.activeInHierarchy && !go.zniceno)
					foreach (Component c in go.komponenty)
						if (c is Collider2D && ((Collider2D)c).enabled && !c.zniceno) seznam.Add((Collider2D)c);
			return seznam;
		}

		internal static bool Prekryv(Collider2D c, Vector2 min, Vector2 max, float rezerva)
		{
			Vector2 a, b;
			c.Obdelnik(out a, out b);
			return a.x < max.x + rezerva && b.x > min.x - rezerva && a.y < max.y + rezerva && b.y > min.y - rezerva;
		}

		static bool Prekryv(Collider2D c, Collider2D d, float rezerva)
		{
			Vector2 a, b;
			d.Obdelnik(out a, out b);
			return Prekryv(c, a, b, rezerva);
		}

		internal static void Krok(float dt)
		{
			List<Collider2D> kolidery = Kolidery();
			foreach (Rigidbody2D rb in Simulation.objekty.Where(g => g.activeInHierarchy && !g.zniceno).Select(g => g.GetComponent<Rigidbody2D>()).Where(r => r != null).ToList())
			{
				if (!rb.isKinematic)
				{
					rb.velocity += Physics2D.gravity * rb.gravityScale * dt + rb.sila * (dt / rb.mass);
					// Torque is divided by mass here, but Unity divides it by the body's
					// rotational inertia, so spin rates differ from Unity's.
					rb.angularVelocity += rb.moment * dt / rb.mass;
				}
				rb.sila = Vector2.zero;
				rb.moment = 0;
				if (!rb.fixedAngle && rb.angularVelocity != 0) rb.transform.Rotate(0, 0, rb.angularVelocity * dt);
				List<Collider2D> moje = kolidery.Where(c => c.gameObject == rb.gameObject && !c.isTrigger).ToList();
				List<Collider2D> pevne = rb.isKinematic ? new List<Collider2D>() : kolidery.Where(c => !c.isTrigger && c.attachedRigidbody != rb).ToList();
				Posun(rb, moje, pevne, 0, dt);
				Posun(rb, moje, pevne, 1, dt);
				foreach (Collider2D m in moje)
					foreach (Collider2D o in pevne)
					{
						KeyValuePair<Collider2D, Collider2D> par = new KeyValuePair<Collider2D, Collider2D>(m, o);
						if (!Prekryv(m, o, 0.002f)) { dotyky.Remove(par); continue; }
						if (!dotyky.Add(par)) continue;
						// Only the enter message is sent for a touching pair here, while Unity
						// also sends OnCollisionStay2D each step and OnCollisionExit2D when the
						// pair separates.
						Posli(m, "OnCollisionEnter2D", new Collision2D { collider = o });
						Posli(o, "OnCollisionEnter2D", new Collision2D { collider = m });
					}
			}
			Spoustece(Kolidery());
		}

		/// <summary>Moves one axis, then pushes the body back out of any solid collider it entered.</summary>
		static void Posun(Rigidbody2D rb, List<Collider2D> moje, List<Collider2D> pevne, int osa, float dt)
		{
			Vector3 pozice = rb.transform.position;
			float rychlost = osa == 0 ? rb.velocity.x : rb.velocity.y;
			if (rychlost == 0) return;
			if (osa == 0) pozice.x += rychlost * dt; else pozice.y += rychlost * dt;
			rb.transform.position = pozice;
			if (rb.isKinematic) return;
			// Only the moving body is pushed back out here, and a dynamic body it runs into is not
			// moved at all, while Unity separates both bodies and passes momentum between them.
			foreach (Collider2D m in moje)
				foreach (Collider2D o in pevne)
				{
					// A hair-thin overlap left by rounding is a touch, not a hit.
					if (!Prekryv(m, o, -1e-4f)) continue;
					Vector2 a, b, c, d;
					m.Obdelnik(out a, out b);
					o.Obdelnik(out c, out d);
					float vysunuti = rychlost > 0 ? (osa == 0 ? c.x - b.x : c.y - b.y) : (osa == 0 ? d.x - a.x : d.y - a.y);
					pozice = rb.transform.position;
					if (osa == 0) pozice.x += vysunuti; else pozice.y += vysunuti;
					rb.transform.position = pozice;
					float odraz = Math.Max(m.sharedMaterial != null ? m.sharedMaterial.bounciness : 0, o.sharedMaterial != null ? o.sharedMaterial.bounciness : 0);
					// No friction is applied, so a body sliding along a surface keeps its speed
					// here, unlike Unity, where PhysicsMaterial2D friction slows it.
					if (osa == 0) rb.velocity.x = -rb.velocity.x * odraz; else rb.velocity.y = -rb.velocity.y * odraz;
				}
		}

		/// <summary>Trigger messages for pairs where one collider is a trigger and one has a body.</summary>
		static void Spoustece(List<Collider2D> kolidery)
		{
			HashSet<KeyValuePair<Collider2D, Collider2D>> nyni = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
			for (int i = 0; i < kolidery.Count; i++)
				for (int j = i + 1; j < kolidery.Count; j++)
				{
					Collider2D a = kolidery[i], b = kolidery[j];
					if (!a.isTrigger && !b.isTrigger) continue;
					if (a.gameObject == b.gameObject || (a.attachedRigidbody == null && b.attachedRigidbody == null)) continue;
					if (Prekryv(a, b, 0)) nyni.Add(new KeyValuePair<Collider2D, Collider2D>(a, b));
				}
			foreach (KeyValuePair<Collider2D, Collider2D> par in nyni)
			{
				string zprava = spoustece.Contains(par) ? "OnTriggerStay2D" : "OnTriggerEnter2D";
				Posli(par.Key, zprava, par.Value);
				Posli(par.Value, zprava, par.Key);
			}
			foreach (KeyValuePair<Collider2D, Collider2D> par in spoustece)
				if (!nyni.Contains(par) && par.Key && par.Value && par.Key.enabled && par.Value.enabled)
				{
					Posli(par.Key, "OnTriggerExit2D", par.Value);
					Posli(par.Value, "OnTriggerExit2D", par.Key);
				}
			spoustece = nyni;
		}

		/// <summary>An object already being destroyed gets no more messages.</summary>
		static void Posli(Collider2D komu, string zprava, object argument)
		{
			if (!komu || !komu.gameObject.activeInHierarchy || Simulation.CekaNaZniceni(komu.gameObject)) return;
			if (argument is Collider2D && Simulation.CekaNaZniceni(((Collider2D)argument).gameObject)) return;
			foreach (Component c in komu.gameObject.komponenty.ToList())
				if (c is MonoBehaviour && ((MonoBehaviour)c).probuzen) Simulation.Zavolej((MonoBehaviour)c, zprava, argument);
		}
	}
}
