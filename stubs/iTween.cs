// Stand-in for iTween, the third-party tween plug-in: Hash, and MoveTo of the y value with the
// elastic ease-out, the only ones the game uses. The engine stand-in has no parenting, so "islocal"
// moves the same local y.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	public enum EaseType { easeOutElastic }

	float from;
	float to;
	float duration;
	float elapsed;

	public static Hashtable Hash(params object[] args){
		Hashtable hash = new Hashtable();
		for(int i = 0; i + 1 < args.Length; i += 2){
			hash[args[i]] = args[i + 1];
		}
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args){
		iTween tween = target.AddComponent<iTween>();
		tween.from = target.transform.localPosition.y;
		tween.to = (float)args["y"];
		tween.duration = (float)args["time"];
	}

	void Update(){
		elapsed += Time.deltaTime;
		float t = Math.Min(elapsed / duration, 1);
		Vector3 position = transform.localPosition;
		transform.localPosition = new Vector3(position.x, from + (to - from) * easeOutElastic(t), position.z);
		if(t >= 1){
			Destroy(this);
		}
	}

	// Overshoots the end, then settles on it in shrinking swings.
	static float easeOutElastic(float t){
		if(t >= 1){
			return 1;
		}
		return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
	}
}
