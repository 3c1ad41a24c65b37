/*
 * Registers a commit callback on a text field at startup, then logs what was typed.
 */
using UnityEngine;

public class UITextController : MonoBehaviour {

	public	UITextField	txtField;
	
	void Start()
	{
		txtField.SetCommitDelegate( MyCommitDelegate );
	}
	
	void Update()
	{
	}
	
	/// <summary>
	/// Reads Content from the field passed in, not from txtField.
	/// </summary>
	private void MyCommitDelegate( IKeyFocusable field )
	{
        Debug.Log("The player pressed the return key or the Done button!");
        Debug.Log("Here is what they typed: " + field.Content);
	}

}
