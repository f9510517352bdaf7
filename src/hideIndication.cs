using UnityEngine ;

public class hideIndication : MonoBehaviour {
	
	bool once ;

	// Use this for initialization
	void Start () {

	}
	
	public void MovePlane(){

		GameManager.Instance.movePlane = true ;
	}

	// Update is called once per frame
	void Update () {

		// This prints every frame while local y is outside 2 to 20.
		if( gameObject.transform.localPosition.y > 20 || gameObject.transform.localPosition.y < 2 ){
			print("hide") ;
			if( once == false ){
				once = true ;
			}
		}
	}
}
