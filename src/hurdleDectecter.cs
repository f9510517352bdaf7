/*
 * On collision with an object tagged hurdle or TrafficCar, vibrates and calls GameOver once, using
 * trackGameObjects.crashed to ignore later hits.
 */
using UnityEngine;

public class hurdleDectecter : MonoBehaviour {

void Start () {
	
	}
	
	void Update () {
	
	}

	void OnCollisionEnter(Collision other){
		 if(other.gameObject.tag =="hurdle" || other.gameObject.tag =="TrafficCar"){
			if(!GameObject.Find("Track").GetComponent<trackGameObjects>().crashed){
			GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;
			Handheld.Vibrate();
			GameObject.Find("Track").GetComponent<trackGameObjects>().GameOver();
			}
		}
	}
}
