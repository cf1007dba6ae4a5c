/*
 * Spins the child sprites ring1 and ring2 in opposite directions around Z at speed degrees per
 * second; both are looked up once in Start, so they must exist by then.
 */
using UnityEngine;

public class LightRingScript : MonoBehaviour {
	
	public int speed=60;
	
	private UISprite sprite1;
	private UISprite sprite2;
	
	// Use this for initialization
	void Start () {
		
		sprite1=(transform.FindChild("ring1").GetComponent(typeof(UISprite)) as UISprite);
		sprite2=(transform.FindChild("ring2").GetComponent(typeof(UISprite)) as UISprite);
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		sprite1.transform.Rotate(new Vector3(0,0,1),speed*Time.deltaTime);
		sprite2.transform.Rotate(new Vector3(0,0,-1),speed*Time.deltaTime);
		
	}
}
