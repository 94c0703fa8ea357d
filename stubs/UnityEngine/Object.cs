// Stand-in for the Unity engine: objects, their components and the messages sent to them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// takes effect at the end of the frame
		public static void Destroy (Object obj)
		{
			Engine.destroyed.Add ((GameObject) obj);
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }
	public enum Space { World, Self }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		// a new object goes into the scene being built
		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.Find (o => o.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return Engine.objects.FindAll (o => o.tag == tag).ToArray ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T) AddComponent (typeof (T));
		}

		// what the component requires is added first
		Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (GetComponent (r.type) == null) AddComponent (r.type);
			Component c = (Component) Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T) GetComponent (typeof (T));
		}

		public Component GetComponent (Type type)
		{
			return components.Find (c => type.IsInstanceOfType (c));
		}

		public Component GetComponent (string type)
		{
			return components.Find (c => c.GetType ().Name == type);
		}

		internal List<MonoBehaviour> Behaviours ()
		{
			return components.OfType<MonoBehaviour> ().ToList ();
		}

		// calls the method on every script of the object that has it, public or not
		public void SendMessage (string methodName, SendMessageOptions options)
		{
			foreach (MonoBehaviour b in Behaviours ()) Engine.Call (b, methodName);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }
		public Component GetComponent (string type) { return gameObject.GetComponent (type); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		// along the object's own axes, or the world's
		public void Translate (Vector3 translation, Space relativeTo = Space.Self) { position += relativeTo == Space.World ? translation : rotation * translation; }
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }

		// degrees, about the object's own axes
		public void Rotate (float x, float y, float z) { rotation = rotation * Quaternion.Euler (x, y, z); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;
	}

	public class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent (Type type) { this.type = type; }
	}
}
