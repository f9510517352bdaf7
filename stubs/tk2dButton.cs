// Stand-in for 2D Toolkit's button (tk2dButton): a tap while it is enabled sends its message to
// its target object.
using UnityEngine;

public class tk2dButton : MonoBehaviour {

	public GameObject targetObject;
	public string messageName;

	// The player's tap, which the touch screen would give.
	public void Click(){
		if(enabled && gameObject.activeSelf){
			targetObject.SendMessage(messageName);
		}
	}
}
