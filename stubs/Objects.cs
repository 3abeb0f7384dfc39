// Stand-in for the Unity 4 engine's object model (the engine is not rebuilt): Object, GameObject,
// Component, Behaviour, MonoBehaviour and Transform, with only the members that src/, example/ and
// tests/ call. Positions turn about y only; scale does not move anything.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public class Object {
	public string name;

	public static void Destroy(Object obj) {
		((GameObject)obj).doomed = true;
	}

	/// <summary>
	/// Copies the object, its children and its components into the scene as a live object.
	/// </summary>
	public static Object Instantiate(Object original) {
		GameObject copy = Clone((GameObject)original, null);
		copy.name += "(Clone)";
		if (copy.live)
			Engine.Wake(copy);
		return copy;
	}

	static GameObject Clone(GameObject from, Transform parent) {
		GameObject go = new GameObject(from.name) { tag = from.tag, active = from.active };
		go.transform.parent = parent;
		go.transform.localPosition = from.transform.localPosition;
		go.transform.localScale = from.transform.localScale;
		go.transform.yaw = from.transform.yaw;
		foreach (Component c in from.components)
			go.components.Add(c.Copy(go));
		foreach (Transform child in from.transform)
			Clone(child.gameObject, go.transform);
		return go;
	}

	public static void DontDestroyOnLoad(Object target) {
		// A GameObject passed here fails the cast, where Unity accepts one.
		Transform t = ((Component)target).transform;
		while (t.parent != null)
			t = t.parent;
		t.gameObject.kept = true;
	}

	public static Object[] FindObjectsOfType(Type type) {
		return Engine.Live().SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public Transform transform;
	internal bool active = true, inScene = true, kept, doomed;
	internal List<Component> components = new List<Component>();

	public GameObject(string name) {
		this.name = name;
		transform = new Transform { go = this };
		Engine.objects.Add(this);
	}

	public bool activeSelf { get { return active; } }

	/// <summary>
	/// Live while it and all its parents are active, in the scene and not destroyed.
	/// </summary>
	internal bool live { get { return active && !doomed && (transform.parent == null ? inScene : transform.parent.gameObject.live); } }
	internal bool gone { get { return doomed || transform.parent != null && transform.parent.gameObject.gone; } }

	public void SetActive(bool value) {
		bool was = live;
		active = value;
		if (!was && live)
			Engine.Wake(this);
	}

	public T AddComponent<T>() where T : Component, new() {
		T c = new T { go = this };
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() where T : Component {
		return components.OfType<T>().FirstOrDefault();
	}

	public T[] GetComponents<T>() where T : Component {
		return components.OfType<T>().ToArray();
	}

	/// <summary>
	/// A message that no script takes is dropped silently, where Unity by default logs an error.
	/// </summary>
	public void SendMessage(string methodName, object value) {
		foreach (MonoBehaviour m in GetComponents<MonoBehaviour>())
			Engine.Call(m, methodName, value);
	}

	public static GameObject Find(string name) {
		return Engine.Live().FirstOrDefault(g => g.name == name);
	}

	public static GameObject FindGameObjectWithTag(string tag) {
		return Engine.Live().FirstOrDefault(g => g.tag == tag);
	}

	public static GameObject[] FindGameObjectsWithTag(string tag) {
		return Engine.Live().Where(g => g.tag == tag).ToArray();
	}
}

public class Component : Object {
	internal GameObject go;
	public GameObject gameObject { get { return go; } }
	public Transform transform { get { return go.transform; } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }

	public T GetComponent<T>() where T : Component {
		return go.GetComponent<T>();
	}

	public T[] GetComponents<T>() where T : Component {
		return go.GetComponents<T>();
	}

	internal virtual Component Copy(GameObject to) {
		Component c = (Component)MemberwiseClone();
		c.go = to;
		return c;
	}
}

public class Behaviour : Component {
	bool on = true;

	public bool enabled {
		get { return on; }
		set {
			bool was = on;
			on = value;
			if (value && !was && this is MonoBehaviour && go.live)
				Engine.Wake((MonoBehaviour)this);
		}
	}
}

public class MonoBehaviour : Behaviour {
	internal bool awoken, started;

	public void StartCoroutine(IEnumerator routine) {
		Engine.StartCoroutine(this, routine);
	}

	public void StopAllCoroutines() {
		Engine.routines.RemoveAll(r => r.owner == this);
	}

	internal override Component Copy(GameObject to) {
		MonoBehaviour m = (MonoBehaviour)base.Copy(to);
		m.awoken = m.started = false;
		return m;
	}
}

public class Transform : Component, IEnumerable {
	Transform up;
	List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Vector3 localScale = new Vector3(1, 1, 1);
	internal float yaw;

	public Transform parent {
		get { return up; }
		set {
			if (up != null)
				up.children.Remove(this);
			up = value;
			if (up != null)
				up.children.Add(this);
		}
	}

	float worldYaw { get { return up == null ? yaw : up.worldYaw + yaw; } }

	public Vector3 position {
		get { return up == null ? localPosition : up.position + Turn(localPosition, up.worldYaw); }
		set { localPosition = up == null ? value : Turn(value - up.position, -up.worldYaw); }
	}

	public Quaternion rotation {
		get { return new Quaternion(worldYaw); }
		set { yaw = value.y - (up == null ? 0 : up.worldYaw); }
	}

	public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

	/// <summary>
	/// The x and z angles are ignored, where Unity turns about all three axes.
	/// </summary>
	public void Rotate(float xAngle, float yAngle, float zAngle) {
		yaw += yAngle;
	}

	public void Rotate(Vector3 eulerAngles) {
		yaw += eulerAngles.y;
	}

	public Transform GetChild(int index) {
		return children[index];
	}

	public IEnumerator GetEnumerator() {
		return children.ToList().GetEnumerator();
	}

	/// <summary>
	/// Turns v about y by deg degrees: forward (0, 0, 1) turned by 90 is (1, 0, 0).
	/// </summary>
	static Vector3 Turn(Vector3 v, float deg) {
		float s = Mathf.Sin(deg * Mathf.Deg2Rad), c = Mathf.Cos(deg * Mathf.Deg2Rad);
		return new Vector3(v.x * c + v.z * s, v.y, v.z * c - v.x * s);
	}
}

}
