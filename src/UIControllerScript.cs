using UnityEngine;

public class UIControllerScript : MonoBehaviour {
	
	public UIProgressBar	fuelMeter;
	public UIStateToggleBtn	FireClick;
	public UIScrollList		list;
	public GameObject		itemPrefab;
		
	public	bool			bFire = false;
	
	void Start()
	{
		// Assign value-changed delegate to the fire toggle button
		FireClick.SetValueChangedDelegate( RadioButtonSelected );
		
		// Create some list items
		for( int i = 0; i < 10; ++i )
		{
			UIListItem newItem = (UIListItem)list.CreateItem( itemPrefab, (i+1)*10 + " Particles" );
			// Stores 10, 20 … 100 to match the label, because ListItemInvoke casts Data back to
			// int.
			newItem.data = (i+1)*10;
		}
		// Set selected item to the beginning
		list.SetSelectedItem( 0 );
	}
	
	void Update () 
	{
		fuelMeter.Value += Time.deltaTime * 0.3f;
		
		if( bFire )
		{
			// While firing, fuel drops 0.3 per second net (0.3 refill minus 0.6).
			fuelMeter.Value -= Time.deltaTime * 0.6f;
			if( fuelMeter.Value <= 0.01f )
				bFire = false;
		}
	}
	
	// This is called by a event ui button when its clicked
	public void InvokeButton()
	{
		// Only state 1 starts firing; Update stops it near empty.
		if( FireClick.StateNum == 1 )
		{
			bFire = true;
		}
		
		print( "InvokeButton" );
	}
	
	public void	RadioButtonSelected( IUIObject obj )
	{
		print( "RadioButtonSelected" );
	}
	
	public void	ListItemInvoke()
	{
		int val = (int)list.SelectedItem.Data;
		print( val );
	}
}
