/*
 * Drives the in-game top banner, which shows the stage's goal panel, the remaining moves and a
 * three-star score bar. ShowWindow resets the stars and score bar, slides the banner into view and
 * turns on only the goal panel that matches StageManager's stage mode. Score, goal and move
 * updates come in through UpdateStars, UpdateTargetObj and UpdateMoves. Those calls read their
 * numbers from StageManager and GameEngine and spawn short effect prefabs. Update shrinks any
 * collected-item icon that ShowGatherEffect enlarged. The shared static _instance, set in Start,
 * is how other objects reach the banner.
 */
using System;
using UnityEngine;

public class GameTopBannerView : MonoBehaviour
{
	/// <summary>
	/// Fractions along the star fill bar where each star sits. UpdateStars uses the gaps between
	/// them as weights: 0.559 for star 1, 0.259 for star 2 and 0.182 for star 3, which add up to 1.
	/// </summary>
	public const float STAR1_POS_PERCENT = 0.559f;

	public const float STAR2_POS_PERCENT = 0.818f;

	public const float STAR3_POS_PERCENT = 1f;

	/// <summary>
	/// Set only in Start, so GetInstance returns null until this component's Start has run.
	/// </summary>
	private static GameTopBannerView _instance;

	/// <summary>
	/// Spawned once per ShowGatherEffect call at the matching item icon and parented to the banner.
	/// </summary>
	public GameObject gatherStarPrefab;

	public GameObject targetMovesObj;

	public GameObject starsObj;

	public GameObject targetScoreObj;

	/// <summary>
	/// Besides its fill, this sprite's local x is moved so its edge tracks the score. ShowWindow
	/// and UpdateStars both compute that x from its localScale.x.
	/// </summary>
	public UIFilledSprite _scoreSLider;

	public UIFilledSprite _scoreFill;

	public UILabel _stageScoreLabel;

	public GameObject targetMudObj;

	public UILabel _mudLabel;

	public GameObject targetGatherObj;

	/// <summary>
	/// The four gather item fields and their fruit, label and OK sprites are overwritten in Start
	/// by looking up children by name. Whatever the inspector holds for them is replaced.
	/// </summary>
	public GameObject _gatherItem1;

	public GameObject _gatherItem2;

	public GameObject _gatherItem3;

	public GameObject _gatherItem4;

	public UISprite _gatherFruit1;

	public UISprite _gatherFruit2;

	public UISprite _gatherFruit3;

	public UISprite _gatherFruit4;

	public UILabel _gatherNumLabel1;

	public UILabel _gatherNumLabel2;

	public UILabel _gatherNumLabel3;

	public UILabel _gatherNumLabel4;

	public UISprite _gatherOK1;

	public UISprite _gatherOK2;

	public UISprite _gatherOK3;

	public UISprite _gatherOK4;

	public GameObject targetDiamondObj;

	public UILabel _diamondLabel;

	public UISprite _diamondSprite;

	public GameObject targetMushroomObj;

	public UILabel _mushroomLabel;

	public GameObject targetEnemyObj;

	public UILabel _enemyLabel;

	public GameObject targetRescueObj;

	public UILabel _rescueLabel;

	public UIFilledSprite _rescueFillSprite;

	public GameObject targetRescueFromMudObj;

	public UILabel _rescueFromMudLabel;

	public UIFilledSprite _rescueFromMudFillSprite;

	public GameObject targetColorSeqObj;

	public UILabel _colorSeqLabel;

	public UILabel _colorSeqCoundLabel;

	public UISprite _colorSeqSprite1;

	public UISprite _colorSeqSprite2;

	public GameObject targetEggObj;

	public UILabel _eggLabel;

	public UISprite _eggSprite;

	public GameObject targetFlowerObj;

	public UILabel _flowerLabel;

	public UISprite _flowerSprite;

	public GameObject targetPigObj;

	public UILabel _pigLabel;

	public UISprite _pigSprite;

	public GameObject targetBossObj;

	public UILabel _bossLifePercentLabel;

	public UIFilledSprite _bossLifeSlider;

	public UISprite _bossCubeType1;

	public UISprite _bossCubeType2;

	public UISprite _bossCubeType3;

	public UISprite _bossCubeTypeBg1;

	public UISprite _bossCubeTypeBg2;

	public UISprite _bossCubeTypeBg3;

	/// <summary>
	/// Hit effects are placed near this anchor's local position, under the anchor's parent.
	/// </summary>
	public GameObject bossCubeTargetAnchor;

	public GameObject bossHittedEffectPrefab;

	/// <summary>
	/// Each star's fillAmount comes from StageManager.GetStarsFillAmount. A value of 1 or more
	/// counts as earned in GetStageStars, UpdateStarVisibility and UpdateStars.
	/// </summary>
	public UIFilledSprite _star1;

	public UIFilledSprite _star2;

	public UIFilledSprite _star3;

	/// <summary>
	/// Filled as a weighted sum of the three star fills in UpdateStars, so it reaches 1 only when
	/// all three stars are full.
	/// </summary>
	public UIFilledSprite _starFillBar;

	public UILabel _movesLabel;

	public GameObject _starsobj;

	public GameObject _gatherBg;

	/// <summary>
	/// Found in Start as the child "gathergrid" of targetGatherObj. It is the parent of the four
	/// gatherItem children.
	/// </summary>
	private GameObject gatherGridObj;

	/// <summary>
	/// Recorded in Start.
	/// </summary>
	private Vector3 gatherGridOrigPos;

	/// <summary>
	/// Duration in seconds passed to iTween for both the show and hide slides.
	/// </summary>
	public float tweenTime = 1f;

	/// <summary>
	/// Local y the banner slides to when hidden.
	/// </summary>
	private const int HIDE_POS_Y = 150;

	/// <summary>
	/// Base local y when shown. ShowWindow adds MyUIRoot's GetMagicHeight to it.
	/// </summary>
	private const int SHOW_POS_Y = -120;

	/// <summary>
	/// Per-frame multiplier Update applies to an enlarged gather icon until it is back to 60 units.
	/// </summary>
	private float GATHER_SCALE = 0.98f;

	/// <summary>
	/// ShowGatherEffect sets an icon to 60 times this, which is 72 units. Update then shrinks it
	/// back.
	/// </summary>
	private float GATHER_SCALE_MAX = 1.2f;

	/// <summary>
	/// Registers the singleton, forces the banner's local x to 0 and resolves the gather grid's
	/// children by fixed names. A child missing under any of those names makes FindChild return
	/// null, and the next member access throws.
	/// </summary>
	private void Start()
	{
		GameTopBannerView._instance = this;
		this.gatherGridObj = this.targetGatherObj.transform.FindChild("gathergrid").gameObject;
		// Only x is reset. y and z stay as placed, because the show and hide tweens change y
		// alone.
		base.transform.localPosition = new Vector3(0f, base.transform.localPosition.y, base.transform.localPosition.z);
		this.gatherGridOrigPos = this.gatherGridObj.transform.localPosition;
		// Each item is found under gatherGridObj. Its sprite, label and OK mark are found under
		// the item by names ending in the same digit.
		this._gatherItem1 = this.gatherGridObj.transform.FindChild("gatherItem1").gameObject;
		this._gatherFruit1 = (this._gatherItem1.transform.FindChild("gather1").GetComponent(typeof(UISprite)) as UISprite);
		this._gatherNumLabel1 = (this._gatherItem1.transform.FindChild("gatherLabel1").GetComponent(typeof(UILabel)) as UILabel);
		this._gatherOK1 = (this._gatherItem1.transform.FindChild("gatherOK1").GetComponent(typeof(UISprite)) as UISprite);
		this._gatherItem2 = this.gatherGridObj.transform.FindChild("gatherItem2").gameObject;
		this._gatherFruit2 = (this._gatherItem2.transform.FindChild("gather2").GetComponent(typeof(UISprite)) as UISprite);
		this._gatherNumLabel2 = (this._gatherItem2.transform.FindChild("gatherLabel2").GetComponent(typeof(UILabel)) as UILabel);
		this._gatherOK2 = (this._gatherItem2.transform.FindChild("gatherOK2").GetComponent(typeof(UISprite)) as UISprite);
		this._gatherItem3 = this.gatherGridObj.transform.FindChild("gatherItem3").gameObject;
		this._gatherFruit3 = (this._gatherItem3.transform.FindChild("gather3").GetComponent(typeof(UISprite)) as UISprite);
		this._gatherNumLabel3 = (this._gatherItem3.transform.FindChild("gatherLabel3").GetComponent(typeof(UILabel)) as UILabel);
		this._gatherOK3 = (this._gatherItem3.transform.FindChild("gatherOK3").GetComponent(typeof(UISprite)) as UISprite);
		this._gatherItem4 = this.gatherGridObj.transform.FindChild("gatherItem4").gameObject;
		this._gatherFruit4 = (this._gatherItem4.transform.FindChild("gather4").GetComponent(typeof(UISprite)) as UISprite);
		this._gatherNumLabel4 = (this._gatherItem4.transform.FindChild("gatherLabel4").GetComponent(typeof(UILabel)) as UILabel);
		this._gatherOK4 = (this._gatherItem4.transform.FindChild("gatherOK4").GetComponent(typeof(UISprite)) as UISprite);
	}

	/// <summary>
	/// Runs every frame and eases each enabled gather icon back to 60 units. From the 72 set by
	/// ShowGatherEffect: 72, 70.56, 69.15 and so on reaches 60.03 after nine frames. The tenth
	/// frame would give 58.83, which is clamped to 60. So the pulse lasts about ten frames, not a
	/// fixed time.
	/// </summary>
	private void Update()
	{
		// Slots StageManager reports as disabled are skipped, and so is any icon already at or
		// below 60.
		if (StageManager.GetInstance().GatherTargetEnable(1) && this._gatherFruit1.transform.localScale.x > 60f)
		{
			this._gatherFruit1.transform.localScale = new Vector3(this._gatherFruit1.transform.localScale.x * this.GATHER_SCALE, this._gatherFruit1.transform.localScale.y * this.GATHER_SCALE, this._gatherFruit1.transform.localScale.z);
			// Clamping stops the multiply from overshooting below the resting size. It also sets y
			// to 60, whatever y was.
			if (this._gatherFruit1.transform.localScale.x < 60f)
			{
				this._gatherFruit1.transform.localScale = new Vector3(60f, 60f, this._gatherFruit1.transform.localScale.z);
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(2) && this._gatherFruit2.transform.localScale.x > 60f)
		{
			this._gatherFruit2.transform.localScale = new Vector3(this._gatherFruit2.transform.localScale.x * this.GATHER_SCALE, this._gatherFruit2.transform.localScale.y * this.GATHER_SCALE, this._gatherFruit2.transform.localScale.z);
			if (this._gatherFruit2.transform.localScale.x < 60f)
			{
				this._gatherFruit2.transform.localScale = new Vector3(60f, 60f, this._gatherFruit2.transform.localScale.z);
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(3) && this._gatherFruit3.transform.localScale.x > 60f)
		{
			this._gatherFruit3.transform.localScale = new Vector3(this._gatherFruit3.transform.localScale.x * this.GATHER_SCALE, this._gatherFruit3.transform.localScale.y * this.GATHER_SCALE, this._gatherFruit3.transform.localScale.z);
			if (this._gatherFruit3.transform.localScale.x < 60f)
			{
				this._gatherFruit3.transform.localScale = new Vector3(60f, 60f, this._gatherFruit3.transform.localScale.z);
			}
		}
		if (StageManager.GetInstance().GatherTargetEnable(4) && this._gatherFruit4.transform.localScale.x > 60f)
		{
			this._gatherFruit4.transform.localScale = new Vector3(this._gatherFruit4.transform.localScale.x * this.GATHER_SCALE, this._gatherFruit4.transform.localScale.y * this.GATHER_SCALE, this._gatherFruit4.transform.localScale.z);
			if (this._gatherFruit4.transform.localScale.x < 60f)
			{
				this._gatherFruit4.transform.localScale = new Vector3(60f, 60f, this._gatherFruit4.transform.localScale.z);
			}
		}
	}

	/// <summary>
	/// Spawns one boss-hit effect beside the boss cube anchor. Each call adds a new object, and
	/// nothing here destroys it.
	/// </summary>
	public void ShowBossHitEffect()
	{
		GameObject hitEffect = UnityEngine.Object.Instantiate(this.bossHittedEffectPrefab) as GameObject;
		hitEffect.transform.parent = this.bossCubeTargetAnchor.transform.parent;
		hitEffect.transform.localScale = new Vector3(1f, 1f, 1f);
		// Random.Range with int arguments excludes the upper bound, so x and y are offset by whole
		// units from -5 through 4. The z offset of -30 sets the effect apart from the anchor in
		// depth.
		hitEffect.transform.localPosition = new Vector3(this.bossCubeTargetAnchor.transform.localPosition.x + UnityEngine.Random.Range(-5, 5), this.bossCubeTargetAnchor.transform.localPosition.y + UnityEngine.Random.Range(-5, 5), this.bossCubeTargetAnchor.transform.localPosition.z - 30f);
	}

	/// <summary>
	/// Returns null before Start has run on the banner.
	/// </summary>
	public static GameTopBannerView GetInstance()
	{
		return GameTopBannerView._instance;
	}

	/// <summary>
	/// Counts the stars whose fill has reached 1, giving 0 to 3. Each star is checked on its own,
	/// so the count doesn't require the earlier stars to be full.
	/// </summary>
	public int GetStageStars()
	{
		int stars = 0;
		if (this._star1.fillAmount >= 1f)
		{
			stars++;
		}
		if (this._star2.fillAmount >= 1f)
		{
			stars++;
		}
		if (this._star3.fillAmount >= 1f)
		{
			stars++;
		}
		return stars;
	}

	/// <summary>
	/// Slides the banner up to HIDE_POS_Y over tweenTime and starts hiding the bottom banner at the
	/// same moment.
	/// </summary>
	public void HideWindow()
	{
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(base.transform.localPosition.x, HIDE_POS_Y, base.transform.localPosition.z),
			"time",
			this.tweenTime,
			"islocal",
			true,
			"onComplete",
			"OnWindowHideComplete",
			"onCompleteTarget",
			base.gameObject
		}));
		// Runs right after starting the tween, so both banners animate together.
		GameBottomBannerView.GetInstance().HideWindow();
	}

	/// <summary>
	/// Named in the iTween hash as the onComplete callback and reached by message name. Renaming it
	/// would break that link, even though the body is empty.
	/// </summary>
	private void OnWindowHideComplete()
	{
	}

	/// <summary>
	/// Only raises alpha to 1 for stars whose fill is complete. It never lowers alpha; ShowWindow
	/// is what sets all three back to 0.
	/// </summary>
	public void UpdateStarVisibility()
	{
		if (this._star1.fillAmount >= 1f)
		{
			this._star1.alpha = 1f;
		}
		if (this._star2.fillAmount >= 1f)
		{
			this._star2.alpha = 1f;
		}
		if (this._star3.fillAmount >= 1f)
		{
			this._star3.alpha = 1f;
		}
	}

	/// <summary>
	/// Must run at the start of a stage, before any UpdateStars or UpdateTargetObj call. It zeroes
	/// all star and score fills, shows the bottom banner, starts the slide in and picks the goal
	/// panel for the current stage mode.
	/// </summary>
	public void ShowWindow()
	{
		GameBottomBannerView.GetInstance().ShowWindow();
		// A negative StageMoves hides the moves panel by scaling it to zero rather than
		// deactivating it.
		if (StageManager.GetInstance().StageMoves < 0)
		{
			this.targetMovesObj.transform.localScale = new Vector3(0f, 0f, 0f);
		}
		else
		{
			this.targetMovesObj.transform.localScale = new Vector3(1f, 1f, 1f);
		}
		// All three stars start empty and fully transparent. UpdateStars refills them, and
		// UpdateStarVisibility makes them visible again.
		this._star1.fillAmount = 0f;
		this._star2.fillAmount = 0f;
		this._star3.fillAmount = 0f;
		this._star1.alpha = (this._star2.alpha = (this._star3.alpha = 0f));
		this._starFillBar.fillAmount = 0f;
		this._scoreSLider.fillAmount = 0f;
		this._scoreFill.fillAmount = 0f;
		this._stageScoreLabel.text = StageManager.GetInstance().TargetScore.ToString();
		// Places the slider at -width/2, the same x that UpdateStars computes for a fill of 0.
		this._scoreSLider.transform.localPosition = new Vector3(-this._scoreSLider.transform.localScale.x / 2f, this._scoreSLider.transform.localPosition.y, this._scoreSLider.transform.localPosition.z);
		// The target y is SHOW_POS_Y plus the root's extra height. For example, with a magic
		// height of 40 the banner stops at -80. OnWindowShowComplete is called by name when the
		// tween ends.
		iTween.MoveTo(base.gameObject, iTween.Hash(new object[]
		{
			"position",
			new Vector3(base.transform.localPosition.x, SHOW_POS_Y + MyUIRoot.GetInstance().GetMagicHeight(), base.transform.localPosition.z),
			"time",
			this.tweenTime,
			"islocal",
			true,
			"onComplete",
			"OnWindowShowComplete",
			"onCompleteTarget",
			base.gameObject
		}));
		// The stage target banner pops up only when GameView's score is zero or less.
		if (GameView.GetInstance().Score <= 0)
		{
			MessageWindow.GetInstance().ShowStageTargetBanner();
		}
		// Each case activates exactly one goal panel and deactivates the other twelve. A mode with
		// no case leaves every panel in its previous state.
		switch (StageManager.GetInstance().StageMode)
		{
		case StageManager.STAGE_MODE_SCORE:
			this.targetScoreObj.SetActive(true);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_MUD_CLEAR:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(true);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_GATHER:
		{
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(true);
			// Within the gather panel, each of the four item slots is shown only if StageManager
			// enables that slot.
			this._gatherItem1.active = StageManager.GetInstance().GatherTargetEnable(1);
			this._gatherItem2.active = StageManager.GetInstance().GatherTargetEnable(2);
			this._gatherItem3.active = StageManager.GetInstance().GatherTargetEnable(3);
			this._gatherItem4.active = StageManager.GetInstance().GatherTargetEnable(4);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		}
		case StageManager.STAGE_MODE_DIAMOND:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(true);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_MUSHROOM:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(true);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_RESCUE:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(true);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_ENEMY:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(true);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_RESCUE_FROM_MUD:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(true);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_COLOR_SQE:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(true);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_EGG:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(true);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_FLOWER:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(true);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_PIG:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(true);
			this.targetBossObj.SetActive(false);
			break;
		case StageManager.STAGE_MODE_BOSS:
			this.targetScoreObj.SetActive(false);
			this.targetMudObj.SetActive(false);
			this.targetGatherObj.SetActive(false);
			this.targetDiamondObj.SetActive(false);
			this.targetMushroomObj.SetActive(false);
			this.targetRescueObj.SetActive(false);
			this.targetRescueFromMudObj.SetActive(false);
			this.targetEnemyObj.SetActive(false);
			this.targetColorSeqObj.SetActive(false);
			this.targetEggObj.SetActive(false);
			this.targetFlowerObj.SetActive(false);
			this.targetPigObj.SetActive(false);
			this.targetBossObj.SetActive(true);
			// For each of the three boss cube slots, an enabled slot shows the sprite "Fruit" plus
			// its cube type and its background at full alpha. A disabled slot hides both by alpha
			// 0 but keeps its old sprite name.
			if (StageManager.GetInstance().BossCubeEnable(1))
			{
				this._bossCubeType1.alpha = 1f;
				this._bossCubeType1.spriteName = "Fruit" + StageManager.GetInstance().GetBossCubeType(1);
				this._bossCubeTypeBg1.alpha = 1f;
			}
			else
			{
				this._bossCubeType1.alpha = 0f;
				this._bossCubeTypeBg1.alpha = 0f;
			}
			if (StageManager.GetInstance().BossCubeEnable(2))
			{
				this._bossCubeType2.alpha = 1f;
				this._bossCubeType2.spriteName = "Fruit" + StageManager.GetInstance().GetBossCubeType(2);
				this._bossCubeTypeBg2.alpha = 1f;
			}
			else
			{
				this._bossCubeType2.alpha = 0f;
				this._bossCubeTypeBg2.alpha = 0f;
			}
			if (StageManager.GetInstance().BossCubeEnable(3))
			{
				this._bossCubeType3.alpha = 1f;
				this._bossCubeType3.spriteName = "Fruit" + StageManager.GetInstance().GetBossCubeType(3);
				this._bossCubeTypeBg3.alpha = 1f;
			}
			else
			{
				this._bossCubeType3.alpha = 0f;
				this._bossCubeTypeBg3.alpha = 0f;
			}
			break;
		}
		this.UpdateTargetObj();
	}

	/// <summary>
	/// Called by iTween when the show slide ends. It refreshes the goal numbers again, then calls
	/// GirlManager.ShowNormal for gather stages and BossManager.ShowBossNormal for every other
	/// mode.
	/// </summary>
	private void OnWindowShowComplete()
	{
		this.UpdateTargetObj();
		if (StageManager.GetInstance().StageMode == StageManager.STAGE_MODE_GATHER)
		{
			GirlManager.GetInstance().ShowNormal();
		}
		else
		{
			BossManager.GetInstance().ShowBossNormal();
		}
	}

	/// <summary>
	/// Maps a gather cube type to a sprite name by checking the listed codes in order, so the first
	/// matching test decides. A code not matched by any test yields an empty string.
	/// </summary>
	public string GetGatherSprite(int gatherType)
	{
		// Every value of 7 or less, including zero and negatives, becomes "Fruit" plus the number.
		// For example, 3 gives "Fruit3" and 0 gives "Fruit0".
		if (gatherType <= 7)
		{
			return "Fruit" + gatherType;
		}
		if (gatherType == 10)
		{
			return "FruitBgMud1";
		}
		if (gatherType == BlockShape.BLOCK_TYPE_DIAMOND)
		{
			return "CubeDiamond";
		}
		// Each of these groups of codes shares one sprite name.
		if (gatherType == 31 || gatherType == 32 || gatherType == 33)
		{
			return "cubeEgg3";
		}
		if (gatherType == 46 || gatherType == 47 || gatherType == 48)
		{
			return "cubeFlower3";
		}
		if (gatherType == 53 || gatherType == 54 || gatherType == 55 || gatherType == 56)
		{
			return "Fruit6";
		}
		if (gatherType == 15 || gatherType == 14 || gatherType == 13)
		{
			return "FruitE3";
		}
		if (gatherType == 8)
		{
			return "CubeMushroom";
		}
		if (gatherType == 15)
		{
			return "FruitE1";
		}
		if (gatherType == 12)
		{
			return "TrappedAll";
		}
		if (gatherType == 21)
		{
			return "TrappedAllInMude";
		}
		// An empty name reaches the gather sprite's spriteName unchanged from UpdateTargetObj.
		return string.Empty;
	}

	/// <summary>
	/// For slot 1 to 4, enlarges that fruit icon to 72 units so Update can shrink it back, and
	/// spawns a gather star at the icon. Any other index does nothing.
	/// </summary>
	public void ShowGatherEffect(int gIndex)
	{
		switch (gIndex)
		{
		case 1:
		{
			// The x and y scales are set from 60 times GATHER_SCALE_MAX, and z is forced to 1.
			this._gatherFruit1.transform.localScale = new Vector3(60f * this.GATHER_SCALE_MAX, 60f * this.GATHER_SCALE_MAX, 1f);
			GameObject gatherStar = UnityEngine.Object.Instantiate(this.gatherStarPrefab) as GameObject;
			gatherStar.transform.parent = base.transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			// Positioned in world space from the icon's world position, with z reduced by 0.1 so
			// it sits just in front of the icon.
			gatherStar.transform.position = new Vector3(this._gatherFruit1.transform.position.x, this._gatherFruit1.transform.position.y, this._gatherFruit1.transform.position.z - 0.1f);
			break;
		}
		case 2:
		{
			this._gatherFruit2.transform.localScale = new Vector3(60f * this.GATHER_SCALE_MAX, 60f * this.GATHER_SCALE_MAX, 1f);
			GameObject gatherStar = UnityEngine.Object.Instantiate(this.gatherStarPrefab) as GameObject;
			gatherStar.transform.parent = base.transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			gatherStar.transform.position = new Vector3(this._gatherFruit2.transform.position.x, this._gatherFruit2.transform.position.y, this._gatherFruit2.transform.position.z - 0.1f);
			break;
		}
		case 3:
		{
			this._gatherFruit3.transform.localScale = new Vector3(60f * this.GATHER_SCALE_MAX, 60f * this.GATHER_SCALE_MAX, 1f);
			GameObject gatherStar = UnityEngine.Object.Instantiate(this.gatherStarPrefab) as GameObject;
			gatherStar.transform.parent = base.transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			gatherStar.transform.position = new Vector3(this._gatherFruit3.transform.position.x, this._gatherFruit3.transform.position.y, this._gatherFruit3.transform.position.z - 0.1f);
			break;
		}
		case 4:
		{
			this._gatherFruit4.transform.localScale = new Vector3(60f * this.GATHER_SCALE_MAX, 60f * this.GATHER_SCALE_MAX, 1f);
			GameObject gatherStar = UnityEngine.Object.Instantiate(this.gatherStarPrefab) as GameObject;
			gatherStar.transform.parent = base.transform;
			gatherStar.transform.localScale = new Vector3(1f, 1f, 1f);
			gatherStar.transform.position = new Vector3(this._gatherFruit4.transform.position.x, this._gatherFruit4.transform.position.y, this._gatherFruit4.transform.position.z - 0.1f);
			break;
		}
		}
	}

	/// <summary>
	/// Refreshes the goal panel for the current stage mode from StageManager's counters. Score mode
	/// has nothing to refresh here. ShowWindow, OnWindowShowComplete and UpdateStars all call it,
	/// so it must be safe to repeat.
	/// </summary>
	public void UpdateTargetObj()
	{
		switch (StageManager.GetInstance().StageMode)
		{
		case StageManager.STAGE_MODE_SCORE:
			break;
		// The label shows mud cleared over mud required. For example, a target of 20 with 5 mud
		// left gives "15/20".
		case StageManager.STAGE_MODE_MUD_CLEAR:
		{
			int mudNum = StageManager.GetInstance().GetMudNum();
			int targetMud = StageManager.GetInstance().GetTargetMud();
			// The cleared count is the target minus the remaining count that StageManager reports.
			this._mudLabel.text = (targetMud - mudNum).ToString() + "/" + targetMud.ToString();
			break;
		}
		case StageManager.STAGE_MODE_GATHER:
		{
			this._gatherFruit1.spriteName = this.GetGatherSprite(GameEngine.GetInstance().GetGatherType(1));
			this._gatherFruit2.spriteName = this.GetGatherSprite(GameEngine.GetInstance().GetGatherType(2));
			this._gatherFruit3.spriteName = this.GetGatherSprite(GameEngine.GetInstance().GetGatherType(3));
			this._gatherFruit4.spriteName = this.GetGatherSprite(GameEngine.GetInstance().GetGatherType(4));
			this._gatherNumLabel1.text = (StageManager.GetInstance().GetGatherTarget(1) - StageManager.GetInstance().GetGatherNum(1)).ToString();
			this._gatherNumLabel2.text = (StageManager.GetInstance().GetGatherTarget(2) - StageManager.GetInstance().GetGatherNum(2)).ToString();
			this._gatherNumLabel3.text = (StageManager.GetInstance().GetGatherTarget(3) - StageManager.GetInstance().GetGatherNum(3)).ToString();
			this._gatherNumLabel4.text = (StageManager.GetInstance().GetGatherTarget(4) - StageManager.GetInstance().GetGatherNum(4)).ToString();
			// For each slot, once the gathered count reaches its target, the OK mark replaces the
			// remaining-count label. The label shows target minus gathered, so for example a
			// target of 12 with 9 gathered shows "3".
			if (StageManager.GetInstance().GetGatherNum(1) >= StageManager.GetInstance().GetGatherTarget(1))
			{
				// The finish sound plays only when the OK mark goes from hidden to shown. Repeated
				// refreshes after completion stay silent, and ShowWindow doesn't reset this alpha.
				if (this._gatherOK1.alpha == 0f)
				{
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_CUBE_GATHER_FINISH, 100, 2);
				}
				this._gatherOK1.alpha = 1f;
				this._gatherNumLabel1.alpha = 0f;
			}
			else
			{
				this._gatherOK1.alpha = 0f;
				this._gatherNumLabel1.alpha = 1f;
			}
			if (StageManager.GetInstance().GetGatherNum(2) >= StageManager.GetInstance().GetGatherTarget(2))
			{
				if (this._gatherOK2.alpha == 0f)
				{
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_CUBE_GATHER_FINISH, 100, 2);
				}
				this._gatherOK2.alpha = 1f;
				this._gatherNumLabel2.alpha = 0f;
			}
			else
			{
				this._gatherOK2.alpha = 0f;
				this._gatherNumLabel2.alpha = 1f;
			}
			if (StageManager.GetInstance().GetGatherNum(3) >= StageManager.GetInstance().GetGatherTarget(3))
			{
				if (this._gatherOK3.alpha == 0f)
				{
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_CUBE_GATHER_FINISH, 100, 2);
				}
				this._gatherOK3.alpha = 1f;
				this._gatherNumLabel3.alpha = 0f;
			}
			else
			{
				this._gatherOK3.alpha = 0f;
				this._gatherNumLabel3.alpha = 1f;
			}
			if (StageManager.GetInstance().GetGatherNum(4) >= StageManager.GetInstance().GetGatherTarget(4))
			{
				if (this._gatherOK4.alpha == 0f)
				{
					MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_CUBE_GATHER_FINISH, 100, 2);
				}
				this._gatherOK4.alpha = 1f;
				this._gatherNumLabel4.alpha = 0f;
			}
			else
			{
				this._gatherOK4.alpha = 0f;
				this._gatherNumLabel4.alpha = 1f;
			}
			break;
		}
		case StageManager.STAGE_MODE_DIAMOND:
			// Diamonds are shown as the collected count over the target, with no subtraction.
			this._diamondLabel.text = StageManager.GetInstance().DiamondNum.ToString() + "/" + StageManager.GetInstance().TargetDiamondNum.ToString();
			break;
		case StageManager.STAGE_MODE_MUSHROOM:
		{
			int mushroomNum = StageManager.GetInstance().MushroomNum;
			int targetMushroomNum = StageManager.GetInstance().TargetMushroomNum;
			// Mushroom and enemy labels show the target minus StageManager's count over the
			// target. For example, a target of 8 with a count of 3 gives "5/8".
			this._mushroomLabel.text = (targetMushroomNum - mushroomNum).ToString() + "/" + targetMushroomNum.ToString();
			break;
		}
		case StageManager.STAGE_MODE_ENEMY:
		{
			int enemyNum = StageManager.GetInstance().EnemyNum;
			int targetEnemyNum = StageManager.GetInstance().TargetEnemyNum;
			this._enemyLabel.text = (targetEnemyNum - enemyNum).ToString() + "/" + targetEnemyNum.ToString();
			break;
		}
		case StageManager.STAGE_MODE_EGG:
		{
			int eggNum = StageManager.GetInstance().EggNum;
			int eggTarget = StageManager.GetInstance().EggTarget;
			// Eggs, flowers and pigs show StageManager's count directly over the target.
			this._eggLabel.text = eggNum.ToString() + "/" + eggTarget.ToString();
			break;
		}
		case StageManager.STAGE_MODE_FLOWER:
		{
			int flowerNum = StageManager.GetInstance().FlowerNum;
			int flowerTarget = StageManager.GetInstance().FlowerTarget;
			this._flowerLabel.text = flowerNum.ToString() + "/" + flowerTarget.ToString();
			break;
		}
		case StageManager.STAGE_MODE_BOSS:
			// The boss life percent is an integer 0–100 scaled to a 0–1 fill. For example, 35
			// gives a fill of 0.35 and the label "35%".
			this._bossLifeSlider.fillAmount = (float)StageManager.GetInstance().GetBossLifePercent() * 1f / 100f;
			this._bossLifePercentLabel.text = StageManager.GetInstance().GetBossLifePercent() + "%";
			break;
		case StageManager.STAGE_MODE_PIG:
		{
			int pigNum = StageManager.GetInstance().PigNum;
			int pigTarget = StageManager.GetInstance().PigTarget;
			this._pigLabel.text = pigNum.ToString() + "/" + pigTarget.ToString();
			break;
		}
		case StageManager.STAGE_MODE_RESCUE:
		{
			int rescueNum = StageManager.GetInstance().RescueNum;
			int targetRescueNum = StageManager.GetInstance().TargetRescueNum;
			this._rescueLabel.text = rescueNum.ToString() + "/" + targetRescueNum.ToString();
			// The fill shrinks as rescues rise. For example, 3 of 4 rescued gives 1 - 0.75 = 0.25.
			this._rescueFillSprite.fillAmount = 1f - (float)rescueNum * 1f / (float)targetRescueNum;
			break;
		}
		case StageManager.STAGE_MODE_RESCUE_FROM_MUD:
		{
			int rescueNum = StageManager.GetInstance().RescueNum;
			int targetRescueNum = StageManager.GetInstance().TargetRescueNum;
			this._rescueFromMudLabel.text = rescueNum.ToString() + "/" + targetRescueNum.ToString();
			this._rescueFromMudFillSprite.fillAmount = 1f - (float)rescueNum * 1f / (float)targetRescueNum;
			break;
		}
		// Shows progress through the colour sequence. Sprite 1 is the current step's cube, and
		// sprite 2 previews the next step at 0.7 alpha. Depths 30 and 29 keep the current sprite
		// drawn over the preview.
		case StageManager.STAGE_MODE_COLOR_SQE:
		{
			int colorSeqCount = StageManager.GetInstance().ColorSeqCount;
			int targetColorSeqCount = StageManager.GetInstance().TargetColorSeqCount;
			this._colorSeqLabel.text = colorSeqCount.ToString() + "/" + targetColorSeqCount.ToString();
			this._colorSeqCoundLabel.text = StageManager.GetInstance().GetColorSeq(colorSeqCount).ToString();
			// The sprite name is "Fruit", then the cube type for the current step, then "Color".
			// For example, type 2 gives "Fruit2Color".
			this._colorSeqSprite1.spriteName = "Fruit" + StageManager.GetInstance().GetColorSeqCubeType(colorSeqCount) + "Color";
			this._colorSeqSprite1.depth = 30;
			this._colorSeqSprite2.depth = 29;
			// With a target of 3: counts 0 and 1 show the next step's preview, count 2 is the last
			// step and hides the preview, and count 3 means done, which also hides the step-count
			// label. On the done branch sprite 1 still takes the name for index 3.
			if (colorSeqCount < targetColorSeqCount - 1)
			{
				this._colorSeqSprite2.spriteName = "Fruit" + StageManager.GetInstance().GetColorSeqCubeType(colorSeqCount + 1) + "Color";
				this._colorSeqSprite2.alpha = 0.7f;
				this._colorSeqCoundLabel.alpha = 1f;
			}
			else if (colorSeqCount < targetColorSeqCount)
			{
				this._colorSeqSprite2.alpha = 0f;
				this._colorSeqCoundLabel.alpha = 1f;
			}
			else
			{
				this._colorSeqSprite2.alpha = 0f;
				this._colorSeqCoundLabel.alpha = 0f;
			}
			break;
		}
		}
	}

	/// <summary>
	/// Refreshes the goal panel, copies StageManager's star fills onto the three stars, and moves
	/// the score slider for currentScore. A star gets the scale-out effect and sound only if it was
	/// below 1 before this call and is at 1 or more after it.
	/// </summary>
	public void UpdateStars(int currentScore)
	{
		bool newStar1 = true;
		bool newStar2 = true;
		bool newStar3 = true;
		// The goal panel is refreshed on every score update, whatever the stage mode.
		this.UpdateTargetObj();
		// A star already full before the update is never treated as newly earned, so the effect
		// and sound fire once per star.
		if (this._star1.fillAmount >= 1f)
		{
			newStar1 = false;
		}
		if (this._star2.fillAmount >= 1f)
		{
			newStar2 = false;
		}
		if (this._star3.fillAmount >= 1f)
		{
			newStar3 = false;
		}
		float star1Fill;
		float star2Fill;
		float star3Fill;
		// StageManager works out all three fills. This method only displays them and compares them
		// with the previous values.
		StageManager.GetInstance().GetStarsFillAmount(out star1Fill, out star2Fill, out star3Fill);
		this._star1.fillAmount = star1Fill;
		this._star2.fillAmount = star2Fill;
		this._star3.fillAmount = star3Fill;
		// The score ratio is clamped only at zero. For example, 1500 of a 3000 target gives 0.5,
		// and a score above target passes through as a value over 1.
		this._scoreSLider.fillAmount = 1f * (float)currentScore / (float)StageManager.GetInstance().TargetScore;
		if (this._scoreSLider.fillAmount < 0f)
		{
			this._scoreSLider.fillAmount = 0f;
		}
		// Moves the slider so its x is width times fill minus half the width. For example, a width
		// of 400 at fill 0.25 gives 100 - 200 = -100, and fill 0 gives -200, as set in ShowWindow.
		this._scoreSLider.transform.localPosition = new Vector3(this._scoreSLider.transform.localScale.x * this._scoreSLider.fillAmount - this._scoreSLider.transform.localScale.x / 2f, this._scoreSLider.transform.localPosition.y, this._scoreSLider.transform.localPosition.z);
		this._scoreFill.fillAmount = 1f * (float)currentScore / (float)StageManager.GetInstance().TargetScore;
		// A star still below 1 after the update cannot count as new.
		if (this._star1.fillAmount < 1f)
		{
			newStar1 = false;
		}
		if (this._star2.fillAmount < 1f)
		{
			newStar2 = false;
		}
		if (this._star3.fillAmount < 1f)
		{
			newStar3 = false;
		}
		// Each newly earned star gets a scale-out copy matching its parent, scale and position,
		// offset 0.1 in z, and the star-fill sound. Several stars can trigger in a single call.
		if (newStar1)
		{
			GameObject starScaleOut = UnityEngine.Object.Instantiate(GameEngine.GetInstance().starScaleOutPrefab) as GameObject;
			starScaleOut.transform.parent = this._star1.transform.parent;
			starScaleOut.transform.localScale = new Vector3(this._star1.transform.localScale.x, this._star1.transform.localScale.y, this._star1.transform.localScale.z);
			starScaleOut.transform.localPosition = new Vector3(this._star1.transform.localPosition.x, this._star1.transform.localPosition.y, this._star1.transform.localPosition.z - 0.1f);
			MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_STAR_FILL, 100, 2);
		}
		if (newStar2)
		{
			GameObject starScaleOut = UnityEngine.Object.Instantiate(GameEngine.GetInstance().starScaleOutPrefab) as GameObject;
			starScaleOut.transform.parent = this._star2.transform.parent;
			starScaleOut.transform.localScale = new Vector3(this._star2.transform.localScale.x, this._star2.transform.localScale.y, this._star2.transform.localScale.z);
			starScaleOut.transform.localPosition = new Vector3(this._star2.transform.localPosition.x, this._star2.transform.localPosition.y, this._star2.transform.localPosition.z - 0.1f);
			MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_STAR_FILL, 100, 2);
		}
		if (newStar3)
		{
			GameObject starScaleOut = UnityEngine.Object.Instantiate(GameEngine.GetInstance().starScaleOutPrefab) as GameObject;
			starScaleOut.transform.parent = this._star3.transform.parent;
			starScaleOut.transform.localScale = new Vector3(this._star3.transform.localScale.x, this._star3.transform.localScale.y, this._star3.transform.localScale.z);
			starScaleOut.transform.localPosition = new Vector3(this._star3.transform.localPosition.x, this._star3.transform.localPosition.y, this._star3.transform.localPosition.z - 0.1f);
			MusicManager.GetInstance().PlaySE(MusicManager.SE_CLIP_STAR_FILL, 100, 2);
		}
		// Weighted sum of the star fills. For example, star 1 full, star 2 at 0.5 and star 3 at 0
		// gives 0.559 + 0.5 × 0.259 = 0.6885, and all three full gives 1.
		this._starFillBar.fillAmount = this._star1.fillAmount * STAR1_POS_PERCENT + this._star2.fillAmount * (STAR2_POS_PERCENT - STAR1_POS_PERCENT) + this._star3.fillAmount * (STAR3_POS_PERCENT - STAR2_POS_PERCENT);
	}

	/// <summary>
	/// Shows the current move count and spawns a white square flash at the label. Each call adds
	/// one flash object, and nothing here destroys it.
	/// </summary>
	public void UpdateMoves()
	{
		this._movesLabel.text = StageManager.GetInstance().StageMoves.ToString();
		// The flash is sized 100 by 120 and offset 0.1 in z from the label, under the label's
		// parent.
		GameObject squareScaleOut = UnityEngine.Object.Instantiate(GameEngine.GetInstance().whiteSquareScaleOutPrefab) as GameObject;
		squareScaleOut.transform.parent = this._movesLabel.transform.parent;
		squareScaleOut.transform.localScale = new Vector3(100f, 120f, 1f);
		squareScaleOut.transform.localPosition = new Vector3(this._movesLabel.transform.localPosition.x, this._movesLabel.transform.localPosition.y, this._movesLabel.transform.localPosition.z - 0.1f);
	}
}
