/*
 * Each frame, shows button3Obj while GameEngine reports no purchases and button4Obj once there is
 * at least one; exactly one of the two is active after each frame.
 */
using UnityEngine;

public class JMColumButton : MonoBehaviour
{
	public GameObject button3Obj;

	public GameObject button4Obj;

	private void Start()
	{
	}

	private void Update()
	{
		if (GameEngine.GetInstance().PurchaseTotalTimes <= 0)
		{
			this.button3Obj.active = true;
			this.button4Obj.active = false;
		}
		else
		{
			this.button3Obj.active = false;
			this.button4Obj.active = true;
		}
	}
}
