/*
 * Spawns an element-specific projectile prefab under the UI camera and passes it screen
 * coordinates and attack data through its BuletScript. The component stores itself as the static
 * instance in Start, so GetInstance returns null until then. The two public Invoke wrappers differ
 * only in the magic flag, which sets the direction of flight.
 */
using UnityEngine;

public class AttackEffect : MonoBehaviour {

	static AttackEffect _instance;
	void Start () {
		_instance = this;
	}

	public static AttackEffect GetInstance() {
		return _instance;
	}

	public GameObject attackEffectFirePrefab;
	public GameObject attackEffectWaterPrefab;
	public GameObject attackEffectMetalPrefab;
	public GameObject attackEffectStonePrefab;
	public GameObject attackEffectWoodPrefab;
	public GameObject attackEffectBlackPrefab;
	public GameObject attackEffectLightPrefab;

	private void InvokeAttackingEffectExt(int fromIndex, int toIndex, int type, bool magic, int damageAmt)
	{
		int fromX, fromY, toX, toY;
		// When magic is true the projectile flies from x -435 to x 380, and when it is false it
		// flies the other way. Rows are 90 units apart starting at y 200, so index 2 gives y 20.
		if (magic)
		{
			fromX = -435;
			toX = 380;
		}
		else
		{
			fromX = 380;
			toX = -435;
		}
		fromY = 200 - fromIndex * 90;
		toY = 200 - toIndex * 90;
		GameObject buletObj = null;
		// Type codes 4 and 5 map to wood and stone, which is not the order the fields are declared
		// in. Any other code spawns nothing and returns.
		switch (type)
		{
		case 1://fire
			buletObj = Instantiate(attackEffectFirePrefab) as GameObject;
			break;
		case 2://water
			buletObj = Instantiate(attackEffectWaterPrefab) as GameObject;
			break;
		case 3://metal
			buletObj = Instantiate(attackEffectMetalPrefab) as GameObject;
			break;
		case 4://wood
			buletObj = Instantiate(attackEffectWoodPrefab) as GameObject;
			break;
		case 5://stone
			buletObj = Instantiate(attackEffectStonePrefab) as GameObject;
			break;
		case 6://black
			buletObj = Instantiate(attackEffectBlackPrefab) as GameObject;
			break;
		case 7://light
			buletObj = Instantiate(attackEffectLightPrefab) as GameObject;
			break;

		default:
			break;
		}
		if (buletObj == null) {
			return;
		}
		// Parenting to the camera makes the coordinates camera-local, and the scale is reset to 1
		// after reparenting.
		buletObj.transform.parent = UIManager.GetInstance().GetCamera().transform;
		buletObj.transform.localScale = new Vector3(1, 1, 1);
		// Each prefab must carry a BuletScript component.
		BuletScript buletScript = buletObj.GetComponent(typeof(BuletScript)) as BuletScript;
		buletScript.SetStartPosition(fromX, fromY, toX, toY, toIndex);
		buletScript.SetAttackData(damageAmt, magic, type);
	}

	public void InvokeAttackingEffect(int fromIndex, int toIndex, int type, int damageValue)
	{
		InvokeAttackingEffectExt(fromIndex, toIndex, type, true, damageValue);
	}
	public void InvokeBeAttackingEffect(int fromIndex, int toIndex, int type, int damageValue)
	{
		InvokeAttackingEffectExt(fromIndex, toIndex, type, false, damageValue);
	}

	public void InvokeAttackEffect(int index, int type)
	{
	}
	public void InvokeBeAttackEffect(int index, int type)
	{
	}
}
