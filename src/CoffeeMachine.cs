/*
 * At the end of the coffee animation, hides this mesh, calls ResetAllEquip on the CoffeeControl
 * drag control and plays DrinkReady; a missing renderer or control stops it early.
 */
using UnityEngine;

public class CoffeeMachine : MonoBehaviour 
{
	// 咖啡机动画结束回调
	public void FinishCoffee()
	{
		MeshRenderer coffee = (MeshRenderer) gameObject.GetComponent(typeof(MeshRenderer));
		if( null == coffee)
		{
			return ;
		}
		coffee.enabled = false;
		
		DragEquipControl coffeeControl = LevelManager.m_pIns.GetDragControl("CoffeeControl");
		if( coffeeControl == null )
		{
			return;
		}
		coffeeControl.ResetAllEquip();
		
		SoundController.m_pIns.PlaySoundByName("DrinkReady");
	}
	
}
