using UnityEngine;

public class RoadBlockItemClick : MonoBehaviour {

	/// <summary>
	/// Unity serializes this, so each item sets its index in the inspector; default 1.
	/// </summary>
	public int _blockIndex = 1;

	// Use this for initialization
	void Start () {	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {
		RoadBlockManager.GetInstance().NotifyBlockItemUnlockButtonClicked(_blockIndex);
	}
}
