/*
 * When Colliders or a wing box enters this ring's trigger, clears GameManager.Instance.onetime and
 * destroys the ring.
 */
using UnityEngine;

public class ringCountScript : MonoBehaviour {

	private bool once;

	 void Start () {
	once = false;	
	}
	
	void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Colliders" || other.gameObject.name == "WingRightBox"  || other.gameObject.name == "WingLeftBox"){
			GameManager.Instance.onetime = false;
			Destroy(this.gameObject);
		}
	}
	void Update () {
	
	}
}
