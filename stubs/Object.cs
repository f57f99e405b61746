// Stand-in for Unity's Object, GameObject, Component, Behaviour and MonoBehaviour: a plain scene of objects, no engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objname;
		internal bool destroyed;
		public virtual string name { get => objname; set => objname = value; }

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		internal Object Clone() => (Object)MemberwiseClone();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			GameObject copy = Engine.Copy(source);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (original is Component oc)
				return copy.components[source.components.IndexOf(oc)];
			return copy;
		}

		public static void Destroy(Object obj) => Engine.Destroy(obj, 0);

		public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
		public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
		public static T[] FindObjectsOfType<T>() where T : Object => (T[])FindObjectsOfType(typeof(T));
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = Engine.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			var result = Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => active = value;
		public bool CompareTag(string t) => tag == t;

		internal Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			Add(c);
			// A Graphic lives on a RectTransform.
			if (c is UI.Graphic && transform is not RectTransform)
			{
				var rt = new RectTransform();
				rt.TakeOver(transform);
				rt.gameObject = this;
				components[0] = rt;
			}
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Tree().Where(g => g.activeInHierarchy || g == this).SelectMany(g => g.components.OfType<T>()).ToArray();
		/// <summary>
		/// The walk does not check whether an object is active, so a component on an inactive
		/// object or parent is returned, unlike Unity's GetComponentInParent, which skips inactive
		/// objects unless includeInactive is set.
		/// </summary>
		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T c = t.gameObject.GetComponent<T>();
				if (c != null) return c;
			}
			return default;
		}

		internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));

		public void SendMessage(string method, object value)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToList())
				Engine.Message(b, method, value);
		}

		/// <summary>
		/// The name is matched whole, so a slash is not read as a hierarchy path as it is in
		/// Unity's GameObject.Find.
		/// </summary>
		public static GameObject Find(string name) => Engine.scene.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		public static GameObject FindWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
		/// <summary>
		/// A tag that is not defined just gives an empty array here, unlike Unity, which throws for
		/// an undefined tag.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public bool CompareTag(string t) => gameObject.CompareTag(t);
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();

		// Called on the copy made by Instantiate, with the map from original parts to copied ones.
		internal virtual void Copied(Dictionary<Object, Object> map) { }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, due = Time.time + time });
		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(p => p.target == this && p.method == methodName);
	}
}
