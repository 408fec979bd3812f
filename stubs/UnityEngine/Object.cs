// Stand-in for UnityEngine's Object, GameObject, Component, Behaviour, MonoBehaviour and Transform:
// only the members that the scripts call, written from Unity's documented behaviour. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string nombre;
		internal bool destroyed;

		public virtual string name { get { return nombre; } set { nombre = value; } }

		// A destroyed object equals null and is false, as in Unity.
		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }

		// Takes effect at the end of the frame; a GameObject takes its components and children along.
		public static void Destroy(Object obj)
		{
			if (obj != null && !Engine.toDestroy.Contains(obj)) Engine.toDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : target as GameObject;
			if (go != null) go.kept = true;
		}

		public static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			// Only a GameObject is accepted here, so passing a Component throws
			// InvalidCastException, whereas Unity clones that component's object and returns the
			// clone's component. The copy also takes no children. MemberwiseClone leaves each
			// component's reference fields shared with the original and keeps the Transform's
			// parent, whereas Unity gives a root clone with its serialized fields copied.
			GameObject src = (GameObject)original, copy = new GameObject(src.name + "(Clone)");
			copy.tag = src.tag;
			copy.active = src.active;
			copy.components.Clear();
			foreach (Component c in src.components)
			{
				Component nuevo = (Component)c.MemberwiseClone();
				nuevo.gameObject = copy;
				if (nuevo is MonoBehaviour mb) mb.started = false;
				copy.components.Add(nuevo);
			}
			return copy;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Engine.objects)
				if (go.active && !go.destroyed)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) found.Add(c);
			Array typed = Array.CreateInstance(type, found.Count);
			Array.Copy(found.ToArray(), typed, found.Count);
			return (Object[])typed;
		}

		public override bool Equals(object o) { return o is Object obj ? this == obj : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public bool active = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components) if (c is T t && !c.destroyed) return t;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		// The type is looked up by name in the loaded assemblies, as Unity 4 does.
		public Component AddComponent(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className) ?? a.GetType("UnityEngine." + className);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return AddComponent(t);
			}
			Engine.Log("error AddComponent: class '" + className + "' not found");
			return null;
		}

		Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the method on every script of the object, public or not, enabled or not.
		public void SendMessage(string methodName, object value = null)
		{
			// Unity sends no message to an inactive GameObject, but this loop runs whatever the
			// object's active flag is.
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = Engine.FindMethod(c.GetType(), methodName);
				if (m == null) continue;
				received = true;
				ParameterInfo[] ps = m.GetParameters();
				if (ps.Length == 0) Engine.Call(c, m);
				else if (ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
					Engine.Call(c, m, value);
				else Engine.Log("error Failed to call function " + methodName + " of class " + c.GetType().Name);
			}
			if (!received) Engine.Log("error SendMessage " + methodName + " has no receiver!");
		}

		// An active object by name, or by a path a/b/c through the transform parents.
		public static GameObject Find(string name)
		{
			string[] parts = name.Split('/');
			foreach (GameObject go in Engine.objects)
			{
				if (!go.active || go.destroyed) continue;
				Transform t = go.transform;
				int i = parts.Length - 1;
				while (i >= 0 && t != null && t.name == parts[i]) { t = t.parent; i--; }
				if (i < 0) return go;
			}
			return null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Animation animation { get { return gameObject.animation; } }
		public Light light { get { return gameObject.light; } }
		public Collider collider { get { return gameObject.collider; } }
		public Camera camera { get { return gameObject.camera; } }
		public ParticleEmitter particleEmitter { get { return gameObject.particleEmitter; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>
		/// Returns nothing, whereas Unity returns a Coroutine that can be yielded on or stopped.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Coroutine co = new Engine.Coroutine { owner = this, routine = routine };
			if (co.Advance()) Engine.coroutines.Add(co);
		}

		public static void print(object message)
		{
			Engine.Log("print " + message);
		}
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		Transform padre;
		public Vector3 localScale = Vector3.one;

		// In world space; a child keeps its position and rotation relative to its parent.
		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.position + padre.rotation * localPosition; }
			set { localPosition = padre == null ? value : Inversa(padre.rotation) * (value - padre.position); }
		}

		public Quaternion rotation
		{
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value : Inversa(padre.rotation) * value; }
		}

		// Setting it keeps the world pose, as Unity does.
		public Transform parent
		{
			get { return padre; }
			// Only position and rotation are carried over and localScale stays as it was, whereas
			// Unity also keeps the world scale.
			set { Vector3 p = position; Quaternion r = rotation; padre = value; position = p; rotation = r; }
		}

		static Quaternion Inversa(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		public void Translate(Vector3 translation, Space relativeTo = Space.Self)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
		{
			Translate(new Vector3(x, y, z), relativeTo);
		}

		public void Rotate(Vector3 eulerAngles)
		{
			rotation = rotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
		}

		public void Rotate(float x, float y, float z)
		{
			Rotate(new Vector3(x, y, z));
		}

		public void LookAt(Vector3 worldPosition)
		{
			rotation = Quaternion.LookRotation(worldPosition - position);
		}
	}
}
