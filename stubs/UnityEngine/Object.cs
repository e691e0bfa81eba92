// Stand-in for the game engine's object model (UnityEngine): objects, components, transforms and
// the messages the engine sends them. No rendering or physics; see DESIGN.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only this conversion treats a destroyed object as missing; == and != still compare
		/// references, unlike Unity, whose overloaded == also makes a destroyed object equal null.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		/// <summary>
		/// Destroy acts at once and only on components: a GameObject passed in is left as it is, no
		/// OnDestroy is sent and the behaviour's coroutines stay queued, unlike Unity, which also
		/// destroys whole GameObjects, waits for the end of the frame, sends OnDestroy and stops
		/// the coroutines.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Component component = obj as Component;
			if (component == null || component.destroyed) return;
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null) Runtime.Disable(behaviour);
			component.destroyed = true;
			component.gameObject.components.Remove(component);
			if (behaviour != null) Runtime.Behaviours.Remove(behaviour);
		}

		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool isStatic;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Runtime.Objects.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (Runtime.Loaded && was != activeInHierarchy) Runtime.HierarchyChanged(this, value);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string typeName) { return AddComponent(Runtime.FindType(typeName)); }

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			component.name = name;
			components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
			{
				Runtime.Behaviours.Add(behaviour);
				if (Runtime.Loaded && activeInHierarchy) Runtime.Enable(behaviour);
			}
			return component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

		public Component GetComponent(string typeName) { return components.FirstOrDefault(c => c.GetType().Name == typeName); }

		public Component[] GetComponents(Type type) { return components.Where(type.IsInstanceOfType).ToArray(); }

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}

		void Collect(Type type, List<Component> found)
		{
			if (!activeInHierarchy) return;
			found.AddRange(components.Where(type.IsInstanceOfType));
			foreach (Transform child in transform) child.gameObject.Collect(type, found);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public GUIText guiText { get { return gameObject.guiText; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string typeName) { return gameObject.GetComponent(typeName); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				MonoBehaviour behaviour = this as MonoBehaviour;
				if (behaviour == null || !Runtime.Loaded || !gameObject.activeInHierarchy) return;
				if (value) Runtime.Enable(behaviour); else Runtime.Disable(behaviour);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;
		public bool useGUILayout = true;

		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation, as the engine does.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			// World position and rotation are kept, but localScale is left as it was, unlike
			// Unity, which also keeps the world scale.
			set
			{
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public int childCount { get { return children.Count; } }

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(localPosition, localRotation, localScale);
				return parent == null ? local : parent.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.localToWorldMatrix.MultiplyPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.worldToLocalMatrix.MultiplyPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction.magnitude > 1e-5f) rotation = Quaternion.LookRotation(direction);
		}
	}
}
