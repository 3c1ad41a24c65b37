using UnityEngine;

public class MoneyAnim : MonoBehaviour 
{
	/// <summary>
	/// Animation event: only the renderer is hidden, and the object stays active.
	/// </summary>
	public void MoneyFinish()
	{
		MeshRenderer money = (MeshRenderer) gameObject.GetComponent(typeof(MeshRenderer));
		if( null == money)
		{
			return ;
		}
		money.enabled = false;
	}
}
