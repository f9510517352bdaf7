// The engine's part: the scene that a Unity scene file holds (the objects, their scripts and the
// wiring), and the player's actions on it. The program and the tests both build the game here.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scene {

	// An empty engine, new GameManager state, then the scene; its scripts' Start runs at once.
	public static void Build(){
		// Reset empties the object list, pending coroutines and Invokes, PlayerPrefs and the
		// loaded level, and sets the clock to 0. The new GameManager is needed because Instance is
		// a separate static whose fields Reset does not touch.
		Engine.Reset();
		GameManager.Instance = new GameManager();

		carSelection selection = Make("carSelection").AddComponent<carSelection>();
		selection.cars = new[] { Make("car1"), Make("car2", false) };
		selection.locks = new[] { Make("lock1"), Make("lock2") };
		selection.okBtn = Make("okBtn");
		// SendMessage on the target calls the named method on each behaviour of carSelection's own
		// object, and a behaviour without that method is skipped.
		Button(Make("leftBtn"), "leftBtnFunc", selection.gameObject);
		Button(Make("rightBtn"), "rightBtnFunc", selection.gameObject);
		Button(selection.okBtn, "carSelect", selection.gameObject);

		trackGameObjects track = Make("Track").AddComponent<trackGameObjects>();
		track.flyBtn = Make("flyBtn");
		track.controls = Make("Controls");
		track.gameOverPanel = Make("GameOver", false);
		track.levelCompletePanel = Make("LevelComplete", false);

		// secCar starts inactive, so GameObject.Find skips it until something activates it, though
		// Get still finds it.
		GameObject firstCar = Make("firstCar"), secCar = Make("secCar", false);
		firstCar.AddComponent<Rigidbody>();
		secCar.AddComponent<Rigidbody>();
		firstCar.AddComponent<hurdleDectecter>();
		// collisionDetector compares by reference against track.carCollider, so only the
		// "Colliders" collider counts as the car there, not WingLeftBox or WingRightBox.
		track.carCollider = Solid("Colliders", "Untagged");
		Solid("WingLeftBox", "Untagged");
		Solid("WingRightBox", "Untagged");

		Make("Plane").AddComponent<PLANEGAMEOVER>().fire = Make("fire", false);
		Solid("hurdle", "hurdle");
		Solid("water", "water");
		Solid("trafficCar", "TrafficCar");
		Solid("tree", "Untagged");

		Make("CamZone").AddComponent<changeCamHeight>();
		GameObject rcccam = Make("RCCMainCamera");
		rcccam.AddComponent<RCCCarCamera>().height = 5;
		Make("Ring1").AddComponent<ringCountScript>();
		Make("Ring2").AddComponent<ringCountScript>();

		deliveryPoint delivery = Make("DeliveryPoint").AddComponent<deliveryPoint>();
		delivery.rcccam = rcccam;
		// The cameras are made in order, so cam i is delivery.cams[i].
		delivery.cams = Enumerable.Range(0, 5).Select(i => Make("cam" + i, false)).ToArray();
		delivery.firstCar = firstCar;
		delivery.secCar = secCar;
		GameObject ads = Make("ads");
		// Out of the list, Frame never runs it and Get cannot find it, but each Instantiate copy,
		// "ads(Clone)", does join the scene.
		Engine.objects.Remove(ads); // a prefab: an asset, not in the scene
		delivery.ads = ads.transform;
		delivery.adPar = Make("adPar");
		Make("PakingPoint").AddComponent<collisionDetector>();
		Make("Indication").AddComponent<hideIndication>().transform.localPosition = new Vector3(0, 10, 0);

		// This frame runs at time 0 before any action is read: each active behaviour gets Start,
		// then Update. Behaviours on inactive objects stay unstarted until a later frame finds
		// them active.
		Engine.Frame();
	}

	/// <summary>
	/// The GameObject constructor already adds the object to Engine.objects, so inactive objects
	/// are in the scene too.
	/// </summary>
	static GameObject Make(string name, bool active = true){
		GameObject gameObject = new GameObject(name);
		gameObject.SetActive(active);
		return gameObject;
	}

	static Collider Solid(string name, string tag){
		GameObject gameObject = Make(name);
		gameObject.tag = tag;
		return gameObject.AddComponent<Collider>();
	}

	static void Button(GameObject gameObject, string message, GameObject target){
		tk2dButton button = gameObject.AddComponent<tk2dButton>();
		button.messageName = message;
		button.targetObject = target;
	}

	// One of the player's actions, as the README lists them.
	public static void Act(string line){
		// A null separator splits on any whitespace, and RemoveEmptyEntries drops the gaps, so "
		// wait   1 " gives ["wait", "1"]. A blank line gives no words and becomes "". A missing
		// operand throws, and Program prints the message.
		string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		switch(word.Length == 0 ? "" : word[0]){
			case "": break;
			case "click": Get(word[1]).GetComponent<tk2dButton>().Click(); break;
			// "enter" passes the second object's Collider, which is null if it has none. "hit"
			// wraps the second object in a Collision.
			case "enter": Get(word[1]).SendMessage("OnTriggerEnter", Get(word[2]).GetComponent<Collider>()); break;
			case "hit": Get(word[1]).SendMessage("OnCollisionEnter", new Collision(Get(word[2]))); break;
			// Step rounds to whole 0.1 s frames: "wait 0.7" runs 7 frames, and "wait 0.04" runs
			// none.
			case "wait": Engine.Step(Number(word[1])); break;
			case "set": PlayerPrefs.SetInt(word[1], int.Parse(word[2])); break;
			case "move": Get(word[1]).transform.localPosition = new Vector3(Number(word[2]), Number(word[3]), Number(word[4])); break;
			case "send": Get(word[1]).SendMessage(word[2]); break;
			case "show": Show(word[1]); break;
			default: Console.WriteLine("unknown action: " + line); break;
		}
	}

	// Inactive objects too.
	public static GameObject Get(string name){
		// Unlike GameObject.Find, this ignores the active flag, and the first object with the name
		// wins.
		return Engine.objects.Find(o => o.name == name) ?? throw new ArgumentException("no object " + name);
	}

	static float Number(string text){
		// The invariant culture makes "0.5" parse the same under any system locale.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	// What the Inspector shows: active or not, then each component's public fields.
	static void Show(string name){
		// These two names are checked first, so a scene object named either of them cannot be
		// shown.
		if(name == "GameManager"){
			Fields(GameManager.Instance);
		}else if(name == "PlayerPrefs"){
			foreach(var pref in PlayerPrefs.values){
				Console.WriteLine("  " + pref.Key + ": " + pref.Value);
			}
			Console.WriteLine("  loaded level: " + Text(Application.loadedLevelName));
		}else{
			GameObject gameObject = Get(name);
			Console.WriteLine(gameObject.name + (gameObject.activeSelf ? " (active)" : " (inactive)") + ", tag " + gameObject.tag);
			foreach(Component component in gameObject.GetComponents<Component>()){
				Fields(component);
			}
		}
	}

	static void Fields(object target){
		Console.WriteLine("  " + target.GetType().Name);
		// Only fields are printed, not properties, which is why the caller prints name and tag
		// itself. A Transform, for example, lists localPosition and localEulerAngles.
		foreach(FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)){
			Console.WriteLine("    " + field.Name + ": " + Text(field.GetValue(target)));
		}
	}

	static string Text(object value){
		if(value == null){
			return "None";
		}
		// A component prints as its object's name, so carCollider shows "Colliders". Arrays
		// recurse, so cars shows "[car1, car2]". A Vector3 prints through its own ToString as "(0,
		// 10, 0)".
		if(value is Object unityObject){
			return unityObject is Component component ? component.gameObject.name : unityObject.name;
		}
		if(value is Array array){
			return "[" + string.Join(", ", array.Cast<object>().Select(Text)) + "]";
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
