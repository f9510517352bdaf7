/*
 * Each time this object enters the trigger of the object named Colliders, the main car camera's
 * height toggles between 3 and 5, but only when levelCondiotions is 2, 4 or 8. changeHeight
 * records which height was set last.
 */
using UnityEngine ;

public class changeCamHeight : MonoBehaviour {

	public bool changeHeight ;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter( Collider other ){

		if( other.gameObject.name == "Colliders" ){

			if( PlayerPrefs.GetInt("levelCondiotions") == 2 || PlayerPrefs.GetInt("levelCondiotions") == 4 || PlayerPrefs.GetInt("levelCondiotions") == 8 ){

				if( changeHeight == false ){

					GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera>().height = 3 ;
					changeHeight = true ;

				}else{

					GameObject.Find ("RCCMainCamera").GetComponent<RCCCarCamera>().height = 5 ;
					changeHeight = false ;
				}
				
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
