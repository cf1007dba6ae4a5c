using UnityEngine;
using System.Collections.Generic;
using System.Text.Json;

public class FacebookLeaderboardPannel : MonoBehaviour {

	private const string LOGIN_SCOPE = "public_profile,user_friends";
	private const string INVITE_TITLE = "Invite friends";
	private const string INVITE_MESSAGE = "Come and play with me!";
	private const string LIFE_TITLE = "Send a life";
	private const string LIFE_MESSAGE = "Here is a life for you!";

	public GameObject friendScoreItemPrefab;
	public string shareLink = "";

	private static FacebookLeaderboardPannel _instance;

	private UIGrid _grid;
	private int _stage = 1;
	private string _myName = "Me";
	private Dictionary<string, string> _friendNames = new Dictionary<string, string>();
	private Dictionary<string, int[]> _friendScores = new Dictionary<string, int[]>();
	private HashSet<string> _shownRequests = new HashSet<string>();

	// Use this for initialization
	void Start () {
		_instance = this;
		_grid = transform.FindChild("Grid").GetComponent(typeof(UIGrid)) as UIGrid;
		FB.Init(OnInitComplete);
	}

	public static FacebookLeaderboardPannel GetInstance() {
		return _instance;
	}

	private void OnInitComplete() {
		if (FB.IsLoggedIn)
			OnLoggedIn();
	}

	public void NotifyLoginButtonClicked() {
		FB.Login(LOGIN_SCOPE, OnLoginResult);
	}

	private void OnLoginResult(FBResult result) {
		if (result.Error != null || !FB.IsLoggedIn)
			return;
		UserRewardManager.GetInstance().FacebookLoginRewarded = true;
		OnLoggedIn();
	}

	private void OnLoggedIn() {
		FB.API("/me", OnMeResult);
		FB.API("/me/friends", OnFriendsResult);
		ParseConnection.GetInstance().UpdateMyScoresToLocal();
		ParseConnection.GetInstance().UpdateLocalScoreToServer();
		CheckPendingAppRequest();
	}

	private void OnMeResult(FBResult result) {
		if (result.Error == null)
			_myName = JsonDocument.Parse(result.Text).RootElement.GetProperty("name").GetString();
	}

	private void OnFriendsResult(FBResult result) {
		if (result.Error != null)
			return;
		foreach (JsonElement f in Data(result)) {
			string fid = f.GetProperty("id").GetString();
			_friendNames[fid] = f.GetProperty("name").GetString();
			LoadFriendScores(fid);
		}
	}

	private void LoadFriendScores(string fid) {
		ParseConnection.GetInstance().LoadScores(fid, delegate(int[] scores) {
			if (scores == null)
				return;
			_friendScores[fid] = scores;
			if (_grid.transform.childCount > 0)
				ConstructScoresLeaderBoard(_stage);
		});
	}

	private static IEnumerable<JsonElement> Data(FBResult result) {
		return JsonDocument.Parse(result.Text).RootElement.GetProperty("data").EnumerateArray();
	}

	public void NotifyInviteRewardButtonClick() {
		InviteFriendsNonPlay();
	}

	public void InviteFriendsNonPlay() {
		if (!FB.IsLoggedIn) {
			NotifyLoginButtonClicked();
			return;
		}
		FB.AppRequest(INVITE_MESSAGE, null, INVITE_TITLE, OnRequestResult);
	}

	public void GiveFriendLife(string friendId) {
		FB.AppRequest(LIFE_MESSAGE, new string[] { friendId }, LIFE_TITLE, OnRequestResult);
	}

	private void OnRequestResult(FBResult result) {
		Debug.Log("FacebookLeaderboardPannel request result=" + result.Text + " error=" + result.Error);
	}

	public void NotifyShareButtonClicked() {
		FB.Feed(shareLink, "I have passed stage " + StageManager.HighestStage + "!", "Stage " + _stage + ": " + StageManager.StageScore(_stage) + " points", "Can you beat my score?", OnRequestResult);
	}

	public void CheckPendingAppRequest() {
		if (FB.IsLoggedIn)
			FB.API("/me/apprequests", OnAppRequestsResult);
	}

	private void OnAppRequestsResult(FBResult result) {
		if (result.Error != null)
			return;
		foreach (JsonElement r in Data(result)) {
			if (!_shownRequests.Add(r.GetProperty("id").GetString()))
				continue;
			JsonElement from = r.GetProperty("from");
			JsonElement data;
			int type = r.TryGetProperty("data", out data) ? int.Parse(data.GetString()) : 0;
			MessageWindow.GetInstance().ShowFriendAppRequest(from.GetProperty("id").GetString(), from.GetProperty("name").GetString(), r.GetProperty("message").GetString(), type);
			return;
		}
	}

	public string GetFriendNameByFacebookId(string fid) {
		string name;
		return _friendNames.TryGetValue(fid, out name) ? name : "";
	}

	public void NotifyStageFinished(int stage) {
		ConstructScoresLeaderBoard(stage);
		foreach (string fid in _friendNames.Keys) {
			LoadFriendScores(fid);
		}
	}

	public void ConstructScoresLeaderBoard(int stage) {
		_stage = stage;
		ClearGrid();
		string myId = FB.UserId;
		List<KeyValuePair<string, int>> scores = new List<KeyValuePair<string, int>>();
		scores.Add(new KeyValuePair<string, int>(myId, StageManager.StageScore(stage)));
		foreach (KeyValuePair<string, int[]> f in _friendScores) {
			if (f.Value[stage - 1] > 0)
				scores.Add(new KeyValuePair<string, int>(f.Key, f.Value[stage - 1]));
		}
		scores.Sort((a, b) => b.Value - a.Value);
		for (int i = 0; i < scores.Count; i++) {
			string fid = scores[i].Key;
			string name = (fid == myId) ? _myName : GetFriendNameByFacebookId(fid);
			AddItem(i, fid, name, scores[i].Value.ToString(), false);
		}
		AddItem(scores.Count, "", INVITE_TITLE, "", true);
		_grid.Reposition();
	}

	private void AddItem(int rank, string fid, string name, string score, bool noScore) {
		GameObject item = Instantiate(friendScoreItemPrefab) as GameObject;
		item.name = "FriendScoreItem" + rank.ToString("00");
		item.transform.parent = _grid.transform;
		item.transform.localScale = new Vector3(1, 1, 1);
		FriendScoreItemScript itemScript = item.GetComponent(typeof(FriendScoreItemScript)) as FriendScoreItemScript;
		itemScript.FacebookId = fid;
		itemScript.noScore = noScore;
		(item.transform.FindChild("nameLabel").GetComponent(typeof(UILabel)) as UILabel).text = name;
		(item.transform.FindChild("scoreLabel").GetComponent(typeof(UILabel)) as UILabel).text = score;
	}

	private void ClearGrid() {
		while (_grid.transform.childCount > 0) {
			Transform t = _grid.transform.GetChild(0);
			t.parent = null;
			Destroy(t.gameObject);
		}
	}

	public void HideWindow() {
		ClearGrid();
	}
}
