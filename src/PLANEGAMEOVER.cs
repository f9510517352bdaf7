/*
 * Ends the game once when the plane's trigger meets a hurdle or water, lighting fire only for
 * hurdles.
 */
using UnityEngine;

public class PLANEGAMEOVER : MonoBehaviour {
	public GameObject fire;
	// Use this for initialization
	void Start () {
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag=="hurdle"||other.gameObject.tag=="water"){
			if(!GameObject.Find("Track").GetComponent<trackGameObjects>().crashed)
			{
				if(other.gameObject.tag!="water"){
					fire.SetActive(true);
				}
				// Setting crashed first makes any later trigger skip this block.
				GameObject.Find("Track").GetComponent<trackGameObjects>().crashed = true;				
				GameObject.Find("Track").GetComponent<trackGameObjects>().GameOver();
				print("sdfdsf");
			}
		}
	}
	void Update () {
	
	}
}
