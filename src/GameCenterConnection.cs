using UnityEngine ;
using UnityEngine.SocialPlatforms ;

public class GameCenterConnection : MonoBehaviour {
	
	private static GameCenterConnection _instance ;
	private string _leaderBoardID ;
	private long _score ;

	private void Start() {
		_instance = this ;
		InitGameCenter() ;
	}

	private void Update() {
	}

	public static GameCenterConnection GetInstance() {
		return _instance ;
	}
	
	public void InitGameCenter () {
		Debug.Log ("*** InitGameCenter: start = ");
		
		// Authenticate and register a ProcessAuthentication callback
		// This call needs to be made before we can proceed to other calls in the Social API
		Social.localUser.Authenticate (HandleAuthenticated);
	}
	
	// This function gets called when Authenticate completes
	// Note that if the operation is successful, Social.localUser will contain data from the server. 
	void HandleAuthenticated(bool success) {
		Debug.Log("*** HandleAuthenticated: success = " + success);
		
		if (success) {
		}
	}

	/***
		-Achievements-
	**/
	public void ReportProgress(string achievementId, double progress) {
		if(Social.localUser.authenticated) {
			Social.ReportProgress(achievementId, progress, HandleProgressReported);
		}
	}

	// This function gets called when Report Achievement Progress completes
	void HandleProgressReported(bool success) {
		Debug.Log ("*** HandleProgressReported: success = " + success);
	}

	public void ShowAchievements() {
		if(Social.localUser.authenticated) {
			Social.ShowAchievementsUI();
		}
	}

	/***
		-Leaderboards-
	**/
	public void ReportScore(string leaderboardId, long score) {
		_leaderBoardID = leaderboardId ;
		_score = score ;
		if(Social.localUser.authenticated) {
			Social.ReportScore(score, leaderboardId, HandleScoreReported) ;
		} else {
			Social.localUser.Authenticate(HandleAuthenticatedReportScore) ;
		}
	}

	// This function gets called when Authenticate completes
	// Note that if the operation is successful, Social.localUser will contain data from the server. 
	void HandleAuthenticatedReportScore(bool success) {
		if(success) {
			ReportScore(_leaderBoardID, _score) ;
		}
	}
	
	// This function gets called when Report Score completes
	public void HandleScoreReported(bool success) {
		Debug.Log ("*** HandleScoreReported: success = " + success) ;
	}
	
	// This function gets called when Authenticate completes
	// Note that if the operation is successful, Social.localUser will contain data from the server. 
	void HandleAuthenticatedShowLeaderboard(bool success) {
		if(success) {
			Social.ShowLeaderboardUI();
		}
	}
	
	// Display the default leaderboard 
	public void ShowLeaderboard () {
		if(Social.localUser.authenticated) {
			Social.ShowLeaderboardUI();
		} else {
			Social.localUser.Authenticate(HandleAuthenticatedShowLeaderboard);
		}
	}
}
