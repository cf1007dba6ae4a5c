using UnityEngine;

public class StageTargetBannerText : MonoBehaviour {

	private UILabel _label;

	// Use this for initialization
	void Start () {
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
		switch(StageManager. GetInstance().StageMode) {
		case StageManager.STAGE_MODE_OVERCOME_AND_REACH_SCORE:
			_label.text = "Reach " + StageManager. GetInstance().TargetScore + " score." ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_REMOVE_ALL_GS_CUBES:
			_label.text = "Clear all the mud" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_REACH_YOYOBEAN:
			_label.text = "Gather required fruits" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_GOT_MAGICBEAN:
			_label.text = "Collet " + StageManager.GetInstance().TargetDiamondNum + " MagicBeans" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_COLLECT_MUSHROOMS:
			_label.text = "Clear all mushrooms" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
			
		case StageManager.STAGE_MODE_KILL_AND_REACH_SCORE:
			_label.text = "Clear all monsters" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_COLLECT_BIRD_ANIMAL:
			_label.text = "Collect birds" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_COLLECT_FOOD:
			_label.text = "Collect flowers" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
			
		case StageManager.STAGE_MODE_RESCUE_GIRL:
			_label.text = "Rescue trapped fruits" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_RESCUE_BIRD:
			_label.text = "Rescue muddy fruits" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;

		case StageManager.STAGE_MODE_COLOR_SCORE:
			_label.text = "Fullfill colored fruits!" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		}
	}
}
