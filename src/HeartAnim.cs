/*
 * Hides this object's mesh when its heart animation ends, if it has one.
 */
using UnityEngine;

public class HeartAnim : MonoBehaviour 
{
	public void HeartAnimFinish()
	{
		MeshRenderer render = (MeshRenderer) gameObject.GetComponent(typeof(MeshRenderer));
		if( null == render)
		{
			return ;
		}
		render.enabled = false;
	}
}
