// Stand-in for the Unity engine (UnityEngine). It is not the engine: it holds only the members the
// game's scripts call, and Engine, a small runner that does the engine's part: the scene's objects,
// a clock stepped frame by frame, Start and Update, coroutines, Invoke and SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {
}

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z){
			this.x = x; this.y = y; this.z = z;
		}

		public override string ToString(){
			return string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	// Holds the rotation as the euler angles it was made from: the stand-in does no rotation maths.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler){
			return new Quaternion { eulerAngles = euler };
		}
	}

	public class Object {
		public string name { get; set; }

		// Copies the object, not its scripts, as "<name>(Clone)" at the given place.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation){
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.localPosition = position;
			copy.transform.localEulerAngles = rotation.eulerAngles;
			return original is GameObject ? copy : copy.transform;
		}

		public static void Destroy(Object obj){
			if(obj is GameObject gameObject){
				Engine.objects.Remove(gameObject);
			}else{
				((Component)obj).gameObject.components.Remove((Component)obj);
			}
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name){
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive(bool value){
			active = value;
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component {
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SendMessage(string methodName, object value = null){
			foreach(MonoBehaviour behaviour in GetComponents<MonoBehaviour>()){
				behaviour.Call(methodName, value);
			}
		}

		// Like the engine's, this finds active objects only.
		public static GameObject Find(string name){
			return Engine.objects.Find(o => o.active && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
	}

	// The stand-in has no parenting, so local and world space are the same.
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
	}

	public class Collider : Component {
	}

	public class Collision {
		public readonly GameObject gameObject;

		public Collision(GameObject gameObject){
			this.gameObject = gameObject;
		}
	}

	// No physics runs: the forces added are summed in force.
	public class Rigidbody : Component {
		public bool isKinematic;
		public Vector3 force;

		public void AddForce(float x, float y, float z){
			force = new Vector3(force.x + x, force.y + y, force.z + z);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print(object message){
			Console.WriteLine(message);
		}

		public void StartCoroutine(IEnumerator routine){
			Engine.Resume(this, routine);
		}

		public void StartCoroutine(string methodName, object value = null){
			Call(methodName, value);
		}

		public void Invoke(string methodName, float time){
			Engine.Schedule(this, null, methodName, time);
		}

		// Calls the named method, private ones too; one that returns IEnumerator runs as a coroutine.
		internal void Call(string methodName, object value){
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(method == null){
				return;
			}
			object result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new object[] { value });
			if(result is IEnumerator routine){
				StartCoroutine(routine);
			}
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.frameTime; } }
	}

	public static class PlayerPrefs {
		public static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key){
			return values.GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value){
			values[key] = value;
		}
	}

	// No other scene is loaded: the stand-in remembers the name and says so.
	public static class Application {
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(string name){
			loadedLevelName = name;
			Console.WriteLine("LoadLevel " + name);
		}
	}

	// The device: says that it vibrated.
	public static class Handheld {
		public static void Vibrate(){
			Console.WriteLine("Handheld.Vibrate");
		}
	}

	// The engine's part: the scene's objects and the clock that runs their scripts.
	public static class Engine {
		public const float frameTime = 0.1f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Task> tasks = new List<Task>();
		static int frames;

		// A coroutine waiting to resume, or an Invoke waiting to be called.
		class Task {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public float due;
		}

		// An empty scene at time 0 with no prefs.
		public static void Reset(){
			objects.Clear();
			tasks.Clear();
			PlayerPrefs.values.Clear();
			Application.loadedLevelName = null;
			frames = 0;
			Time.time = 0;
		}

		// Runs the game for the given time, frame by frame.
		public static void Step(float seconds){
			for(int i = (int)Math.Round(seconds / frameTime); i > 0; i--){
				frames++;
				Time.time = frames * frameTime;
				Frame();
			}
		}

		// One frame: Start once, then Update, on active behaviours; then due coroutines and Invokes.
		public static void Frame(){
			foreach(GameObject gameObject in objects.ToArray()){
				foreach(MonoBehaviour behaviour in gameObject.GetComponents<MonoBehaviour>()){
					if(gameObject.activeSelf && behaviour.enabled && objects.Contains(gameObject)){
						if(!behaviour.started){
							behaviour.started = true;
							behaviour.Call("Start", null);
						}
						behaviour.Call("Update", null);
					}
				}
			}
			foreach(Task task in tasks.Where(t => t.due <= Time.time + 0.001f).ToArray()){
				tasks.Remove(task);
				if(task.routine != null){
					Resume(task.owner, task.routine);
				}else{
					task.owner.Call(task.method, null);
				}
			}
		}

		// Runs a coroutine up to its next yield and waits as it says: a WaitForSeconds, else a frame.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine){
			if(routine.MoveNext()){
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				Schedule(owner, routine, null, wait == null ? 0 : wait.seconds);
			}
		}

		internal static void Schedule(MonoBehaviour owner, IEnumerator routine, string method, float delay){
			tasks.Add(new Task { owner = owner, routine = routine, method = method, due = Time.time + delay });
		}
	}
}
