/*
 * Starts the diamond purchase through MessageWindow when this object is clicked.
 */
using UnityEngine;

public class AddCoinsButton:MonoBehaviour
{
	
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	void OnClick()
	{
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
	
}
