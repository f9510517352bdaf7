using UnityEngine;

/// <summary>
/// The level's finish on "PakingPoint". deliveryPoint also calls OnTriggerEnter directly with the
/// car's collider after the last drop.
/// </summary>
public class collisionDetector : MonoBehaviour {

	public void OnTriggerEnter(Collider other){
		trackGameObjects track = GameObject.Find("Track").GetComponent<trackGameObjects>();
		if(other == track.carCollider && track.level4Rings){
			track.starttime = false;
			track.hideControls();
			track.levelCompletePanel.SetActive(true);
		}
	}
}
