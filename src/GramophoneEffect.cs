/*
 * Shows this object's renderer and plays one of four sprite animations, sizing the object to fit
 * the chosen frame; StopAnim hides the renderer again.
 */
using UnityEngine;

public class GramophoneEffect : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayGramophoneEffectByIndex(int EffectIndex)
    {
        renderer.enabled = true;
        // Each case doubles the base frame size, so index 2 gives a scale of (162, 214, 1).
        // Indices outside 1 to 4 only turn the renderer on and leave the scale and animation as
        // they were.
        float _MICROSCALE = 2f;
        switch (EffectIndex)
        {
            case 1:
                {
                    transform.localScale = new Vector3(98 * _MICROSCALE, 106 * _MICROSCALE, 1);
                    SendMessage("Sprite_PlayAnim", "DistMusic1");
                    // print writes these markers to the Unity log.
                    print("111");
                }
                break;
            case 2:
                {
                    transform.localScale = new Vector3(81 * _MICROSCALE, 107 * _MICROSCALE, 1);
                    SendMessage("Sprite_PlayAnim", "DistMusic2");
                    print("222");
                }
                break;
            case 3:
                {
                    transform.localScale = new Vector3(74 * _MICROSCALE, 122 * _MICROSCALE, 1);
                    SendMessage("Sprite_PlayAnim", "DistMusic3");
                    print("333");
                }
                break;
            case 4:
                {
                    transform.localScale = new Vector3(87 * _MICROSCALE, 138 * _MICROSCALE, 1);
                    SendMessage("Sprite_PlayAnim", "DistMusic4");
                    print("444");
                }
                break;
        }
    }

    public void StopAnim()
    {
        renderer.enabled = false;
    }
}
