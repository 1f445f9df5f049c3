// Stand-in for the Unity engine, written from what the game's scripts call: objects, components and
// the scene they live in. Objects made with new GameObject are prefabs; Instantiate puts copies in
// the scene.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			GameObject copy = source.Copy();
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Add(copy);
			Host.Say("spawn: " + copy.name + " at " + position);
			if (original is GameObject) {
				return copy as T;
			}
			return copy.components[source.components.IndexOf(original as Component)] as T;
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		/// <summary>
		/// Only a GameObject is ever removed; a component passed here is ignored, unlike Unity,
		/// which removes the component from its object.
		/// </summary>
		public static void Destroy(Object obj, float t)
		{
			if (obj is GameObject) {
				Host.doomed.Add(((GameObject)obj, Time.time + t));
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject obj in Host.scene) {
				if (type.IsInstanceOfType(obj)) {
					found.Add(obj);
				}
				foreach (Component component in obj.components) {
					if (type.IsInstanceOfType(component)) {
						found.Add(component);
					}
				}
			}
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) {
				result.SetValue(found[i], i);
			}
			return (Object[])result;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool inScene = false;
		public Transform transform;

		/// <summary>
		/// A new object stays out of the scene until Instantiate or Host.Add brings it in, unlike
		/// Unity, where new GameObject appears in the active scene at once.
		/// </summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
		}

		public T GetComponent<T>()
		{
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default(T);
		}

		/// <summary>
		/// Builds the component with new and sends it no Awake, unlike Unity, which calls Awake as
		/// the component is added.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// Calls the scripts' method of that name, as a mouse press calls OnMouseDown.
		/// </summary>
		public void SendMessage(string methodName)
		{
			// A method that no script has is passed over silently, unlike Unity, whose default
			// requires a receiver and logs an error.
			Host.Message(this, methodName, null);
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component component in components) {
				copy.components.Add(component.CopyTo(copy));
			}
			foreach (Transform child in transform.children) {
				child.gameObject.Copy().transform.Attach(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		// Field by field, as Unity copies a prefab: references to other objects stay, arrays of
		// values are copied.
		internal Component CopyTo(GameObject owner)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			for (Type type = GetType(); type != typeof(Component); type = type.BaseType) {
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (field.GetValue(copy) is Array values && values.GetType().GetElementType().IsValueType) {
						field.SetValue(copy, values.Clone());
					}
				}
			}
			return copy;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started = false;

		public static void print(object message)
		{
			Host.Say("print: " + message);
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 keptPosition = position;
				Quaternion keptRotation = rotation;
				Attach(value);
				position = keptPosition;
				rotation = keptRotation;
			}
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		/// <summary>
		/// Turns about an axis of its own by an angle in radians.
		/// </summary>
		public void RotateAroundLocal(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle * 180f / (float)Math.PI, axis);
		}

		public void SetPositionAndRotation(Vector3 position, Quaternion rotation)
		{
			this.position = position;
			this.rotation = rotation;
		}

		internal void Attach(Transform newParent)
		{
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
		}
	}
}
