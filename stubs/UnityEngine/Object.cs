// Stand-in for the objects of the Unity engine: GameObject, its components and Transform, with only the
// members that the scripts call. Rotation is about z alone; parents are never rotated.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public override string ToString() => name;
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly List<Component> components = new List<Component>();
		public readonly Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Collider collider => (Collider)GetComponent(typeof(Collider));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

		public Component AddComponent(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		// the script or engine type of that name, from the loaded assemblies
		public Component AddComponent(string type) => AddComponent(AppDomain.CurrentDomain.GetAssemblies()
			.Select(a => a.GetType(type) ?? a.GetType("UnityEngine." + type)).First(t => t != null));

		public void SendMessage(string methodName)
		{
			if (!Call(methodName)) Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Call(string methodName, params object[] args)
		{
			bool received = false;
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) received |= behaviour.Call(methodName, args);
			return received;
		}

		// "/A/B/", "A/B" and "A" alike, from the scene's root objects
		public static GameObject Find(string name)
		{
			// A name with no slash matches only a root object here, whereas Unity's Find searches
			// the whole hierarchy for it.
			string[] path = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
			GameObject root = Engine.objects.Find(o => o.transform.parent == null && o.name == path[0]);
			return root?.transform.FindChild(string.Join("/", path.Skip(1)))?.gameObject;
		}

		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			var primitive = new GameObject(type.ToString());
			primitive.AddComponent(typeof(Renderer));
			primitive.AddComponent(typeof(Collider));
			return primitive;
		}
	}

	public enum PrimitiveType { Cube }

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Camera camera => (Camera)GetComponent(typeof(Camera));
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
		public override string ToString() => gameObject.name + " (" + GetType().Name + ")";
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// messages are found by name, public or not
		internal bool Call(string methodName, params object[] args)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method == null || method.GetParameters().Length != args.Length) return false;
			method.Invoke(this, args);
			return true;
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		public readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float angle;

		public Transform parent
		{
			get => parentTransform;
			// Setting the parent keeps localPosition and localScale, so the world position moves,
			// unlike Unity, whose parent setter keeps the world position.
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 lossyScale => parent == null ? localScale : Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + Scale(parent.lossyScale, localPosition);
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 offset = value - parent.position, scale = parent.lossyScale;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		public Vector3 eulerAngles
		{
			get => new Vector3(0, 0, angle);
			set => angle = (value.z % 360 + 360) % 360;
		}

		public Vector3 up
		{
			get => new Vector3((float)-Math.Sin(angle * Math.PI / 180), (float)Math.Cos(angle * Math.PI / 180), 0);
			set => eulerAngles = new Vector3(0, 0, (float)(Math.Atan2(-value.x, value.y) * 180 / Math.PI));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles = new Vector3(0, 0, angle + zAngle);

		public Transform FindChild(string name)
		{
			Transform found = this;
			foreach (string child in name.Split('/', StringSplitOptions.RemoveEmptyEntries))
				found = found?.children.Find(t => t.gameObject.name == child);
			return found;
		}

		static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	}

	public class Renderer : Component
	{
		Material assigned;
		public bool enabled = true;
		public Material material
		{
			get => assigned ??= new Material();
			set => assigned = value;
		}
	}

	public class Collider : Component { public bool isTrigger; }
	public class Rigidbody : Component { }
	public class Camera : Component { public float orthographicSize; }
	public class AudioSource : Component { public float volume = 1; }
	public class Skybox : Component { public Material material; }
	public class Material : Object { public Vector2 mainTextureScale; }
	public class AudioClip : Object { }
	public class GUISkin : Object { }

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
