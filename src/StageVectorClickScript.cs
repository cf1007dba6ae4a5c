/*
 * A stage-select button reads its stage number from its GameObject name, then shows the stage as
 * locked or unlocked with lit stars, using StageManager. Start sets up the display once, and
 * UpdateStatus repeats the same logic later. Clicking an unlocked stage stores it as the user's
 * stage, loads that stage's data and opens the game board. Presses go to StageTopGridScript and
 * darken the background while held.
 */
using UnityEngine;

public class StageVectorClickScript : MonoBehaviour {
	private int _stage = 1;
	UISprite _sprite;
	UILabel _label;
	int _stars;
	UISprite _star1;
	UISprite _star2;
	UISprite _star3;
	private bool _locked = true;
	// Use this for initialization
	void Start () {
		string name = this.gameObject.name; //gets name
		// Skips the first five characters of the name, so a name like "Stage12" gives 12; a name
		// with no number there throws.
		_stage = int.Parse (name.Substring(5));
		_label = (UILabel) transform.FindChild ("stageLabel").GetComponent (typeof(UILabel));
		_sprite = (UISprite)transform.FindChild ("stageBg").GetComponent (typeof(UISprite));
		_star1 = (UISprite)transform.FindChild ("star1").GetComponent (typeof(UISprite));
		_star2 = (UISprite)transform.FindChild ("star2").GetComponent (typeof(UISprite));
		_star3 = (UISprite)transform.FindChild ("star3").GetComponent (typeof(UISprite));
		_label.text = _stage.ToString ();
		_locked = StageManager.StageLocked (_stage);
		if (_locked){
			_sprite.spriteName = "StageVectorStageOff";
			_label.alpha = 0;
		}else{
			_stars = StageManager.StageStars (_stage);
			_sprite.spriteName = "StageVectorStageOn";
			// Star counts outside 1 to 3, such as zero, match no case and leave the star sprites
			// unchanged.
			switch (_stars){
				case 1:
					_star1.spriteName = "StageVectorStageStarOn";
					_star2.spriteName = "StageVectorStageStarOff";
					_star3.spriteName = "StageVectorStageStarOff";
					break;
				case 2:
					_star1.spriteName = "StageVectorStageStarOn";
					_star2.spriteName = "StageVectorStageStarOn";
					_star3.spriteName = "StageVectorStageStarOff";
					break;
				case 3:
					_star1.spriteName = "StageVectorStageStarOn";
					_star2.spriteName = "StageVectorStageStarOn";
					_star3.spriteName = "StageVectorStageStarOn";
					break;
			}
		}
		// Flags the sprites for redraw now that their names have changed.
		this._sprite.MarkAsChanged ();
		this._star1.MarkAsChanged ();
		this._star2.MarkAsChanged ();
		this._star3.MarkAsChanged ();

	}
	public void UpdateStatus(){
		bool locked = StageManager.StageLocked (_stage);
		int stars = StageManager.StageStars (_stage);
		_locked = locked;
		_stars = stars;
		if (_locked){
			_sprite.spriteName = "StageVectorStageOff";
			_label.alpha = 0;
		}else{
			_stars = StageManager.StageStars (_stage);
			_sprite.spriteName = "StageVectorStageOn";
			// Unlike Start, this restores the label, so a stage unlocked since Start shows its
			// number again.
			_label.alpha = 1;
			switch (_stars){
			case 1:
				_star1.spriteName = "StageVectorStageStarOn";
				_star2.spriteName = "StageVectorStageStarOff";
				_star3.spriteName = "StageVectorStageStarOff";
				break;
			case 2:
				_star1.spriteName = "StageVectorStageStarOn";
				_star2.spriteName = "StageVectorStageStarOn";
				_star3.spriteName = "StageVectorStageStarOff";
				break;
			case 3:
				_star1.spriteName = "StageVectorStageStarOn";
				_star2.spriteName = "StageVectorStageStarOn";
				_star3.spriteName = "StageVectorStageStarOn";
				break;
			}
		}
		this._sprite.MarkAsChanged ();
		this._star1.MarkAsChanged ();
		this._star2.MarkAsChanged ();
		this._star3.MarkAsChanged ();
		
	}
	void OnClick(){
		if (_locked)
			return;
		MusicManager.GetInstance ().PlayButtonClickSound ();
		UserManager.GetInstance().Stage = _stage;
		StageManager.GetInstance().GotoStage(_stage);
		// Reads the stage back from UserManager, so the assignment above must come first.
		StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);
		StageDescPanel.GetInstance ().PanelPreload ();
		StageTargetObj.GetInstance ().UpdateTarget ();
		UIManager.GetInstance().ShowView(UIManager.VIEW_ID_GAMEBOARD);
	}
	void OnPress(bool pressed){
		// Runs before the lock check, so the grid hears presses on locked stages too.
		StageTopGridScript.GetInstance().NotifyStageVectorPressed(pressed);
		if (_locked) {
			return;
		}
		if(pressed){//clicked down
			_sprite.color = new Color (0.4f, 0.4f, 0.4f, 1.0f);
		}else{
			_sprite.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}
	}
}
