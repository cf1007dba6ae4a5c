/*
 * Drives one stage button on the map. Start reads the stage number from the object's name, shows
 * it as locked or with its star sprite, and fades it by distance above the highest stage;
 * UpdateStatus reapplies that view from StageManager. Clicking an unlocked stage, unless a
 * next-stage tween is running, records it as the user's stage, loads its data and opens the stage
 * view. Pressing darkens the sprite, and releasing restores it and refreshes map visibility.
 */
using UnityEngine;

public class StageClickScript : MonoBehaviour
{
	#region member
	private int _stage = 1;
	private bool _locked = true;
	private UISprite _sprite = null;
	private UILabel _label = null;

    private int _stars = 0;     //record stars of this stage

    private UISprite bossIcon;

    private float STAGE_ALPHA_STEP = 0.05f;
	#endregion

	// Use this for initialization
	void Start()
    {
        //stage = number in the name of this stage object
        string name = this.gameObject.name;
		// The text after the first five characters of the name must parse as an integer, so a name
		// ending in "12" gives stage 12; any other suffix makes int.Parse throw.
		_stage = int.Parse(name.Substring(5));
		_label = transform.FindChild("stageLabel").GetComponent(typeof(UILabel)) as UILabel;
        _sprite = transform.FindChild("stageBg").GetComponent(typeof(UISprite)) as UISprite;
		_label.text = _stage.ToString();

		_locked = StageManager.StageLocked(_stage);

		if (_locked)
		{
            _sprite.spriteName = "StageOff";
            _label.alpha = 0;
		}
		else
		{
            _stars = StageManager.StageStars(_stage);
            // Zero stars, or any count above 3, leaves the sprite name that the prefab already
            // had.
            switch (_stars)
            {
                case 1:
                     _sprite.spriteName = "StageStar1";
                    break;
                case 2:
                    _sprite.spriteName = "StageStar2";
                    break;
                case 3:
                    _sprite.spriteName = "StageStar3";
                    break;

            }
		}

        int diff = _stage - StageManager.HighestStage;
        // The alpha falls by 0.05 for each stage beyond the highest one: with the highest stage at
        // 10, stage 14 gets 1 - 4*0.05 = 0.8, and stages at or below the highest get 1 or more.
        _sprite.alpha = 1 - diff * STAGE_ALPHA_STEP;
        _label.alpha = _locked ? 0 : 1 - diff * STAGE_ALPHA_STEP;

        _sprite.MarkAsChanged();
	}

	public void UpdateStatus()
	{
		bool locked = StageManager.StageLocked(_stage);
        int star = StageManager.StageStars(_stage);

        // Status is read before this check, but nothing is applied to an inactive object, so it
        // keeps its old look until it is updated while active.
        if (!gameObject.active)
        {
            return;
        }

		_locked = locked;
		_stars = star;

		if (_locked)
		{
            _sprite.spriteName = "StageOff";
            _label.alpha = 0;
		}
		else
		{
            _sprite.spriteName = "StageOn";
            _label.alpha = 1;

			switch(_stars)
			{
			case 1:
				_sprite.spriteName = "StageStar1";
				break;
			case 2:
				_sprite.spriteName = "StageStar2";
				break;
			case 3:
				_sprite.spriteName = "StageStar3";
				break;

			}
		}

        int diff = _stage - StageManager.HighestStage;
        _sprite.alpha = 1 - diff * STAGE_ALPHA_STEP;
        _label.alpha = _locked ? 0 : 1 - diff * STAGE_ALPHA_STEP;

        _sprite.MarkAsChanged();
	}

	#region callback handle
	void OnClick()
	{
        if (_locked)
        {
            return;
        }

        if (UIManager.GetInstance().TweenToNextStageFlag )
        {
            return;
        }

        MusicManager.GetInstance().PlayButtonClickSound();

        UserManager.GetInstance().Stage = _stage;
        StageManager.GetInstance().GotoStage(_stage);
        StageManager.GetInstance().ReInitStageData(UserManager.GetInstance().Stage);

		StageDescPanel.GetInstance().PanelPreload();

		StageTargetObj.GetInstance().UpdateTarget();

		MainView.GetInstance().ShowStageView();
	}

	void OnPress(bool pressed)
	{
        if (_locked)
        {
            return;
        }

		if(pressed)
		{
            _sprite.color = new Color(0.4f, 0.4f, 0.4f, 1);
		}
		else
		{
            _sprite.color = new Color(1, 1, 1, 1);
            MapPanel.GetInstance().UpdateStageVisibility();
		}

		// Runs on both press and release and reapplies the sprite name from the current status;
		// only the color set above differs between the two.
		UpdateStatus();
	}
	#endregion
}
