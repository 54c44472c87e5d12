/*
 * Stand-in for the Unity engine (4.x API): objects, game objects, components and transforms.
 * Only the members that the game's scripts use; no rendering.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// Takes effect at the end of the frame, as in Unity.
		public static void Destroy(Object obj) { if (!IsNull(obj)) Engine.destroyQueue.Add(obj); }

		public static void DestroyImmediate(Object obj) { if (!IsNull(obj)) obj.Remove(); }

		internal virtual void Remove() { destroyed = true; }

		// The components of that type on the active objects, in the order the objects were made.
		public static Object[] FindObjectsOfType(Type type) {
			return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components)
				.Where(c => type.IsInstanceOfType(c) && !c.destroyed).ToArray();
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b) {
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>
		/// Unity's Object.ToString also names the type, as "name (Type)"; this stub returns the
		/// name alone.
		/// </summary>
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;

		public GameObject(string name) {
			this.name = name;
			Engine.objects.Add(this);
			AddComponent<Transform>();
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public HingeJoint hingeJoint { get { return GetComponent<HingeJoint>(); } }

		public bool active { get { return activeInHierarchy; } set { activeSelf = value; } }

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActiveRecursively(bool state) {
			activeSelf = state;
			foreach (Transform child in transform.children) child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type) {
			foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(c => req.m_Type0.IsInstanceOfType(c))) AddComponent(req.m_Type0);
			}
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (!Engine.loading) Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.FirstOrDefault(c => c is T && !c.destroyed);
		}

		public Component GetComponent(string type) {
			return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed);
		}

		public T GetComponentInChildren<T>() where T : Component {
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children) {
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return null;
		}

		public static GameObject Find(string name) {
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		internal override void Remove() {
			if (destroyed) return;
			Transform own = transform;
			foreach (Transform child in own.children.ToArray()) child.gameObject.Remove();
			own.parent = null;
			foreach (Component c in components) c.destroyed = true;
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Camera camera { get { return gameObject.camera; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public HingeJoint hingeJoint { get { return gameObject.hingeJoint; } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return gameObject.GetComponentInChildren<T>(); }

		/// <summary>
		/// Unity refuses to destroy a Transform and logs an error. This stub removes it like any
		/// other component, after which the object's transform is null.
		/// </summary>
		internal override void Remove() {
			destroyed = true;
			gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour {
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine co = new Coroutine { owner = this, routine = routine };
			co.Step();
			if (!co.done) Engine.coroutines.Add(co);
			return co;
		}

		public void StopAllCoroutines() { Engine.coroutines.RemoveAll(co => co.owner == this); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// Unity adjusts the local values so that the world position and rotation stay put when
			// the parent changes. This setter keeps localPosition and localRotation, so the world
			// pose moves with the new parent.
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>
		/// Parent scale is ignored here. Unity scales localPosition by the parent's scale before
		/// rotating and adding; this stub only rotates and adds.
		/// </summary>
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public void LookAt(Vector3 worldPosition) {
			Vector3 forward = worldPosition - position;
			if (forward.magnitude > 0) rotation = Quaternion.LookRotation(forward, Vector3.up);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type m_Type0;
		/// <summary>
		/// Unity's attribute also takes two or three types; this stub accepts one.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
