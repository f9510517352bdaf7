/*
 * Lets the player page through car models and start the level scene with the one shown. carCounter
 * indexes the active model. The arrow handlers move it, swap which model is active and toggle the
 * arrow buttons and their flags, then call showOkBtn so the confirm button appears only for
 * unlocked indices.
 */
using UnityEngine ;

public class carSelection : MonoBehaviour{

	public GameObject[] locks ;
	public GameObject[] cars ;
	public GameObject okBtn ;
	bool btnRCheck ;
	bool btnLCheck ;
	int carCounter ;

	void Start(){

		// The unlocked count is reset to 2 on every start, so the loop below always clears the
		// first two locks.
		PlayerPrefs.SetInt("cars" , 2);
		GameObject.Find ("leftBtn").GetComponent<tk2dButton> ().enabled = false ;
		btnLCheck = true ;

		for(int i = 0 ; i < PlayerPrefs.GetInt("cars") ; i++ ){

			locks[i].SetActive(false) ;
		}

	}

	void leftBtnFunc(){

		// btnLCheck is set once carCounter reaches 0, which stops any decrement below zero.
		if( carCounter >= 0 && btnLCheck == false ){
			
			carCounter -- ;

			cars[carCounter].SetActive(true) ;
			cars[carCounter + 1].SetActive(false) ;

			if( carCounter == 0 ){

				GameObject.Find ("leftBtn").GetComponent<tk2dButton> ().enabled = false ;
				btnLCheck = true ;
			}

			if( carCounter < 1 ){
				
				GameObject.Find ("rightBtn").GetComponent<tk2dButton> ().enabled = true ;
				btnRCheck = false ;
			}
		}

		showOkBtn () ;
	}

	void rightBtnFunc(){

		// For example, stepping from 0 to 1 shows cars[1], hides cars[0] and disables the right
		// button.
		if( carCounter < 2 && btnRCheck == false ){
			
			carCounter ++ ;
			
			cars[carCounter].SetActive(true) ;
			cars[carCounter - 1].SetActive(false) ;

			if( carCounter == 1 ){
				
				GameObject.Find ("rightBtn").GetComponent<tk2dButton> ().enabled = false ;
				btnRCheck = true ;
			}

			if( carCounter > 0 ){

				GameObject.Find ("leftBtn").GetComponent<tk2dButton> ().enabled = true ;
				btnLCheck = false ;
			}
		}

		showOkBtn () ;
	}

	void carSelect(){

		if( carCounter < PlayerPrefs.GetInt("cars") ){

			// The saved value is one-based, so index 0 is stored as 1.
			PlayerPrefs.SetInt("selectedCar" , carCounter + 1) ;
			Application.LoadLevel ("3Levels") ;
		}
	}

	void showOkBtn(){

		if( carCounter < PlayerPrefs.GetInt("cars") ){
			
			okBtn.SetActive(true) ;

		}else{

			okBtn.SetActive(false) ;
		}
	}

	void Update(){

	}
}
