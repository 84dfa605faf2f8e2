// Stand-in for the Unity engine (not the engine itself): its objects, its scene and its frame loop,
// with only what the scripts in src/ call, and small public calls that play the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		// Takes effect at the end of the frame; from then on the object counts as null.
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add(obj);
		}

		public static Object Instantiate(Object original)
		{
			int first = Engine.scene.Count;
			GameObject copy = Engine.Copy((GameObject) original, null);
			copy.name = original.name + "(Clone)";
			Engine.Awake(Engine.scene.Skip(first).ToList());
			return copy;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = (GameObject) Instantiate(original);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			return copy;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object) a == null || a.destroyed, bNull = (object) b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object obj) { return obj != null; }
		public override bool Equals(object other) { return ReferenceEquals(this, other); }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		// Joins the scene.
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Camera camera { get { return (Camera) GetComponent(typeof(Camera)); } }
		public Collider collider { get { return (Collider) GetComponent(typeof(Collider)); } }

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component) Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if(inScene && !Engine.loading)
				Engine.Call(component, "Awake");
			return component;
		}

		public T AddComponent<T>() where T : Component { return (T) AddComponent(typeof(T)); }

		public static GameObject Find(string name)
		{
			// Matches the whole name only, where Unity reads a '/' in it as a path through the
			// hierarchy.
			return Engine.scene.FirstOrDefault(g => g.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public AudioSource audio { get { return (AudioSource) GetComponent(typeof(AudioSource)); } }
		public Renderer renderer { get { return (Renderer) GetComponent(typeof(Renderer)); } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public ParticleSystem particleSystem { get { return (ParticleSystem) GetComponent(typeof(ParticleSystem)); } }
		public Animation animation { get { return (Animation) GetComponent(typeof(Animation)); } }
		public GUIText guiText { get { return (GUIText) GetComponent(typeof(GUIText)); } }

		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component) MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Switching it calls no OnEnable or OnDisable here, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			// GetMethod finds only public methods here; Unity also starts a private coroutine by
			// name.
			return StartCoroutine((IEnumerator) GetType().GetMethod(methodName).Invoke(this, null));
		}

		public static void print(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Vector3 position
		{
			// Adds positions only; Unity also applies the parent's rotation and scale.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>
		/// Uses localRotation alone, where Unity uses the world rotation.
		/// </summary>
		public Vector3 forward { get { return localRotation * new Vector3(0, 0, 1); } }

		// Keeps the world position, as the engine does.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if(parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if(value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(t => t.name == name);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;

		internal bool Ready()
		{
			object wait = routine.Current;
			if(wait is WaitForSeconds)
				return Time.time >= ((WaitForSeconds) wait).until;
			return !(wait is Coroutine) || ((Coroutine) wait).done;
		}

		internal void Step()
		{
			done = !routine.MoveNext();
		}
	}

	public class WaitForSeconds
	{
		internal readonly float until;
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
	}

	/// <summary>
	/// The engine's own loop: loads levels, runs frames and takes the player's keys.
	/// </summary>
	public static class Engine
	{
		/// <summary>The objects in the scene, children too.</summary>
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static bool loading;
		static Action[] levels;
		internal static int pendingLevel = -1;

		/// <summary>Starts the engine afresh with one level, level 0, built by the given method.</summary>
		public static void Load(Action level)
		{
			levels = new Action[] { level };
			Time.time = 0;
			Screen.showCursor = true;
			Input.Clear();
			LoadLevel(0);
		}

		/// <summary>A GameObject outside the scene, that Instantiate copies in.</summary>
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			scene.Remove(prefab);
			prefab.inScene = false;
			return prefab;
		}

		/// <summary>The key goes down, or comes up, in the next frame.</summary>
		public static void Press(KeyCode key) { Input.nextDown.Add(key); }
		public static void Release(KeyCode key) { Input.nextUp.Add(key); }

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.Next();
			foreach(MonoBehaviour script in Running())
			{
				if(!script.started)
				{
					script.started = true;
					IEnumerator routine = Call(script, "Start") as IEnumerator;
					if(routine != null)
						script.StartCoroutine(routine);
				}
			}
			foreach(MonoBehaviour script in Running())
				Call(script, "Update");
			foreach(Coroutine coroutine in coroutines.ToArray())
				if(!coroutine.done && !coroutine.owner.destroyed && coroutine.Ready())
					coroutine.Step();
			coroutines.RemoveAll(c => c.done || c.owner.destroyed);
			foreach(MonoBehaviour script in Running())
				Call(script, "LateUpdate");
			// OnGUI runs once a frame here; Unity can call it several times per frame, once for
			// each GUI event such as layout and repaint.
			GUI.labels.Clear();
			foreach(MonoBehaviour script in Running())
				Call(script, "OnGUI");
			foreach(Object obj in doomed.ToArray())
				Kill(obj);
			doomed.Clear();
			if(pendingLevel >= 0)
				LoadLevel(pendingLevel);
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			return scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList().Where(s => s.enabled && !s.destroyed);
		}

		static void LoadLevel(int level)
		{
			pendingLevel = -1;
			foreach(GameObject obj in scene.ToArray())
				Kill(obj);
			coroutines.Clear();
			loading = true;
			levels[level]();
			loading = false;
			Application.loadedLevel = level;
			Awake(scene.ToList());
		}

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if((object) gameObject == null)
				return;
			scene.Remove(gameObject);
			foreach(Component component in gameObject.components)
				component.destroyed = true;
			foreach(Transform child in gameObject.transform.children.ToArray())
				Kill(child.gameObject);
			gameObject.transform.parent = null;
		}

		internal static GameObject Copy(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name) { tag = original.tag };
			copy.transform.parent = parent;
			copy.transform.localPosition = parent == null ? original.transform.position : original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach(Component component in original.components.Skip(1))
			{
				Component clone = component.CopyTo(copy);
				if(clone is MonoBehaviour)
					((MonoBehaviour) clone).started = false;
				copy.components.Add(clone);
			}
			foreach(Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		internal static void Awake(List<GameObject> objects)
		{
			foreach(Component component in objects.SelectMany(g => g.components).ToList())
				Call(component, "Awake");
		}

		internal static object Call(Component target, string method, params object[] args)
		{
			System.Reflection.MethodInfo info = target.GetType().GetMethod(method);
			// Only public methods are found; Unity also sends messages such as Update or
			// OnControllerColliderHit to private methods.
			return info == null ? null : info.Invoke(target, args);
		}
	}
}
