// Stand-in for Unity's UnityEngine.Physics2D, and the stand-in's once-a-frame physics step (README.md, the stand-ins):
// integrate bodies, stop Dynamic bodies on solid colliders tagged Block, keep solid bodies apart, send trigger/collision
// messages (but not between layers set to ignore each other), OnBecameInvisible.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Physics2D
	{
		const float Gravity = -9.81f;
		const float Touch = 0.01f;   // boxes this close count as touching (a body resting on a Block)
		internal const float StepTime = 1f / 60f;   // one physics step, unscaled (AddForce)

		// One live collider of this step, with its world box and body.
		class Col
		{
			public Collider2D c;
			public Rigidbody2D body;
			public Vector2 min, max;
			public int idx;
		}

		// A touching pair: kind, and who to tell.
		class Contact
		{
			public Col a, b;
			public bool trigger;
			public int offA, offB;
			public GameObject goA, goB, bodyGoA, bodyGoB;
			public Transform tA, tB;
			public bool seen;
		}

		sealed class PairKey : IEquatable<PairKey>
		{
			public readonly object a, b;
			public PairKey(object a, object b) { this.a = a; this.b = b; }
			public bool Equals(PairKey o)
			{
				return (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a));
			}
			public override bool Equals(object o) { return o is PairKey k && Equals(k); }
			public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
		}

		sealed class RefEq<T> : IEqualityComparer<T> where T : class
		{
			public bool Equals(T x, T y) { return ReferenceEquals(x, y); }
			public int GetHashCode(T o) { return RuntimeHelpers.GetHashCode(o); }
		}

		static readonly List<Col> cols = new List<Col>();
		static readonly List<Rigidbody2D> bodies = new List<Rigidbody2D>();
		static readonly List<Renderer> renderers = new List<Renderer>();
		static readonly List<Camera> cameras = new List<Camera>();
		static List<Contact> contacts = new List<Contact>();
		static Dictionary<PairKey, Contact> contactMap = new Dictionary<PairKey, Contact>();
		static HashSet<Renderer> visible = new HashSet<Renderer>(new RefEq<Renderer>());
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		static bool hooked;

		// Sets Engine.PhysicsStep (run from the static constructors of Rigidbody2D, Collider2D and Renderer).
		internal static void Hook()
		{
			if (hooked) return;
			hooked = true;
			Engine.PhysicsStep = Step;
		}

		// The whole physics step of one frame. Nothing happens while Time.deltaTime is 0 (as Unity runs no physics step).
		public static void Step()
		{
			float dt = Time.deltaTime;
			if (dt <= 0f) return;
			Collect();
			Integrate(dt);
			Contacts();
			Visibility();
		}

		static void Collect()
		{
			cols.Clear();
			bodies.Clear();
			renderers.Clear();
			cameras.Clear();
			foreach (GameObject root in Engine.Roots) Walk(root.transform);
		}

		static void Walk(Transform t)
		{
			GameObject go = t.gameObject;
			if (!go.activeSelf) return;
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is Collider2D col)
				{
					if (col.enabled) cols.Add(new Col { c = col, body = col.attachedRigidbody, idx = cols.Count });
				}
				else if (c is Rigidbody2D rb) bodies.Add(rb);
				else if (c is Renderer r) renderers.Add(r);
				else if (c is Camera cam) { if (cam.enabled) cameras.Add(cam); }
			}
			for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i));
		}

		static void Integrate(float dt)
		{
			List<KeyValuePair<Rigidbody2D, Vector2>> moved = new List<KeyValuePair<Rigidbody2D, Vector2>>();
			foreach (Rigidbody2D rb in bodies)
			{
				if (rb.bodyType == RigidbodyType2D.Static) continue;
				Vector2 v = rb.velocity;
				if (rb.bodyType == RigidbodyType2D.Dynamic)
				{
					v.y += Gravity * rb.gravityScale * dt;
					if ((rb.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0f;
					if ((rb.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0f;
					rb.velocity = v;
				}
				Vector2 d = new Vector2(v.x * dt, v.y * dt);
				if (d.x != 0f || d.y != 0f)
				{
					Transform t = rb.transform;
					Vector3 p = t.position;
					t.position = new Vector3(p.x + d.x, p.y + d.y, p.z);
				}
				if (rb.bodyType == RigidbodyType2D.Dynamic) moved.Add(new KeyValuePair<Rigidbody2D, Vector2>(rb, d));
			}
			foreach (Col x in cols) x.c.GetBox(out x.min, out x.max);
			if (moved.Count == 0) return;
			Dictionary<Rigidbody2D, List<Col>> own = new Dictionary<Rigidbody2D, List<Col>>(new RefEq<Rigidbody2D>());
			foreach (Col x in cols)
			{
				if (x.body == null) continue;
				List<Col> l;
				if (!own.TryGetValue(x.body, out l)) own[x.body] = l = new List<Col>();
				l.Add(x);
			}
			Separate(own);
			List<Col> blocks = new List<Col>();
			foreach (Col x in cols) if (!x.c.isTrigger && x.c.gameObject.CompareTag("Block")) blocks.Add(x);
			if (blocks.Count == 0) return;
			foreach (KeyValuePair<Rigidbody2D, Vector2> m in moved)
			{
				List<Col> l;
				if (own.TryGetValue(m.Key, out l)) Block(m.Key, m.Value, l, blocks);
			}
		}

		// Pushes a Dynamic body out of solid Block colliders and stops it on that axis.
		// The axis is the one it came in by (from where it was before this step's move), else the smaller overlap.
		static void Block(Rigidbody2D rb, Vector2 d, List<Col> ownCols, List<Col> blocks)
		{
			foreach (Col own in ownCols)
			{
				if (own.c.isTrigger) continue;
				foreach (Col blk in blocks)
				{
					if (ReferenceEquals(blk.body, rb) || Ignored(own, blk)) continue;
					Vector2 min = own.min, max = own.max, bmin = blk.min, bmax = blk.max;
					float ox = Math.Min(max.x, bmax.x) - Math.Max(min.x, bmin.x);
					float oy = Math.Min(max.y, bmax.y) - Math.Max(min.y, bmin.y);
					if (ox <= 0f || oy <= 0f) continue;
					bool above = min.y - d.y >= bmax.y - Touch, below = max.y - d.y <= bmin.y + Touch;
					bool left = max.x - d.x <= bmin.x + Touch, right = min.x - d.x >= bmax.x - Touch;
					bool useY = (above || below) ? true : (left || right) ? false : oy <= ox;
					Vector2 v = rb.velocity;
					Vector2 shift = new Vector2(0f, 0f);
					if (useY)
					{
						bool up = (above || below) ? above : (min.y + max.y) >= (bmin.y + bmax.y);
						if (up) { shift.y = bmax.y - min.y; if (v.y < 0f) v.y = 0f; }
						else { shift.y = bmin.y - max.y; if (v.y > 0f) v.y = 0f; }
					}
					else
					{
						bool toRight = (left || right) ? right : (min.x + max.x) >= (bmin.x + bmax.x);
						if (toRight) { shift.x = bmax.x - min.x; if (v.x < 0f) v.x = 0f; }
						else { shift.x = bmin.x - max.x; if (v.x > 0f) v.x = 0f; }
					}
					Transform t = rb.transform;
					Vector3 p = t.position;
					t.position = new Vector3(p.x + shift.x, p.y + shift.y, p.z);
					rb.velocity = v;
					foreach (Col o in ownCols) { o.min = o.min + shift; o.max = o.max + shift; }
				}
			}
		}

		// Solid colliders of two bodies (not Block, at least one Dynamic) are kept apart too, as actors push each other:
		// along the smaller overlap; two Dynamic bodies share the push, a Dynamic one against a Kinematic one takes it all;
		// the velocities toward each other stop.
		static void Separate(Dictionary<Rigidbody2D, List<Col>> own)
		{
			List<Col> solids = new List<Col>();
			foreach (List<Col> l in own.Values)
				foreach (Col x in l)
					if (!x.c.isTrigger && !x.c.gameObject.CompareTag("Block") && x.body.bodyType != RigidbodyType2D.Static) solids.Add(x);
			for (int i = 0; i < solids.Count; i++)
			{
				for (int j = i + 1; j < solids.Count; j++)
				{
					Col a = solids[i], b = solids[j];
					if (ReferenceEquals(a.body, b.body) || Ignored(a, b)) continue;
					bool aDyn = a.body.bodyType == RigidbodyType2D.Dynamic, bDyn = b.body.bodyType == RigidbodyType2D.Dynamic;
					if (!aDyn && !bDyn) continue;
					float ox = Math.Min(a.max.x, b.max.x) - Math.Max(a.min.x, b.min.x);
					float oy = Math.Min(a.max.y, b.max.y) - Math.Max(a.min.y, b.min.y);
					if (ox <= 0f || oy <= 0f) continue;
					float shareA = aDyn && bDyn ? 0.5f : aDyn ? 1f : 0f;
					Vector2 dir = ox <= oy
						? new Vector2((a.min.x + a.max.x) < (b.min.x + b.max.x) ? -1f : 1f, 0f)
						: new Vector2(0f, (a.min.y + a.max.y) < (b.min.y + b.max.y) ? -1f : 1f);
					float depth = ox <= oy ? ox : oy;
					Push(a.body, own[a.body], dir * (depth * shareA));
					Push(b.body, own[b.body], dir * (-depth * (1f - shareA)));
				}
			}
		}

		// Moves a body (and its colliders' boxes) by shift and stops its velocity against the push.
		static void Push(Rigidbody2D rb, List<Col> ownCols, Vector2 shift)
		{
			if (shift.x == 0f && shift.y == 0f) return;
			Transform t = rb.transform;
			Vector3 p = t.position;
			t.position = new Vector3(p.x + shift.x, p.y + shift.y, p.z);
			foreach (Col o in ownCols) { o.min = o.min + shift; o.max = o.max + shift; }
			Vector2 v = rb.velocity;
			if (shift.x > 0f && v.x < 0f || shift.x < 0f && v.x > 0f) v.x = 0f;
			if (shift.y > 0f && v.y < 0f || shift.y < 0f && v.y > 0f) v.y = 0f;
			rb.velocity = v;
		}

		// The layer collision matrix (Unity's Physics 2D settings; the host sets a scene's): ignored pairs make no contacts.
		static readonly bool[,] ignored = new bool[32, 32];

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignore;
			ignored[layer2, layer1] = ignore;
		}

		static bool Ignored(Col a, Col b) { return ignored[a.c.gameObject.layer & 31, b.c.gameObject.layer & 31]; }

		static bool Overlap(Vector2 amin, Vector2 amax, Vector2 bmin, Vector2 bmax)
		{
			return amin.x <= bmax.x + Touch && bmin.x <= amax.x + Touch && amin.y <= bmax.y + Touch && bmin.y <= amax.y + Touch;
		}

		// Pairs of this step's boxes (set in Integrate) with at least one body; Enter/Stay/Exit by comparing with the last step.
		static void Contacts()
		{
			List<Contact> now = new List<Contact>();
			Dictionary<PairKey, Contact> nowMap = new Dictionary<PairKey, Contact>();
			List<KeyValuePair<Contact, string>> send = new List<KeyValuePair<Contact, string>>();
			foreach (Contact k in contacts) k.seen = false;
			// sweep along x: boxes sorted by left edge, each checked against those starting before its right edge
			List<Col> sorted = new List<Col>(cols);
			sorted.Sort((p, q) => p.min.x != q.min.x ? p.min.x.CompareTo(q.min.x) : p.idx.CompareTo(q.idx));
			for (int i = 0; i < sorted.Count; i++)
			{
				Col a = sorted[i];
				float right = a.max.x + Touch;
				for (int j = i + 1; j < sorted.Count && sorted[j].min.x <= right; j++)
				{
					Col b = sorted[j];
					if (ReferenceEquals(a.body, b.body) || Ignored(a, b)) continue;   // same body, or neither has one; or layers that ignore each other
					if (!Overlap(a.min, a.max, b.min, b.max)) continue;
					bool trigger = a.c.isTrigger || b.c.isTrigger;
					PairKey key = new PairKey(a.c, b.c);
					Contact old;
					if (contactMap.TryGetValue(key, out old) && old.trigger == trigger && old.offA == old.a.c.offCount && old.offB == old.b.c.offCount)
					{
						old.seen = true;
						bool same = ReferenceEquals(old.a.c, a.c);
						old.a = same ? a : b;
						old.b = same ? b : a;
						Fill(old);
						now.Add(old);
						nowMap[key] = old;
						send.Add(new KeyValuePair<Contact, string>(old, "Stay2D"));
					}
					else
					{
						Contact k = new Contact { a = a, b = b, trigger = trigger, offA = a.c.offCount, offB = b.c.offCount };
						Fill(k);
						now.Add(k);
						nowMap[key] = k;
						send.Add(new KeyValuePair<Contact, string>(k, "Enter2D"));
					}
				}
			}
			List<Contact> gone = new List<Contact>();
			foreach (Contact k in contacts) if (!k.seen) gone.Add(k);
			contacts = now;
			contactMap = nowMap;
			foreach (Contact k in gone) Dispatch(k, "Exit2D");
			foreach (KeyValuePair<Contact, string> s in send) Dispatch(s.Key, s.Value);
		}

		static void Fill(Contact k)
		{
			k.goA = k.a.c.gameObject;
			k.goB = k.b.c.gameObject;
			k.tA = k.goA.transform;
			k.tB = k.goB.transform;
			k.bodyGoA = k.a.body != null ? k.a.body.gameObject : null;
			k.bodyGoB = k.b.body != null ? k.b.body.gameObject : null;
		}

		static void Dispatch(Contact k, string what)
		{
			string name = (k.trigger ? "OnTrigger" : "OnCollision") + what;
			SendPair(name, k.trigger, k.goA, k.bodyGoA, k.b, k.goB, k.tB);
			SendPair(name, k.trigger, k.goB, k.bodyGoB, k.a, k.goA, k.tA);
		}

		// Tells the scripts on self's object and on its body's object about other.
		static void SendPair(string name, bool trigger, GameObject go, GameObject bodyGo, Col other, GameObject otherGo, Transform otherT)
		{
			object arg;
			if (trigger) arg = other.c;
			else arg = new Collision2D { collider = other.c, rigidbody = other.body, gameObject = otherGo, transform = otherT };
			Send(go, name, arg);
			if (bodyGo != null && !ReferenceEquals(bodyGo, go)) Send(bodyGo, name, arg);
		}

		// Calls name(arg) (or name()) on every component of go, if go is still live and active; an exception is logged, as in the frame loop.
		internal static void Send(GameObject go, string name, object arg)
		{
			if (go == null || !go.activeInHierarchy) return;
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c == null) continue;
				MethodInfo m = Find(c.GetType(), name, arg != null ? arg.GetType() : null);
				if (m == null) continue;
				try { m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new object[] { arg } : null, null); }
				catch (Exception e) { Engine.ErrorCount++; Debug.LogException(e); }
			}
		}

		static MethodInfo Find(Type type, string name, Type argType)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				MethodInfo none = null;
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 1 && argType != null && ps[0].ParameterType.IsAssignableFrom(argType)) { found = m; break; }
					if (ps.Length == 0) none = m;
				}
				if (found == null) found = none;
			}
			methods[(type, name)] = found;
			return found;
		}

		// Rigidbody2D.IsTouching: the contacts of the last step between this body's colliders and others passing the filter.
		internal static bool BodyTouches(Rigidbody2D rb, ContactFilter2D filter)
		{
			foreach (Contact k in contacts)
			{
				Col own, o;
				if (ReferenceEquals(k.a.body, rb)) { own = k.a; o = k.b; }
				else if (ReferenceEquals(k.b.body, rb)) { own = k.b; o = k.a; }
				else continue;
				if (k.trigger && !filter.useTriggers) continue;
				if (!Live(own.c) || !Live(o.c)) continue;
				if (filter.useLayerMask && (filter.layerMask.value & (1 << o.c.gameObject.layer)) == 0) continue;
				return true;
			}
			return false;
		}

		static bool Live(Collider2D c)
		{
			return c != null && c.enabled && c.gameObject.activeInHierarchy;
		}

		// OnBecameInvisible once when an enabled renderer that was in the main camera's view leaves it.
		static void Visibility()
		{
			Camera cam = null;
			foreach (Camera c in cameras) if (c.gameObject.CompareTag("MainCamera")) { cam = c; break; }
			if (cam == null) return;
			Vector3 cp = cam.transform.position;
			float hh = cam.orthographicSize;
			float hw = hh * Screen.width / Screen.height;
			HashSet<Renderer> now = new HashSet<Renderer>(new RefEq<Renderer>());
			List<Renderer> left = new List<Renderer>();
			foreach (Renderer r in renderers)
			{
				Bounds b = r.bounds;
				Vector3 min = b.min, max = b.max;
				bool vis = r.enabled && min.x <= cp.x + hw && max.x >= cp.x - hw && min.y <= cp.y + hh && max.y >= cp.y - hh;
				if (vis) now.Add(r);
				else if (visible.Contains(r)) left.Add(r);
			}
			visible = now;
			foreach (Renderer r in left) Send(r.gameObject, "OnBecameInvisible", null);
		}
	}
}
