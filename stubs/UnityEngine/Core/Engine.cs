// The stand-in's runner (no Unity counterpart): scene objects, lifecycle messages, the frame loop, Invoke,
// coroutines, Destroy, Instantiate copies, prefabs/Resources registry and scene loads (the rules are in README.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// ---- public API (host, tests, other stand-ins) ----
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static Action PhysicsStep;
		public static Action TweenStep;
		public static bool Building { get; private set; }
		public static string CurrentScene { get; private set; }
		// Exceptions thrown by game code inside the frame loop (logged to standard error, as Unity does).
		public static int ErrorCount;

		public const float FrameTime = 1f / 60f;

		static long s_seq;
		static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Component> s_comps = new List<Component>();
		static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();
		static readonly List<KeyValuePair<Object, double>> s_destroys = new List<KeyValuePair<Object, double>>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static string s_pendingScene;
		[ThreadStatic] internal static GameObject s_attachTo;

		public static IEnumerable<GameObject> Roots
		{
			get
			{
				List<GameObject> roots = new List<GameObject>(), kept = new List<GameObject>();
				foreach (GameObject go in s_objects)
					if (!go.m_destroyed && !go.m_prefab && go.m_transform.m_parent == null)
						(go.m_keepOnLoad ? kept : roots).Add(go);
				roots.AddRange(kept);
				return roots;
			}
		}

		public static void Register(string path, Object asset)
		{
			s_assets[path] = asset;
			if (asset is GameObject go) MakePrefab(go);
		}

		// Takes the object (and its children) out of the scene: no lifecycle, no updates, not found, survives loads.
		public static GameObject MakePrefab(GameObject go)
		{
			SetPrefab(go, true);
			return go;
		}
		static void SetPrefab(GameObject go, bool value)
		{
			go.m_prefab = value;
			foreach (Transform c in go.m_transform.m_children) SetPrefab(c.m_gameObject, value);
		}

		internal static Object LoadAsset(string path)
		{
			Object o;
			return s_assets.TryGetValue(path, out o) && o ? o : null;
		}

		public static void Click() { Input.PressMouse(); }
		public static void Key(KeyCode k) { Input.PressKey(k); }
		public static void Run(float seconds)
		{
			int n = (int)Math.Round(seconds * 60.0);
			for (int i = 0; i < n; i++) Frame();
		}

		public static void Reset()
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && !go.m_prefab && go.m_transform.m_parent == null) DestroyGameObject(go);
			s_objects.Clear();
			s_comps.Clear();
			s_invokes.Clear();
			foreach (Coroutine co in s_coroutines) co.m_done = true;
			s_coroutines.Clear();
			s_destroys.Clear();
			s_pendingScene = null;
			Building = false;
			CurrentScene = null;
			Application.loadedLevelName = "";
			Time.ResetClock();
			Input.Clear();
			ErrorCount = 0;
		}

		// Loads a scene at once: the old scene goes (DontDestroyOnLoad objects stay), then its builder runs.
		public static void LoadScene(string name)
		{
			Action builder;
			if (name == null || !Scenes.TryGetValue(name, out builder))
			{
				// An unknown scene only prints a line to standard output and keeps the current
				// scene, and ErrorCount does not change; Unity reports such a load as an error in
				// its log.
				Console.WriteLine("scene " + name + " has no builder yet; staying in " + CurrentScene);
				return;
			}
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && !go.m_prefab && go.m_transform.m_parent == null && !go.m_keepOnLoad) DestroyGameObject(go);
			Compact();
			CurrentScene = name;
			Application.loadedLevelName = name;
			Building = true;
			try { builder(); }
			finally { Building = false; }
			foreach (Component c in s_comps.ToArray()) RefreshComponent(c);
		}

		internal static void RequestLoad(string name) { s_pendingScene = name; }

		// ---- the frame ----
		public static void Frame()
		{
			Time.Advance();
			Input.Latch();
			Compact();
			Component[] comps = s_comps.ToArray();

			// PhysicsStep runs exactly once per Frame, before this frame's pending Start calls;
			// Unity runs FixedUpdate zero or more times per frame and calls Start before a
			// script's first FixedUpdate.
			if (PhysicsStep != null) PhysicsStep();

			foreach (Component c in comps)
			{
				if (c.m_started || !c.m_onEnabled || c.m_destroyed) continue;
				c.m_started = true;
				if (c.m_info.Start == null) continue;
				object r = Call(c, c.m_info.Start);
				if (r is IEnumerator e && c is MonoBehaviour mb) StartCoroutine(mb, e, "Start");
			}
			foreach (Component c in comps)
				if (c.m_info.Update != null && c.m_started && c.m_onEnabled && !c.m_destroyed) Call(c, c.m_info.Update);

			RunInvokes();
			RunCoroutines();
			if (TweenStep != null) TweenStep();

			foreach (Component c in comps)
				if (c.m_info.LateUpdate != null && c.m_started && c.m_onEnabled && !c.m_destroyed) Call(c, c.m_info.LateUpdate);

			RunDestroys();
			if (s_pendingScene != null)
			{
				string n = s_pendingScene;
				s_pendingScene = null;
				LoadScene(n);
			}
		}

		static void Compact()
		{
			s_objects.RemoveAll(go => go.m_destroyed || go.m_prefab);
			s_comps.RemoveAll(c => c.m_destroyed || c.m_gameObject.m_prefab);
		}

		// ---- objects and components ----
		internal static void AddObject(GameObject go)
		{
			go.m_seq = ++s_seq;
			s_objects.Add(go);
		}

		// Creates a component on go without lifecycle calls. A Transform subclass replaces the current Transform
		// (e.g. AddComponent<RectTransform>() or new GameObject(name, typeof(RectTransform))).
		internal static Component AttachComponent(GameObject go, Type type)
		{
			if (type == null || !typeof(Component).IsAssignableFrom(type)) throw new ArgumentException("AddComponent: not a Component type: " + type);
			if (typeof(Transform).IsAssignableFrom(type))
			{
				Transform old = go.m_transform;
				if (old != null && old.GetType() == type) return old;
				Transform t = (Transform)Create(go, type);
				if (old != null)
				{
					t.m_localPosition = old.m_localPosition;
					t.m_localRotation = old.m_localRotation;
					t.m_localScale = old.m_localScale;
					t.m_parent = old.m_parent;
					if (old.m_parent != null) old.m_parent.m_children[old.m_parent.m_children.IndexOf(old)] = t;
					foreach (Transform ch in old.m_children) { ch.m_parent = t; t.m_children.Add(ch); }
					old.m_children.Clear();
					old.m_destroyed = true;
					go.m_components[0] = t;
				}
				else go.m_components.Insert(0, t);
				go.m_transform = t;
				if (!go.m_prefab) s_comps.Add(t);
				return t;
			}
			Component c = Create(go, type);
			go.m_components.Add(c);
			if (!go.m_prefab) s_comps.Add(c);
			return c;
		}

		static Component Create(GameObject go, Type type)
		{
			GameObject prev = s_attachTo;
			s_attachTo = go;
			Component c;
			try { c = (Component)Activator.CreateInstance(type, true); }
			finally { s_attachTo = prev; }
			c.m_gameObject = go;
			c.m_seq = ++s_seq;
			c.m_info = TypeInfo.Get(type);
			return c;
		}

		internal static void Refresh(GameObject go)
		{
			if (Building || go.m_prefab || go.m_destroyed) return;
			foreach (Component c in go.m_components.ToArray()) RefreshComponent(c);
			foreach (Transform t in go.m_transform.m_children.ToArray()) Refresh(t.m_gameObject);
		}

		// Brings one component's Awake/OnEnable/OnDisable state in line with its object's active state.
		internal static void RefreshComponent(Component c)
		{
			GameObject go = c.m_gameObject;
			if (Building || c.m_destroyed || go == null || go.m_prefab) return;
			if (!c.m_awoken && go.activeInHierarchy)
			{
				c.m_awoken = true;
				if (c.m_info.Awake != null) Call(c, c.m_info.Awake);
			}
			if (c.m_destroyed || !c.m_awoken) return;
			bool active = go.activeInHierarchy;
			bool on = active && c.LifecycleEnabled;
			if (on && !c.m_onEnabled)
			{
				c.m_onEnabled = true;
				if (c.m_info.OnEnable != null) Call(c, c.m_info.OnEnable);
			}
			else if (!on && c.m_onEnabled)
			{
				c.m_onEnabled = false;
				if (c.m_info.OnDisable != null) Call(c, c.m_info.OnDisable);
			}
			if (!active && c is MonoBehaviour mb) StopAllCoroutines(mb);
		}

		internal static void Reparented(GameObject go)
		{
			Transform p = go.m_transform.m_parent;
			if (p != null && p.m_gameObject.m_prefab && !go.m_prefab) SetPrefab(go, true);
			Refresh(go);
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component c) go = c.m_gameObject;
			if (go == null) return;
			go.m_transform.root.m_gameObject.m_keepOnLoad = true;
		}

		internal static IEnumerable<GameObject> LiveObjects()
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && !go.m_prefab && go.activeInHierarchy) yield return go;
		}

		internal static IEnumerable<Object> LiveObjectsOfType(Type type)
		{
			if (type == typeof(GameObject) || type == typeof(Object))
			{
				foreach (GameObject go in LiveObjects()) yield return go;
				if (type == typeof(GameObject)) yield break;
			}
			foreach (Component c in s_comps.ToArray())
				if (!c.m_destroyed && !c.m_gameObject.m_prefab && type.IsInstanceOfType(c) && c.m_gameObject.activeInHierarchy) yield return c;
		}

		// ---- Destroy ----
		internal static void DestroyLater(Object obj, float t)
		{
			if (!obj) return;
			s_destroys.Add(new KeyValuePair<Object, double>(obj, Time.s_time + t));
		}

		static void RunDestroys()
		{
			for (int guard = 0; guard < 100; guard++)
			{
				List<Object> due = new List<Object>();
				for (int i = 0; i < s_destroys.Count; i++)
				{
					if (s_destroys[i].Value > Time.s_time + 1e-6) continue;
					due.Add(s_destroys[i].Key);
					s_destroys.RemoveAt(i--);
				}
				if (due.Count == 0) break;
				foreach (Object o in due) DestroyNow(o);
			}
			s_destroys.RemoveAll(p => !p.Key);
		}

		internal static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go) DestroyGameObject(go);
			else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (obj is Component c) DestroyComponent(c);
			else obj.m_destroyed = true;
		}

		/// <summary>
		/// Destroyed components get OnDisable only, because the engine never looks up or calls
		/// OnDestroy, which Unity sends when a component or its object is destroyed.
		/// </summary>
		static void DestroyComponent(Component c)
		{
			if (c.m_onEnabled)
			{
				c.m_onEnabled = false;
				if (c.m_info.OnDisable != null) Call(c, c.m_info.OnDisable);
			}
			c.m_destroyed = true;
			c.m_gameObject.m_components.Remove(c);
		}

		/// <summary>
		/// As in DestroyComponent, no component in the destroyed tree receives OnDestroy.
		/// </summary>
		static void DestroyGameObject(GameObject go)
		{
			if (go.m_destroyed) return;
			List<GameObject> all = new List<GameObject>();
			Collect(go, all);
			foreach (GameObject g in all)
				foreach (Component c in g.m_components.ToArray())
					if (c.m_onEnabled && !c.m_destroyed)
					{
						c.m_onEnabled = false;
						if (c.m_info.OnDisable != null) Call(c, c.m_info.OnDisable);
					}
			Transform p = go.m_transform.m_parent;
			if (p != null) { p.m_children.Remove(go.m_transform); go.m_transform.m_parent = null; }
			foreach (GameObject g in all)
			{
				g.m_destroyed = true;
				foreach (Component c in g.m_components) c.m_destroyed = true;
			}
		}

		static void Collect(GameObject go, List<GameObject> all)
		{
			all.Add(go);
			foreach (Transform t in go.m_transform.m_children.ToArray()) Collect(t.m_gameObject, all);
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Transform parent, bool worldStays, bool hasPose, Vector3 pos, Quaternion rot)
		{
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject srcGo = original as GameObject;
			if (srcGo == null && original is Component comp) srcGo = comp.m_gameObject;
			if (srcGo == null)
			{
				// Objects that are neither GameObjects nor components are copied with
				// MemberwiseClone, so their reference fields, arrays and lists included, stay
				// shared with the original; Unity's Instantiate copies their serialized data
				// instead.
				Object copy = (Object)s_memberwiseClone.Invoke(original, null);
				copy.m_destroyed = false;
				copy.name = original.name + "(Clone)";
				return copy;
			}

			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject root = CopyTree(srcGo, map);
			foreach (KeyValuePair<object, object> kv in map)
				if (kv.Key is Component sc && !(kv.Key is Transform && kv.Key.GetType() == typeof(Transform)))
					CopyFields(sc, (Component)kv.Value, map);

			Transform rt = root.m_transform, st = srcGo.m_transform;
			if (parent != null)
			{
				rt.m_parent = parent;
				parent.m_children.Add(rt);
				if (parent.m_gameObject.m_prefab) SetPrefab(root, true);
			}
			if (hasPose) { rt.position = pos; rt.rotation = rot; }
			else if (parent == null || worldStays) { rt.position = st.position; rt.rotation = st.rotation; }
			root.name = srcGo.name + "(Clone)";
			Refresh(root);
			return original is GameObject ? (Object)root : (Object)map[original];
		}

		static readonly MethodInfo s_memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static GameObject CopyTree(GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go.isStatic = src.isStatic;
			go.m_activeSelf = src.m_activeSelf;
			map[src] = go;
			foreach (Component c in src.m_components)
			{
				Component copy = AttachComponent(go, c.GetType());
				map[c] = copy;
			}
			Transform st = src.m_transform, t = go.m_transform;
			t.m_localPosition = st.m_localPosition;
			t.m_localRotation = st.m_localRotation;
			t.m_localScale = st.m_localScale;
			foreach (Transform child in st.m_children)
			{
				GameObject cc = CopyTree(child.m_gameObject, map);
				cc.m_transform.m_parent = t;
				t.m_children.Add(cc.m_transform);
			}
			return go;
		}

		static readonly Dictionary<Type, FieldInfo[]> s_fields = new Dictionary<Type, FieldInfo[]>();

		// Instance fields of the component's own classes (up to Component / Transform).
		static FieldInfo[] FieldsOf(Type type)
		{
			FieldInfo[] r;
			if (s_fields.TryGetValue(type, out r)) return r;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(Component) && t != typeof(Transform); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					list.Add(f);
			r = list.ToArray();
			s_fields[type] = r;
			return r;
		}

		/// <summary>
		/// Copies every instance field, private and non-serialized ones included; Unity copies only
		/// serialized fields and leaves the others as a newly created instance has them. References
		/// to objects inside the copied tree are redirected to their copies.
		/// </summary>
		static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
		{
			foreach (FieldInfo f in FieldsOf(src.GetType()))
				f.SetValue(dst, CopyValue(f.GetValue(src), map));
		}

		static object CopyValue(object v, Dictionary<object, object> map)
		{
			if (v == null) return null;
			if (v is Object)
			{
				object m;
				return map.TryGetValue(v, out m) ? m : v;
			}
			if (v is Array arr)
			{
				Array copy = (Array)arr.Clone();
				Type et = arr.GetType().GetElementType();
				if (et.IsValueType || et == typeof(string)) return copy;
				if (copy.Rank == 1)
					for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList copy = (IList)Activator.CreateInstance(type, v);
				Type et = type.GetGenericArguments()[0];
				if (!et.IsValueType && et != typeof(string))
					for (int i = 0; i < copy.Count; i++) copy[i] = Remap(copy[i], map);
				return copy;
			}
			// Other reference values, such as plain class instances or dictionaries, stay shared
			// between the original and the copy. Arrays and lists are copied one level deep only,
			// and arrays of more than one dimension keep their object references unredirected.
			// Unity instead gives each copy its own instances of serializable classes.
			return v;
		}

		static object Remap(object v, Dictionary<object, object> map)
		{
			object m;
			return v is Object && map.TryGetValue(v, out m) ? m : v;
		}

		// ---- SendMessage ----
		sealed class MessageTarget
		{
			public MethodInfo method;
			public Type parameter; // null: no parameter
		}
		static readonly Dictionary<(Type, string), MessageTarget[]> s_messageMethods = new Dictionary<(Type, string), MessageTarget[]>();

		// Calls the method on every component of the object (not sent to inactive objects, as in Unity).
		internal static void SendMessage(GameObject go, string methodName, object value, bool hasValue, SendMessageOptions options)
		{
			if (!go.activeInHierarchy) return;
			bool found = false;
			foreach (Component c in go.m_components.ToArray())
			{
				if (c.m_destroyed) continue;
				MessageTarget mt = MessageMethod(c.GetType(), methodName, value, hasValue);
				if (mt == null) continue;
				found = true;
				object[] args = mt.parameter == null ? null : new object[] { value };
				try { mt.method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null); }
				catch (Exception e) { LogError(e); }
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		static MessageTarget MessageMethod(Type type, string name, object value, bool hasValue)
		{
			MessageTarget[] ms;
			if (!s_messageMethods.TryGetValue((type, name), out ms))
			{
				List<MessageTarget> list = new List<MessageTarget>();
				for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (m.Name != name) continue;
						ParameterInfo[] ps = m.GetParameters();
						if (ps.Length <= 1) list.Add(new MessageTarget { method = m, parameter = ps.Length == 1 ? ps[0].ParameterType : null });
					}
				ms = list.ToArray();
				s_messageMethods[(type, name)] = ms;
			}
			if (ms.Length == 0) return null;
			MessageTarget none = null, one = null;
			foreach (MessageTarget m in ms)
			{
				if (m.parameter == null) { if (none == null) none = m; }
				else if (one == null && (value == null ? !m.parameter.IsValueType : m.parameter.IsInstanceOfType(value))) one = m;
			}
			if (hasValue && value != null) return one ?? none;
			return none ?? one;
		}

		// ---- lifecycle calls ----
		internal static object Call(Component c, MethodInfo mi)
		{
			try { return mi.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null); }
			catch (Exception e) { LogError(e); return null; }
		}

		static void LogError(Exception e)
		{
			ErrorCount++;
			Debug.LogException(e);
		}

		static MethodInfo FindMethod(Type type, string name, Type[] parameters)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				MethodInfo mi = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, parameters, null);
				if (mi != null) return mi;
			}
			return null;
		}

		internal sealed class TypeInfo
		{
			public MethodInfo Awake, OnEnable, Start, Update, LateUpdate, OnDisable;
			static readonly Dictionary<Type, TypeInfo> s_cache = new Dictionary<Type, TypeInfo>();

			public static TypeInfo Get(Type type)
			{
				TypeInfo ti;
				if (s_cache.TryGetValue(type, out ti)) return ti;
				ti = new TypeInfo
				{
					Awake = FindMethod(type, "Awake", Type.EmptyTypes),
					OnEnable = FindMethod(type, "OnEnable", Type.EmptyTypes),
					Start = FindMethod(type, "Start", Type.EmptyTypes),
					Update = FindMethod(type, "Update", Type.EmptyTypes),
					LateUpdate = FindMethod(type, "LateUpdate", Type.EmptyTypes),
					OnDisable = FindMethod(type, "OnDisable", Type.EmptyTypes),
				};
				s_cache[type] = ti;
				return ti;
			}
		}

		// ---- Invoke ----
		sealed class InvokeEntry
		{
			public MonoBehaviour target;
			public string name;
			public double due;
			public long seq;
		}
		static readonly Dictionary<(Type, string), MethodInfo> s_invokeMethods = new Dictionary<(Type, string), MethodInfo>();

		internal static void AddInvoke(MonoBehaviour mb, string name, float time)
		{
			s_invokes.Add(new InvokeEntry { target = mb, name = name, due = Time.s_time + time, seq = ++s_seq });
		}

		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			s_invokes.RemoveAll(e => ReferenceEquals(e.target, mb) && (name == null || e.name == name));
		}

		static void RunInvokes()
		{
			s_invokes.RemoveAll(e => e.target.m_destroyed);
			List<InvokeEntry> due = s_invokes.FindAll(e => e.due <= Time.s_time + 1e-6);
			if (due.Count == 0) return;
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.seq.CompareTo(b.seq));
			foreach (InvokeEntry e in due)
			{
				if (!s_invokes.Contains(e) || e.target.m_destroyed) continue;
				s_invokes.Remove(e);
				Type type = e.target.GetType();
				MethodInfo mi;
				if (!s_invokeMethods.TryGetValue((type, e.name), out mi))
				{
					mi = FindMethod(type, e.name, Type.EmptyTypes);
					s_invokeMethods[(type, e.name)] = mi;
				}
				if (mi == null) { Debug.LogError("Trying to Invoke method: " + type.Name + "." + e.name + " couldn't be called."); continue; }
				Call(e.target, mi);
			}
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
		{
			if (routine == null) return null;
			if (!mb.m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine { m_owner = mb, m_routine = routine, m_name = methodName };
			s_coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour mb, string methodName, object value, bool hasValue)
		{
			MethodInfo mi = null;
			for (Type t = mb.GetType(); t != null && mi == null && t != typeof(object); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == methodName && typeof(IEnumerator).IsAssignableFrom(m.ReturnType) && m.GetParameters().Length == (hasValue ? 1 : 0)) { mi = m; break; }
			if (mi == null)
			{
				Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			if (!mb.m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + mb.name + "' is inactive!");
				return null;
			}
			IEnumerator e;
			try { e = (IEnumerator)mi.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, hasValue ? new object[] { value } : null, null); }
			catch (Exception ex) { LogError(ex); return null; }
			return StartCoroutine(mb, e, methodName);
		}

		internal static void StopCoroutines(MonoBehaviour mb, string name)
		{
			foreach (Coroutine c in s_coroutines)
				if (ReferenceEquals(c.m_owner, mb) && c.m_name == name) c.m_done = true;
		}

		internal static void StopAllCoroutines(MonoBehaviour mb)
		{
			foreach (Coroutine c in s_coroutines)
				if (ReferenceEquals(c.m_owner, mb)) c.m_done = true;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.m_done) continue;
				if (co.m_owner.m_destroyed) { co.m_done = true; continue; }
				if (Time.frameCount < co.m_resumeFrame || Time.s_time + 1e-6 < co.m_resumeTime) continue;
				Step(co);
			}
			s_coroutines.RemoveAll(c => c.m_done);
		}

		// Runs the coroutine up to its next yield.
		static void Step(Coroutine co)
		{
			bool moved;
			try { moved = co.m_routine.MoveNext(); }
			catch (Exception e) { LogError(e); co.m_done = true; return; }
			if (!moved) { co.m_done = true; return; }
			co.m_resumeFrame = Time.frameCount + 1;
			// Only WaitForSeconds sets a resume time. Any other yielded value, a Coroutine
			// included, resumes on the next frame, whereas Unity makes yield return of a Coroutine
			// wait until that coroutine ends.
			co.m_resumeTime = co.m_routine.Current is WaitForSeconds w ? Time.s_time + w.m_seconds : 0;
		}
	}
}
