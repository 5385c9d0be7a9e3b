// Stand-in for the Unity engine's Object.Instantiate: copies a hierarchy and the serialized fields of
// its components (public or [SerializeField], as Unity serializes them), pointing references inside
// the copy at the copy; Awake runs once the copy is complete.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Cloner
	{
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original is Component oc ? oc.gameObject : original as GameObject;
			// Any other Object, such as a Material or ScriptableObject, comes back uncopied here,
			// while Unity returns a copy of it.
			if (src == null) return original;
			var map = new Dictionary<Object, Object>();
			Runtime.BeginBuild();
			GameObject copy;
			try
			{
				copy = CopyTree(src, null, map);
				foreach (var pair in map)
					if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
				if (position.HasValue) copy.transform.position = position.Value;
				if (rotation.HasValue) copy.transform.rotation = rotation.Value;
				copy.name = src.name + "(Clone)";
			}
			finally { Runtime.EndBuild(); }
			return original is Component ? map[original] : copy;
		}

		internal static void Parent(Object o, Transform parent)
		{
			GameObject go = o is Component c ? c.gameObject : o as GameObject;
			if (go != null && parent != null) go.transform.SetParent(parent, false);
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(src.name, src.transform.GetType());
			go.m_ActiveSelf = src.m_ActiveSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			map[src] = go;
			map[src.transform] = go.transform;
			CopyFields(src.transform, go.transform, map);
			if (parent != null) go.transform.SetParent(parent, false);
			foreach (Component c in src.m_Components)
			{
				if (c is Transform || c.m_Destroyed) continue;
				map[c] = go.AddComponent(c.GetType());
			}
			foreach (Transform child in src.transform.m_Children) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			for (Type t = src.GetType(); t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!Serialized(f)) continue;
					f.SetValue(dst, CopyValue(f.GetValue(src), map));
				}
			}
		}

		static bool Serialized(FieldInfo f)
		{
			if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) return false;
			if (typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
			return f.IsPublic || f.IsDefined(typeof(SerializeField));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string) return v;
			if (v is Array a)
			{
				Array na = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList nl = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) nl.Add(CopyValue(e, map));
				return nl;
			}
			if (t.IsValueType) return v;
			if (t.IsDefined(typeof(SerializableAttribute)) && t.GetConstructor(Type.EmptyTypes) != null)
			{
				object n = Activator.CreateInstance(t);
				CopyFields(v, n, map);
				return n;
			}
			// An instance of a class without [Serializable] is shared with the copy here; Unity
			// does not serialize such a field, so its copy keeps its own initial value.
			return v;
		}
	}
}
