/*
 * Has empty Start and Update methods and adds no behaviour.
 */
using UnityEngine;

public class JMDailyBonusClaimButton : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}
}
