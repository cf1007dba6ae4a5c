using UnityEngine;

public class ShopViewButton : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	#region callback handle
	void OnClick()
	{
		UIManager.GetInstance().ShowView(5);
	}
	#endregion
}
