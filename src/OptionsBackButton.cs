/*
 * Handles a click on its object with an empty handler.
 */
using UnityEngine;

public class OptionsBackButton : MonoBehaviour {
	
	void OnClick(){
	}
}
