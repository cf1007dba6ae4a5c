/*
 * Holds scene references to a first-purchase item and an item grid; Start and Update are empty.
 */
using UnityEngine;

public class JMPurchaseDiamondWindow : MonoBehaviour
{
	public GameObject firstPurchaseItemObj;

	public UIGrid itemsGrid;

	private void Start()
	{
	}

	private void Update()
	{
	}
}
