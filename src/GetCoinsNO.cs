/*
 * Closes the message window dialog when this object is clicked.
 */
using UnityEngine;

public class GetCoinsNO:MonoBehaviour
{
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnClick()
	{
		MessageWindow.GetInstance().CloseDialog();
	}
}
