using System.Collections;
using UnityEngine;

/// <summary>
/// The track's run state on the object "Track": crash and clock flags, the screen fade, the level
/// goal and the on-screen controls and panels.
/// </summary>
public class trackGameObjects : MonoBehaviour {

	public bool crashed;
	public bool starttime = true;
	public float tranparancy;
	public float tranparancy1;
	public bool level4Rings;
	public GameObject flyBtn;
	public Collider carCollider;
	public GameObject controls;
	public GameObject gameOverPanel;
	public GameObject levelCompletePanel;

	public void GameOver(){
		starttime = false;
		hideControls();
		gameOverPanel.SetActive(true);
	}

	public void hideControls(){
		controls.SetActive(false);
	}

	public void ShowControls(){
		controls.SetActive(true);
	}

	/// <summary>
	/// Callers set tranparancy = 0 and tranparancy1 = 1 first. tranparancy darkens the screen over
	/// 0.5 s, it stays dark for 2 s, then tranparancy1 clears it over 0.5 s, so a camera switch made
	/// up to 2 s after the start happens while the screen is dark.
	/// </summary>
	public IEnumerator fadeOut(){
		for(int i = 1; i <= 5; i++){
			yield return new WaitForSeconds(0.1f);
			tranparancy = i / 5f;
		}
		yield return new WaitForSeconds(2.0f);
		for(int i = 4; i >= 0; i--){
			yield return new WaitForSeconds(0.1f);
			tranparancy1 = i / 5f;
		}
	}
}
