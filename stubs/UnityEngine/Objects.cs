// Part of the stand-in for the Unity engine: objects, game objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool destroyed;
	public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
	public static bool operator ==(Object a, Object b) => !a || !b ? !a && !b : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public override bool Equals(object o) => ReferenceEquals(this, o);
	public override int GetHashCode() => base.GetHashCode();
	/// <summary>
	/// Gives the bare name, unlike Unity, whose ToString adds the object's type in brackets after
	/// the name.
	/// </summary>
	public override string ToString() => name;

	public static void Destroy(Object obj) => Destroy(obj, 0);
	/// <summary>Destroys after the given seconds of scaled time, at the earliest at the end of this frame.</summary>
	public static void Destroy(Object obj, float t) => Engine.Later(t, obj.Kill);
	internal virtual void Kill() { destroyed = true; }

	/// <summary>Copies a game object with its children and components; fields that point inside the original point at the copies.</summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var copies = new Dictionary<object, object>();
		// Only a game object can be copied here: a component passed as the original throws an
		// invalid cast, while Unity copies that component's whole game object and returns the
		// copied component.
		Copy((GameObject)original, copies);
		foreach (object c in copies.Values) Repoint(c, copies);
		var root = (GameObject)copies[original];
		root.name = original.name + "(Clone)";
		root.transform.parent = null;
		root.transform.position = position;
		root.transform.rotation = rotation;
		// The clone is always made active here, unlike Unity, where a copy of an inactive object
		// stays inactive.
		root.SetActive(true);
		return root;
	}
	static void Copy(GameObject g, Dictionary<object, object> copies) {
		var copy = (GameObject)g.MemberwiseClone();
		copies[g] = copy;
		Engine.all.Add(copy);
		foreach (Component c in g.components) {
			var cc = (Component)c.MemberwiseClone();
			if (cc is MonoBehaviour b) b.awoken = b.started = false;
			copies[c] = cc;
		}
		foreach (Transform child in g.transform.children) Copy(child.gameObject, copies);
	}
	static void Repoint(object o, Dictionary<object, object> copies) {
		for (Type t = o.GetType(); t != typeof(object); t = t.BaseType)
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				object v = f.GetValue(o);
				if (v != null && copies.TryGetValue(v, out object to)) f.SetValue(o, to);
				else if (v is IList list && list.Cast<object>().Any(e => e != null && copies.ContainsKey(e))) {
					IList l = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
					for (int i = 0; i < l.Count; i++)
						if (l[i] != null && copies.TryGetValue(l[i], out object e)) l[i] = e;
					f.SetValue(o, l);
				}
			}
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	bool active = true;
	internal List<Component> components = new List<Component>();
	public Transform transform { get; private set; }

	public GameObject(string name) {
		this.name = name;
		transform = new Transform { gameObject = this };
		components.Add(transform);
		Engine.all.Add(this);
	}
	public bool activeSelf => active;
	public bool activeInHierarchy => active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
	public void SetActive(bool value) {
		active = value;
		Engine.Wake(this);
	}
	/// <summary>Public GUIStyle fields start as empty styles, as the inspector would give them.</summary>
	public T AddComponent<T>() where T : Component, new() {
		T c = new T { gameObject = this };
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null) f.SetValue(c, new GUIStyle());
		components.Add(c);
		Engine.Wake(this);
		return c;
	}
	public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T && !c.destroyed);
	public Camera camera => GetComponent<Camera>();
	public void SendMessage(string methodName) => Engine.Send(this, methodName);
	public static GameObject Find(string name) => Engine.all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
	/// <summary>
	/// A tag that no active object carries gives null in this stub, even when the tag is not
	/// defined at all, where Unity throws.
	/// </summary>
	public static GameObject FindGameObjectWithTag(string tag) => Engine.all.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
	internal override void Kill() {
		if (destroyed) return;
		destroyed = true;
		Engine.all.Remove(this);
		foreach (Component c in components) c.destroyed = true;
		foreach (Transform child in transform.children.ToList()) child.gameObject.Kill();
		transform.parent?.children.Remove(transform);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public Animation animation => GetComponent<Animation>();
	public AudioSource audio => GetComponent<AudioSource>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Renderer renderer => GetComponent<Renderer>();
	public Camera camera => GetComponent<Camera>();
	public Collider collider => GetComponent<Collider>();
	/// <summary>A built-in part's work for one frame (animations, agents).</summary>
	internal virtual void Tick(float dt) { }
	internal override void Kill() {
		destroyed = true;
		gameObject.components.Remove(this);
	}
}

public class Behaviour : Component {
	public bool enabled = true;
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;
	/// <summary>Calls the named method after the given seconds of scaled time, unless this is destroyed first.</summary>
	public void Invoke(string methodName, float time) => Engine.Later(time, () => { if (this) Call(methodName); });
	/// <summary>
	/// Writes to the standard error stream, where Unity sends the message to its console as
	/// Debug.Log does.
	/// </summary>
	public static void print(object message) => Console.Error.WriteLine(message);
	internal void Call(string method, params object[] args) {
		MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null) return;
		try { m.Invoke(this, args); }
		catch (TargetInvocationException e) {
			Engine.Log.Add("exception in " + GetType().Name + "." + method + ": " + e.InnerException.Message);
			Console.Error.WriteLine(e.InnerException);
		}
	}
}

public class Transform : Component {
	Transform parentT;
	internal List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;

	/// <summary>Setting the parent keeps the world pose.</summary>
	public Transform parent {
		get => parentT;
		set {
			Vector3 p = position;
			Quaternion r = rotation;
			parentT?.children.Remove(this);
			parentT = value;
			value?.children.Add(this);
			position = p;
			rotation = r;
		}
	}
	public Transform root => parentT is null ? this : parentT.root;
	public Vector3 position {
		get => parentT is null ? localPosition : parentT.position + parentT.rotation * localPosition;
		set => localPosition = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * (value - parentT.position);
	}
	public Quaternion rotation {
		get => parentT is null ? localRotation : parentT.rotation * localRotation;
		set => localRotation = parentT is null ? value : Quaternion.Inverse(parentT.rotation) * value;
	}
	public Vector3 forward => rotation * Vector3.forward;
	public Vector3 localEulerAngles {
		get => localRotation.eulerAngles;
		set => localRotation = Quaternion.Euler(value);
	}
	public void Rotate(Vector3 eulers) => localRotation = localRotation * Quaternion.Euler(eulers);
	public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
	public void Translate(Vector3 translation) => position += rotation * translation;
	public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
}

public class HideInInspector : Attribute { }
}
