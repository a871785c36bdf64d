// Stand-in for the Unity engine, which can't be had here: only what src/ and the start call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using static System.Reflection.BindingFlags;

namespace UnityEngine{

	public class GameObject{
		public string tag;
		public bool activeSelf = true;
		public Transform transform = new ();
		List<Component> components = new ();

		public void SetActive(bool value){
			activeSelf = value;
		}
		public T GetComponent<T>() where T : Component{
			return components.OfType<T> ().FirstOrDefault ();
		}
		public T AddComponent<T>() where T : Component, new(){
			var component = new T { gameObject = this };
			components.Add (component);
			return component;
		}
		/// <summary>
		/// Unlike Unity, which logs an error when no component has a method of that name, this stub
		/// skips it silently.
		/// </summary>
		public void SendMessage(string name, object value = null){
			foreach (var component in components)
				component.Call (name, value);
		}
	}

	public class Transform{
		public Vector3 position;
	}

	public class Component{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		// Calls a public or private method, as Unity sends its messages.
		internal void Call(string name, object value = null){
			var method = GetType ().GetMethod (name, Public | NonPublic | Instance);
			method?.Invoke (this, method.GetParameters ().Length == 0 ? null : new [] { value });
		}
	}

	public class Collider : Component{
		public bool enabled = true;
	}

	public class Collision{
		public GameObject gameObject;
	}

	public class AudioSource : Component{
		public bool isPlaying;
		public void Play(){
			isPlaying = true;
		}
		public void Stop(){
			isPlaying = false;
		}
	}

	public class Animator : Component{
		Dictionary<string, bool> bools = new ();
		public void SetBool(string name, bool value){
			bools [name] = value;
		}
		public bool GetBool(string name){
			return bools.GetValueOrDefault (name);
		}
	}

	public static class Time{
		public static float deltaTime;
	}

	public class WaitForSeconds(float seconds){
		public float seconds = seconds;
	}

	public static class Application{
		public static string loadedLevelName;
		/// <summary>
		/// Unity also destroys the old scene's objects. This stub only renames the level and stops
		/// Frame from calling every existing behaviour.
		/// </summary>
		public static void LoadLevel(string name){
			loadedLevelName = name;
			MonoBehaviour.live.Clear ();
		}
	}

	public class MonoBehaviour : Component{
		internal static List<MonoBehaviour> live = new ();
		Dictionary<IEnumerator, float> waits = new ();

		public MonoBehaviour(){
			live.Add (this);
		}
		public void StartCoroutine(IEnumerator routine){
			if (routine.MoveNext ())
				waits [routine] = (routine.Current as WaitForSeconds)?.seconds ?? 0;
			else
				waits.Remove (routine);
		}
		// One frame of the player loop.
		public static void Frame(float deltaTime){
			Time.deltaTime = deltaTime;
			foreach (var behaviour in live.ToList ())
				behaviour.Call ("Update");
			foreach (var behaviour in live.ToList ())
				foreach (var routine in behaviour.waits.Keys.ToList ())
					if (live.Contains (behaviour) && (behaviour.waits [routine] -= deltaTime) <= 0)
						behaviour.StartCoroutine (routine);
			foreach (var behaviour in live.ToList ())
				behaviour.Call ("LateUpdate");
		}
	}
}
