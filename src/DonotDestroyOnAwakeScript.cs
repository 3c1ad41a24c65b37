/*
 * Keeps this component's game object alive across scene loads.
 */
using System;
using UnityEngine;

public class DonotDestroyOnAwakeScript : MonoBehaviour
{
	private void Awake()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}
}
