using UnityEngine;

public class HeartEffectCallback : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
    /// <summary>
    /// Invoked by message name when the sprite animation finishes.
    /// </summary>
    void Callback_AnimFinish()
    {
        renderer.enabled = false;
    }
}
