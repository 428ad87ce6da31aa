// Stand-in for the Unity player loop: the objects of the scene, its loading, the frame and the trigger physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<string> compose; // the host composes the named scene's objects
		internal static string levelToLoad;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Load(string level)
		{
			objects.Clear();
			touching.Clear();
			compose(level);
			StartNew();
		}

		public static void Frame()
		{
			StartNew();
			Send("FixedUpdate");
			Physics();
			Send("Update");
			Send("LateUpdate");
			Input.keys.Clear();
			if (levelToLoad == null) return;
			string level = levelToLoad;
			levelToLoad = null;
			Load(level);
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		// UnityScript's Main runs just before Start
		static void StartNew()
		{
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
			{
				behaviour.started = true;
				behaviour.Call("Main");
				behaviour.Call("Start");
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours()) behaviour.Call(message);
		}

		// the colliders of objects with a Rigidbody against every other one; OnTriggerEnter on the first frame of an overlap
		static void Physics()
		{
			var colliders = objects.Select(o => o.collider).Where(c => c != null).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (Collider body in colliders.Where(c => c.GetComponent(typeof(Rigidbody)) != null))
				foreach (Collider other in colliders.Where(c => c != body && Overlap(body.transform, c.transform)))
					if (now.Add((body, other)) && !touching.Contains((body, other)))
					{
						body.gameObject.Call("OnTriggerEnter", other);
						other.gameObject.Call("OnTriggerEnter", body);
					}
			touching = now;
		}

		static bool Overlap(Transform a, Transform b)
		{
			Vector3 distance = a.position - b.position, size = a.lossyScale + b.lossyScale;
			return Math.Abs(distance.x) * 2 < size.x && Math.Abs(distance.y) * 2 < size.y && Math.Abs(distance.z) * 2 < size.z;
		}
	}
}
