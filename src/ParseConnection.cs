using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Parse;

public class ParseConnection : MonoBehaviour {

	private const string SCORES_CLASS = "StageScores";
	private const string KEY_FACEBOOK_ID = "fbId";
	private const string KEY_SCORES = "scores";

	private static ParseConnection _instance;

	private bool _applying = false;

	// Use this for initialization
	void Start () {
		_instance = this;
	}

	public static ParseConnection GetInstance() {
		return _instance;
	}

	public void UpdateMyScoresToLocal() {
		if (!FB.IsLoggedIn || _applying)
			return;
		StartCoroutine(FindScores(FB.UserId, delegate(ParseObject obj) {
			if (obj == null)
				return;
			int[] scores = ToScores(obj);
			_applying = true;
			for (int stage = 1; stage <= MapPanel.STAGE_NUM; stage++) {
				StageManager.SetStageScore(stage, scores[stage - 1]);
			}
			_applying = false;
		}));
	}

	public void UpdateLocalScoreToServer() {
		if (!FB.IsLoggedIn || _applying)
			return;
		string fid = FB.UserId;
		StartCoroutine(FindScores(fid, delegate(ParseObject obj) {
			int[] scores = new int[MapPanel.STAGE_NUM];
			if (obj == null) {
				obj = new ParseObject(SCORES_CLASS);
				obj[KEY_FACEBOOK_ID] = fid;
			} else {
				scores = ToScores(obj);
			}
			for (int stage = 1; stage <= MapPanel.STAGE_NUM; stage++) {
				scores[stage - 1] = Math.Max(scores[stage - 1], StageManager.StageScore(stage));
			}
			obj[KEY_SCORES] = string.Join(",", Array.ConvertAll(scores, s => s.ToString()));
			obj.SaveAsync();
		}));
	}

	// a friend's stage scores (index stage-1), null if the friend has none on the server
	public void LoadScores(string fid, Action<int[]> done) {
		StartCoroutine(FindScores(fid, delegate(ParseObject obj) {
			done(obj == null ? null : ToScores(obj));
		}));
	}

	private IEnumerator FindScores(string fid, Action<ParseObject> done) {
		Task<IEnumerable<ParseObject>> task = ParseObject.GetQuery(SCORES_CLASS).WhereEqualTo(KEY_FACEBOOK_ID, fid).FindAsync();
		while (!task.IsCompleted)
			yield return null;
		if (!task.IsFaulted)
			done(task.Result.FirstOrDefault());
	}

	private int[] ToScores(ParseObject obj) {
		int[] scores = new int[MapPanel.STAGE_NUM];
		string[] values = obj.Get<string>(KEY_SCORES).Split(',');
		for (int i = 0; i < values.Length && i < scores.Length; i++) {
			scores[i] = int.Parse(values[i]);
		}
		return scores;
	}
}
