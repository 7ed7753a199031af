// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour): scene objects and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		public static implicit operator bool(Object o) => o is not null && !o.destroyed;
		public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static Object Instantiate(Object original) => Engine.Clone(original, null, default);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Clone(original, position, rotation);
		public static void Destroy(Object obj, float t = 0) { if (obj is not null) Engine.doomed.Add((obj, Engine.Now + t)); }
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.go ?? (GameObject)target).keep = true;
		public static Object[] FindObjectsOfType(Type type)
		{
			var r = new List<Object>();
			foreach (var g in Engine.all) if (g.activeInHierarchy) foreach (var c in g.comps) if (type.IsInstanceOfType(c)) r.Add(c);
			return r.ToArray();
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> comps = new();
		internal bool self = true, asset, keep;
		public string tag = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject => this;
		public GameObject(string name) { this.name = name; transform = new Transform { go = this }; comps.Add(transform); Engine.all.Add(this); }
		public bool activeSelf => self;
		public bool activeInHierarchy => self && !destroyed && (transform.parent is null || transform.parent.go.activeInHierarchy);
		public bool active { get => activeInHierarchy; set => SetActive(value); }
		public void SetActive(bool value) { if (self == value) return; self = value; Engine.Sync(this, true); }
		public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default; }
		public T AddComponent<T>() where T : Component, new() { var c = new T(); Attach(c); return c; }
		internal void Attach(Component c) { c.go = this; comps.Add(c); if (c is MonoBehaviour m) Engine.Sync(m); }
		public Camera camera => GetComponent<Camera>();
		public Renderer renderer => GetComponent<Renderer>();
		public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool got = false;
			foreach (var c in comps.ToArray()) if (c is MonoBehaviour m && Engine.Send(m, methodName, value)) got = true;
			if (!got && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
		public static GameObject Find(string name) => Engine.all.Find(g => g.name == name && g.activeInHierarchy);
		public static GameObject FindGameObjectWithTag(string tag) => Engine.all.Find(g => g.tag == tag && g.activeInHierarchy);
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public override string name { get => go.name; set => go.name = value; }
		public Renderer renderer => go.renderer;
		public T GetComponent<T>() => go.GetComponent<T>();
		public void SendMessage(string methodName, SendMessageOptions options) => go.SendMessage(methodName, null, options);
		internal virtual void Cloned() { }
	}

	public class Behaviour : Component
	{
		internal bool en = true;
		public bool enabled { get => en; set { if (en == value) return; en = value; if (this is MonoBehaviour m) Engine.Sync(m); } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, on, started;
		public void StartCoroutine(IEnumerator routine) => Engine.StartCo(this, routine);
		public static void print(object message) => Debug.Log(message);
	}

	public sealed class Transform : Component, IEnumerable
	{
		internal Transform() { }
		Transform up;
		internal readonly List<Transform> kids = new();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;
		/// <summary>
		/// Setting the parent keeps the local position, rotation and scale, so the world pose
		/// changes; Unity's parent setter keeps the world pose instead.
		/// </summary>
		public Transform parent
		{
			get => up;
			set
			{
				if (ReferenceEquals(up, value)) return;
				up?.kids.Remove(this);
				up = value;
				value?.kids.Add(this);
				if (value is not null && value.go.asset) Engine.MakeAsset(go);
				Engine.Sync(go, true);
			}
		}
		public Vector3 position { get => up is null ? localPosition : up.TransformPoint(localPosition); set => localPosition = up is null ? value : up.InverseTransformPoint(value); }
		public Quaternion rotation { get => up is null ? localRotation : up.rotation * localRotation; set => localRotation = up is null ? value : Quaternion.Inverse(up.rotation) * value; }
		public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
		public int childCount => kids.Count;
		public Transform GetChild(int index) => kids[index];
		/// <summary>
		/// Matches only a direct child's exact name; Unity's lookup also accepts a slash-separated
		/// path.
		/// </summary>
		public Transform FindChild(string name) => kids.Find(k => k.name == name);
		public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 worldPosition) { var d = worldPosition - position; if (d != Vector3.zero) rotation = Quaternion.LookRotation(d); }
		public void Translate(Vector3 translation) => position += rotation * translation;

		internal Vector3 TransformPoint(Vector3 p)
		{
			var w = localPosition + localRotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			return up is null ? w : up.TransformPoint(w);
		}

		internal Vector3 InverseTransformPoint(Vector3 p)
		{
			var q = Quaternion.Inverse(localRotation) * ((up is null ? p : up.InverseTransformPoint(p)) - localPosition);
			return new Vector3(q.x / localScale.x, q.y / localScale.y, q.z / localScale.z);
		}
	}
}
