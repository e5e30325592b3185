// Stand-in for Unity's GameObject: tag, active state, components, messages and tag searches.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";

		internal readonly List<Component> components = new List<Component>();

		internal bool isAsset;

		public Transform transform { get; }

		public GameObject gameObject => this;

		public bool activeSelf { get; internal set; } = true;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.Attach(this);
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>True while this object and all its parents are active and it stands in the scene,
		/// not in a prefab.</summary>
		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (!t.gameObject.activeSelf || t.gameObject.isAsset || t.gameObject.destroyed)
						return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			Engine.Refresh(this);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component component = AddComponentUnstarted(type);
			SerializationDefaults(component);
			Engine.Refresh(this);
			return component;
		}

		internal Component AddComponentUnstarted(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.Attach(this);
			components.Add(component);
			return component;
		}

		/// <summary>Unity's serializer leaves no serialized string or array null.</summary>
		static void SerializationDefaults(Component component)
		{
			for (Type type = component.GetType(); type != null && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false) || field.GetValue(component) != null)
						continue;
					if (field.FieldType == typeof(string))
						field.SetValue(component, "");
					else if (field.FieldType.IsArray)
						field.SetValue(component, Array.CreateInstance(field.FieldType.GetElementType(), 0));
				}
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		/// <summary>Calls the named method on every script of this active object, disabled ones
		/// included as in Unity, with the argument where the method takes one.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
			{
				if (!(component is MonoBehaviour script) || script.destroyed || !activeInHierarchy)
					continue;
				MethodInfo method = Engine.FindMethod(script.GetType(), methodName);
				if (method == null)
					continue;
				Engine.CallOn(script, method, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}
}
