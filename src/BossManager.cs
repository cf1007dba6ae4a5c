using UnityEngine;
using System.Collections;

public class BossManager : MonoBehaviour {

	private const int ATTACK_MOVES = 3;
	private const float ATTACK_DELAY = 0.5f;
	private const float HITTED_TIME = 0.4f;

	private static BossManager _instance;

	private UISprite _bossSprite;
	private string _moodSpriteName = "BossNormal";
	private int _attackCounter = 0;
	private bool _attacking = false;

	void Start () {
		_instance = this;
		_bossSprite = transform.FindChild("BossSprite").GetComponent(typeof(UISprite)) as UISprite;
	}

	public static BossManager GetInstance() {
		return _instance;
	}

	public bool Attacking {
		get {
			return _attacking;
		}
	}

	public void InitBossdata() {
		StopAllCoroutines();
		_attackCounter = 0;
		_attacking = false;
		_moodSpriteName = "BossNormal";
	}

	public void UpdateAttackCounter() {
		if (StageManager.GetInstance().StageMode != StageManager.STAGE_MODE_BOSS) {
			return;
		}
		_attackCounter++;
	}

	public void CheckAttackCounter() {
		if (StageManager.GetInstance().StageMode != StageManager.STAGE_MODE_BOSS || _attackCounter < ATTACK_MOVES) {
			return;
		}
		_attackCounter = 0;
		StartCoroutine(AttackCo());
	}

	private IEnumerator AttackCo() {
		_attacking = true;
		SetSprite("BossAttack");
		yield return new WaitForSeconds(ATTACK_DELAY);
		int targetNum = StageManager.GetInstance().GetBossLifePercent() > 60 ? 2 : 3;
		GameEngine.GetInstance().InvokeBossAttack(targetNum, StageManager.GetInstance().CubeTypeCount);
		SetSprite(_moodSpriteName);
		_attacking = false;
	}

	public void ShowBossNormal() {
		_bossSprite.gameObject.SetActive(true);
		SetMood("BossNormal");
	}

	public void ShowBossAngry() {
		SetMood("BossAngry");
	}

	public void ShowBossYun() {
		SetMood("BossYun");
	}

	public void ShowBossDie() {
		SetMood("BossDie");
	}

	public void ShowBossHitted() {
		StartCoroutine(HittedCo());
	}

	private IEnumerator HittedCo() {
		SetSprite("BossHitted");
		yield return new WaitForSeconds(HITTED_TIME);
		SetSprite(_attacking ? "BossAttack" : _moodSpriteName);
	}

	public void Hide() {
		StopAllCoroutines();
		_attacking = false;
		_bossSprite.gameObject.SetActive(false);
	}

	private void SetMood(string name) {
		_moodSpriteName = name;
		SetSprite(name);
	}

	private void SetSprite(string name) {
		_bossSprite.spriteName = name;
	}
}
