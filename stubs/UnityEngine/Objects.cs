// Stand-in for the Unity engine: objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public bool CompareTag(string tag) => gameObject.CompareTag(tag);
	}

	public class MonoBehaviour : Component
	{
		internal bool m_started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(routine);

		public static void print(object message) => Console.WriteLine(message);
	}

	public class StateMachineBehaviour
	{
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal List<Component> m_components = new List<Component>();

		public Transform transform { get; }

		public bool activeSelf { get; private set; } = true;

		// A child is active only while its parents are
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			// Only the flag changes in this stub. Unity also sends OnEnable or OnDisable to the
			// object's scripts.
			activeSelf = value;
		}

		// Awake runs as the component is added
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			m_components.Add(component);
			if (component is MonoBehaviour script)
			{
				Engine.Send(script, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() => m_components.OfType<T>().FirstOrDefault();

		public bool CompareTag(string tag) => this.tag == tag;

		/// <summary>
		/// An undefined tag gives null, or an empty array, in this stub, unlike Unity, which
		/// throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// World = parent's position + parent's rotation * local
		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : parent.rotation.Inverse() * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : parent.rotation.Inverse() * value;
		}

		public Vector3 eulerAngles
		{
			get => rotation.eulerAngles;
			set => rotation = Quaternion.Euler(value);
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}
}
