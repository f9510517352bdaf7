// Stand-in for the car-camera plug-in's camera (RCCCarCamera): only the height the game sets.
using UnityEngine;

public class RCCCarCamera : MonoBehaviour {

	public float height;
}
