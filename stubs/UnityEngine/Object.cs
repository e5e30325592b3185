// Stand-in for Unity's UnityEngine.Object (the engine is the host and is not rebuilt): names, Destroy
// at the end of the frame, destroyed objects equal to null, and Instantiate copying a GameObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name = "";

		internal bool destroyed;

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (obj is null || obj.destroyed)
				return;
			Engine.ScheduleDestroy(obj, Time.time + t);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = Clone(source);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Refresh(copy);
			if (original is Component component)
				return copy.GetComponent(component.GetType());
			return copy;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Instantiate((Object)original, position, rotation);
		}

		/// <summary>
		/// Copies the object and its children inactive, then points every reference into the
		/// original's hierarchy at the copy's counterpart, as Unity does.
		/// </summary>
		static GameObject Clone(GameObject source)
		{
			var map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map)
				if (pair.Value is Component component && !(component is Transform))
					CopyFields(pair.Key, component, map);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.SetParent(parent);
			copy.transform.position = source.transform.position;
			foreach (Component component in source.components)
				if (!(component is Transform))
					map[component] = copy.AddComponentUnstarted(component.GetType());
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Object from, Component to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					bool serialized = field.IsPublic || field.IsDefined(typeof(SerializeField), false) || type.Assembly == typeof(Object).Assembly;
					if (serialized && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute), false))
						field.SetValue(to, CopyValue(field.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object obj)
				return map.TryGetValue(obj, out Object mapped) ? mapped : obj;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
					copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list)
					copy.Add(CopyValue(item, map));
				return copy;
			}
			// Unity does not serialize dictionaries, so a Unity clone keeps its field
			// initializer's value. This stub copies the entries instead.
			if (value is IDictionary dictionary)
			{
				var copy = (IDictionary)Activator.CreateInstance(value.GetType());
				foreach (DictionaryEntry entry in dictionary)
					copy[entry.Key] = entry.Value;
				return copy;
			}
			return value;
		}

		/// <summary>Unity throws when a destroyed object's engine members are used.</summary>
		internal void CheckAlive()
		{
			if (destroyed)
				throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it.");
		}

		static bool IsNull(Object obj)
		{
			return obj is null || obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
				return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public override bool Equals(object other)
		{
			return other is Object obj ? this == obj : other == null && destroyed;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns only the name. Unity's ToString also adds the type in brackets.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}
}
