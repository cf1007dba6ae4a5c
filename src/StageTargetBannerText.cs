/*
 * Rewrites a banner label every frame with the current stage goal read from StageManager, then
 * appends a line with the allowed number of lines when StageMoves is above zero. A stage mode with
 * no case here leaves the last text in place.
 */
using UnityEngine;

public class StageTargetBannerText : MonoBehaviour {

	private UILabel _label;

	// Use this for initialization
	void Start () {
		// Stays null if this object has no UILabel, which would make Update fail on its first
		// write.
		_label = GetComponent(typeof(UILabel)) as UILabel;
	}
	
	// Update is called once per frame
	void Update () {
		// StageManager.GetInstance() is fetched again on each read, so the banner follows mode,
		// target and move changes made during play.
		switch(StageManager. GetInstance().StageMode) {
		case StageManager.STAGE_MODE_SCORE:
			// With TargetScore 5000 and StageMoves 20, the label reads "Reach 5000 score." and
			// then "You can draw 20 lines" on a second line.
			_label.text = "Reach " + StageManager. GetInstance().TargetScore + " score." ;
			// When StageMoves is zero or negative, the moves line is left off.
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_MUD_CLEAR:
			_label.text = "Clear all the mud" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_GATHER:
			_label.text = "Gather required fruits" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_DIAMOND:
			// Only the score and diamond modes put a number from StageManager into the goal
			// sentence. The other modes show fixed text.
			_label.text = "Collet " + StageManager.GetInstance().TargetDiamondNum + " MagicBeans" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_MUSHROOM:
			_label.text = "Clear all mushrooms" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
			
		case StageManager.STAGE_MODE_ENEMY:
			_label.text = "Clear all monsters" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_EGG:
			_label.text = "Collect birds" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_FLOWER:
			_label.text = "Collect flowers" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
			
		case StageManager.STAGE_MODE_RESCUE:
			_label.text = "Rescue trapped fruits" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		case StageManager.STAGE_MODE_RESCUE_FROM_MUD:
			_label.text = "Rescue muddy fruits" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;

		case StageManager.STAGE_MODE_COLOR_SQE:
			_label.text = "Fullfill colored fruits!" ;
			if(StageManager.GetInstance().StageMoves > 0) {
				_label.text += "\nYou can draw " + StageManager.GetInstance().StageMoves + " lines" ;
			}
			break;
		}
	}
}
