/*
 * On click, closes the dialog first, then starts the diamond purchase.
 */
using UnityEngine;

public class GetCoinsYES:MonoBehaviour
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
		MessageWindow.GetInstance().PurchaseDiamonds();
	}
}
