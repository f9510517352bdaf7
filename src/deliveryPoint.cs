/*
 * Runs a staged delivery sequence when a collider named Colliders, WingLeftBox or WingRightBox
 * enters this trigger. On level condition 5 or 7, read from PlayerPrefs, it increments the shared
 * GameManager.Instance.parkCounter, snaps whichever car is active to a fixed pose, moves the
 * DeliveryPoint object to its next spot and cuts from rcccam to a cutscene camera. genAds then
 * spawns two ads instances, fades, restores the car's physics, camera and controls, and either
 * sends the player on or, after the last stop, calls collisionDetector on PakingPoint. The
 * oncetime flag gates the sequence until stopCounter clears it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class deliveryPoint : MonoBehaviour {

	/// <summary>
	/// Main gameplay camera; switched off for each delivery cutscene and switched back on by
	/// genAds.
	/// </summary>
	public GameObject rcccam;
	/// <summary>
	/// Cutscene cameras indexed by stop: level 5 uses 0 and 1, level 7 uses 2, 3 and 4. The index
	/// is passed to genAds as args[2] so it can switch the same camera off.
	/// </summary>
	public GameObject[] cams;
	/// <summary>
	/// Only one of firstCar and secCar is treated as the driven car; every branch checks
	/// firstCar.activeSelf and otherwise uses secCar.
	/// </summary>
	public GameObject secCar;
	public GameObject firstCar;
	public Transform ads;
	public GameObject adPar;
	private bool firsttime;
	private bool arrivalCounted;
	private bool showgate;
	private bool vis;
	/// <summary>
	/// Set on the first qualifying entry and cleared by stopCounter, so entries by the other listed
	/// colliders while a sequence runs don't start another one.
	/// </summary>
	private bool oncetime;
	private int countColors;
	

		void Start () {
			
		oncetime = false;
	
	}

	void Update () {

	}
	
	void makefalse(){
		arrivalCounted = false;
		
	}

	/// <summary>
	/// Unity runs this handler as a coroutine because it returns IEnumerator, so the waits below
	/// pause only this sequence.
	/// </summary>
	IEnumerator OnTriggerEnter(Collider other){
	
		if(other.gameObject.name == "Colliders" || other.gameObject.name == "WingLeftBox" || other.gameObject.name == "WingRightBox"){
			
			// Runs on every qualifying entry, even when oncetime blocks the rest; genAds moves
			// flyBtn back to local y 0.67 only when another stop follows.
			iTween.MoveTo(GameObject.Find("Track").GetComponent<trackGameObjects>().flyBtn,iTween.Hash( "y",10.0f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));	
			
			if(!oncetime){
			oncetime = true;
			GameObject.Find("Track").GetComponent<trackGameObjects>().starttime = false ;
			GameObject.Find("Track").GetComponent<trackGameObjects>().hideControls();
				
				// Level 5 has two stops and level 7 has three; parkCounter selects the stop and is
				// reset to 0 after the last one so the cycle restarts.
				if(PlayerPrefs.GetInt("levelCondiotions") == 5){
					// arrivalCounted keeps parkCounter from counting one arrival twice. It is cleared
					// again at the end of each branch.
					if(!arrivalCounted){
						GameManager.Instance.parkCounter = GameManager.Instance.parkCounter + 1;
						arrivalCounted = true;
						print("abc"+GameManager.Instance.parkCounter);
				
					}
				
					// Level 5 example: the first arrival takes parkCounter from 0 to 1, uses
					// cams[0] and passes flag 0 to genAds; the second takes it to 2, uses cams[1],
					// passes flag 1 and resets the counter.
					if(GameManager.Instance.parkCounter == 1 ){
						if(firstCar.activeSelf){
							// Kinematic so the car holds the snapped pose during the cutscene;
							// genAds makes the active car non-kinematic again.
							firstCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(firstCar.name,new Vector3(421.9908f,47.77354f,518.525f),new Vector3(0f,90f,0f));
						}else{
							secCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(secCar.name,new Vector3(421.9908f,47.77354f,518.525f),new Vector3(0f,90f,0f));
						}
						
						
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy = 0;
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy1 = 1;
						moveParkingPoint("DeliveryPoint",new Vector3(562.07f,46.50f,518.149f),new Vector3(90f,180f,0f));
						
						// The camera swap happens 0.7 s after fadeOut starts, and genAds starts 1
						// s after that.
						StartCoroutine(GameObject.Find("Track").GetComponent<trackGameObjects>().fadeOut());
						yield return new WaitForSeconds(0.7f);
						rcccam.SetActive(false);
						cams[0].SetActive(true);
						yield return new WaitForSeconds(1.0f);
						// The string form of StartCoroutine passes a single object, so the
						// arguments are packed as ad position, ad rotation, camera index and
						// final-stop flag (0 more stops, 1 last).
						StartCoroutine("genAds",new object[]{new Vector3(420.2061f,46.791f,518.568f),new Vector3(0f,0f,0f),0,0});
						// Clears oncetime about 2.7 s after entry (0.7 s + 1.0 s of waits plus
						// this 1 s delay), while genAds is still inside its 5 s of waits.
						Invoke("stopCounter",1);
						arrivalCounted = false;
					}else if(GameManager.Instance.parkCounter == 2 ){
						if(firstCar.activeSelf){
							firstCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(firstCar.name,new Vector3(558.83f,49.64809f,518.174f),new Vector3(0f,90f,0f));
						}else{
							secCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(secCar.name,new Vector3(558.83f,49.64809f,518.174f),new Vector3(0f,90f,0f));
						}
						
						
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy = 0;
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy1 = 1;
						moveParkingPoint("DeliveryPoint",new Vector3(1765f,.06f,-207),new Vector3(90f,180f,0f));
						
						StartCoroutine(GameObject.Find("Track").GetComponent<trackGameObjects>().fadeOut());
						yield return new WaitForSeconds(0.7f);
						rcccam.SetActive(false);
						cams[1].SetActive(true);
						yield return new WaitForSeconds(1.0f);
						StartCoroutine("genAds",new object[] {new Vector3(558.59f,48.621f,518.8f),new Vector3(0f,0f,0f),1,1});
						Invoke("stopCounter",1);
						arrivalCounted = false;
						GameManager.Instance.parkCounter = 0;
					}
				}
				if(PlayerPrefs.GetInt("levelCondiotions") == 7){
					if(!arrivalCounted){
						GameManager.Instance.parkCounter = GameManager.Instance.parkCounter + 1;
						arrivalCounted = true;
						print("abc"+GameManager.Instance.parkCounter);
				
					}
				
					// Level 7 example: counts 1, 2 and 3 map to cams[2], cams[3] and cams[4]; only
					// count 3 passes flag 1 and resets the counter.
					if(GameManager.Instance.parkCounter == 1 ){
						if(firstCar.activeSelf){
							firstCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(firstCar.name,new Vector3(421.9908f,47.77354f,518.525f),new Vector3(0f,90f,0f));
						}else{
							secCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(secCar.name,new Vector3(421.9908f,47.77354f,518.525f),new Vector3(0f,90f,0f));
						}
						
						
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy = 0;
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy1 = 1;
						moveParkingPoint("DeliveryPoint",new Vector3(562.07f,46.50f,518.149f),new Vector3(90f,180f,0f));
						
						StartCoroutine(GameObject.Find("Track").GetComponent<trackGameObjects>().fadeOut());
						yield return new WaitForSeconds(0.7f);
						rcccam.SetActive(false);
						cams[2].SetActive(true);
						yield return new WaitForSeconds(1.0f);
						StartCoroutine("genAds",new object[]{new Vector3(420.2061f,46.791f,518.568f),new Vector3(0f,0f,0f),2,0});
						Invoke("stopCounter",1);
						arrivalCounted = false;
					}else if(GameManager.Instance.parkCounter == 2 ){
						if(firstCar.activeSelf){
							firstCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(firstCar.name,new Vector3(558.83f,49.64809f,518.174f),new Vector3(0f,90f,0f));
						}else{
							secCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(secCar.name,new Vector3(558.83f,49.64809f,518.174f),new Vector3(0f,90f,0f));
						}
						
						
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy = 0;
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy1 = 1;
						moveParkingPoint("DeliveryPoint",new Vector3(680.94f,46.62f,605.36f),new Vector3(90f,164.7f,0f));
						
						StartCoroutine(GameObject.Find("Track").GetComponent<trackGameObjects>().fadeOut());
						yield return new WaitForSeconds(0.7f);
						rcccam.SetActive(false);
						cams[3].SetActive(true);
						yield return new WaitForSeconds(1.0f);
						StartCoroutine("genAds",new object[] {new Vector3(558.59f,48.621f,518.8f),new Vector3(0f,0f,0f),3,0});
						Invoke("stopCounter",1);
						arrivalCounted = false;
					}else if(GameManager.Instance.parkCounter == 3){
						
						if(firstCar.activeSelf){
							firstCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(firstCar.name,new Vector3(679.1808f,47.49354f,605.82f),new Vector3(0f,70.7f,0f));
						}else{
							secCar.GetComponent<Rigidbody>().isKinematic = true;
							
							moveParkingPoint(secCar.name,new Vector3(679.1808f,47.49354f,605.82f),new Vector3(0f,70.7f,0f));
						}
						
						
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy = 0;
						GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy1 = 1;
						moveParkingPoint("DeliveryPoint",new Vector3(1765f,.06f,-207),new Vector3(90f,180f,0f));
						
						StartCoroutine(GameObject.Find("Track").GetComponent<trackGameObjects>().fadeOut());
						yield return new WaitForSeconds(0.7f);
						rcccam.SetActive(false);
						cams[4].SetActive(true);
						yield return new WaitForSeconds(1.0f);
						StartCoroutine("genAds",new object[] {new Vector3(677.9908f,46.24f,605.81f),new Vector3(0f,0f,0f),4,1});
						Invoke("stopCounter",1);
						arrivalCounted = false;
						GameManager.Instance.parkCounter = 0;
					}
				}
			}
		
		}
	
	}
	void stopCounter(){
		oncetime = false;
	}
	
	/// <summary>
	/// Spawns ads at the given pose twice, 1 s apart, fades after 2 s more and restores gameplay
	/// after a further 2 s, about 5 s in total.
	/// </summary>
	IEnumerator genAds(object[] args){
		
		var pos = (Vector3)args[0];
		var rot = (Vector3)args[1];
		Instantiate(ads,pos,Quaternion.Euler(rot));
		yield return new WaitForSeconds(1.0f);
		Instantiate(ads,pos,Quaternion.Euler(rot));
	
		yield return new WaitForSeconds(2.0f);
		GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy = 0;
		GameObject.Find("Track").GetComponent<trackGameObjects>().tranparancy1 = 1;
		StartCoroutine(GameObject.Find("Track").GetComponent<trackGameObjects>().fadeOut());
		yield return new WaitForSeconds(2.0f);

		rcccam.SetActive(true);
		cams[(int)args[2]].SetActive(false);
		if(firstCar.activeSelf){
			firstCar.GetComponent<Rigidbody>().isKinematic = false;
		}else{
			secCar.GetComponent<Rigidbody>().isKinematic = false;
		}
		GameObject.Find("Track").GetComponent<trackGameObjects>().starttime = true ;
		GameObject.Find("Track").GetComponent<trackGameObjects>().ShowControls();
		// Flag 0 means more stops remain: schedule adForce in 2 s and move flyBtn back to local y
		// 0.67.
		if((int)args[3] == 0){
			Invoke("adForce",2.0f);
			
			iTween.MoveTo(GameObject.Find("Track").GetComponent<trackGameObjects>().flyBtn,iTween.Hash( "y",.67f, "time", 1.0f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));	
			print("gamenotwin"+args[3]);
		}else{
			print("gamewin"+args[3]);
			// Final stop: freezes secCar and passes the car collider straight to the
			// collisionDetector on PakingPoint, calling its trigger handler directly rather than
			// waiting for a physics contact.
			secCar.GetComponent<Rigidbody>().isKinematic = true;
			GameObject.Find("Track").GetComponent<trackGameObjects>().level4Rings = true;
			GameObject.Find("PakingPoint").GetComponent<collisionDetector>().OnTriggerEnter(GameObject.Find("Track").GetComponent<trackGameObjects>().carCollider);
			}
	}
	/// <summary>
	/// Pushes secCar upward with a force of 300 in the default force mode; when secCar is inactive,
	/// nothing happens.
	/// </summary>
	void adForce(){
		if(secCar.activeSelf){
			secCar.GetComponent<Rigidbody>().AddForce(0,300f,0);
		}
	}
	IEnumerator showUnloadAnim(){
		yield return new WaitForSeconds(0.5f);
	

	}
	/// <summary>
	/// Sets local position but world rotation. GameObject.Find returns only active objects and
	/// gives null otherwise, which makes these lines throw.
	/// </summary>
	void moveParkingPoint(string name,Vector3 pos,Vector3 rot){
		GameObject.Find(name).transform.localPosition = pos;
		GameObject.Find(name).transform.eulerAngles = rot;
	}
	/// <summary>
	/// Same as moveParkingPoint except that rotation is set in local space.
	/// </summary>
	void moveParkPoint(string name,Vector3 pos,Vector3 rot){

		GameObject.Find(name).transform.localPosition = pos;
		GameObject.Find(name).transform.localEulerAngles = rot;
		}
}
