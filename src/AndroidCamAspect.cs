/*
 * Forces the main camera to a fixed aspect ratio at start.
 */
using UnityEngine;

public class AndroidCamAspect : MonoBehaviour {
	void Start(){
		Camera.main.aspect = Common.INIT_WIDTH_HEIGHT_RATE;
	}
}
