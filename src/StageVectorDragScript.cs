using UnityEngine;

public class StageVectorDragScript : MonoBehaviour {
	UIGrid _vectorGrid;
	bool _pressed=false;
	StageTopGridScript topGridScript;
	// Use this for initialization
	void Start () {
		_vectorGrid = (UIGrid)this.GetComponent (typeof(UIGrid));
		topGridScript = (StageTopGridScript)transform.parent.GetComponent(typeof(StageTopGridScript));
	}
	
	// Update is called once per frame
	void Update () {
		if(_pressed){
			return;
		}
	}
	void OnPress(bool p){
		_pressed = p;
		topGridScript.NotifyStageVectorPressed(p);
	}
}
