using UnityEngine;
using System;

public class SocialManager
{
	bool mAuthenticating = false;
	string[] achievements = {
		"YOUR_ACHIEVEMENT_ID_1",
		"YOUR_ACHIEVEMENT_ID_2",
		"YOUR_ACHIEVEMENT_ID_3",
		"YOUR_ACHIEVEMENT_ID_4",
		"YOUR_ACHIEVEMENT_ID_5",
		"YOUR_ACHIEVEMENT_ID_6",
		"YOUR_ACHIEVEMENT_ID_7",
		"YOUR_ACHIEVEMENT_ID_8",
		"YOUR_ACHIEVEMENT_ID_9",
		"YOUR_ACHIEVEMENT_ID_10",
		"YOUR_ACHIEVEMENT_ID_11",
		"YOUR_ACHIEVEMENT_ID_12"
	};
	private static SocialManager _Instance = null;
	public static SocialManager Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = new SocialManager();
			}
			return _Instance;
		}
	}
	public bool Authentication
	{
		get
		{
			return mAuthenticating;
		}
	}
	public bool Authenticated
	{
		get
		{
			return Social.Active.localUser.authenticated;
		}
	}
	public void Authenticate(Action<bool> callback = null)
	{
		if (Authenticated || mAuthenticating)
		{
			#if ((UNITY_ANDROID && !UNITY_EDITOR) || UNITY_IOS)
			Debug.Log ("Ignoring repeated call to Authenticate()");
			#endif
			return;
		}
		#if (UNITY_ANDROID && !UNITY_EDITOR)
		// Enable this line to activate Google Play Games:
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate();
		((GooglePlayGames.PlayGamesPlatform)Social.Active).SetDefaultLeaderboardForUI("YOUR_LEADERBOARD_ID");
		#endif
		// Authenticate
		mAuthenticating = true;
		Social.localUser.Authenticate((bool success) =>
		{
			mAuthenticating = false;
			if (callback != null)
			{
				callback(success);
			}
			if (success)
			{
				Debug.Log("Authenticated");
			}
			else
			{
				Debug.Log("Authentication failed!");
			}
		});
	}
	public void SignOut()
	{
		((GooglePlayGames.PlayGamesPlatform)Social.Active).SignOut();
	}
	void LeaderboardCallback(bool loggedIn)
	{
		if (loggedIn)
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Social.ShowLeaderboardUI();
			#endif
		}
	}
	public void ShowLeaderboardUI()
	{
		if (Authenticated)
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Social.ShowLeaderboardUI();
			#endif
		}
		else
		{
			Authenticate(LeaderboardCallback);
		}
	}
	void AchievementCallback(bool loggedIn)
	{
		if (loggedIn)
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Social.ShowAchievementsUI();
			#endif
		}
	}
	public void ShowAchievementsUI()
	{
		if (Authenticated)
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Social.ShowAchievementsUI();
			#endif
		}
		else
		{
			Authenticate(AchievementCallback);
		}
	}
	void ScoreSubmitted(bool submitted)
	{
		if (submitted)
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Debug.Log("Score submitted!");
			#endif
		}
		else
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Debug.Log("Score not submitted!");
			#endif
		}
	}
	public void SubmitScore(long score, string leaderboardID)
	{
		if (Authenticated)
		{
			Social.Active.ReportScore (score, leaderboardID, ScoreSubmitted);
		}
	}
	void AchievementSubmitted(bool submitted)
	{
		if (submitted)
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Debug.Log("Achievement submitted!");
			#endif
		}
		else
		{
			#if (UNITY_ANDROID || UNITY_IOS)
			Debug.Log("Achievement not submitted!");
			#endif
		}
	}
	int CalculateProgress(long score, long max)
	{
		return Mathf.Clamp(100 * (int)score / (int)max, 0, 100);
	}
	public void UpdateAchievements(int score)
	{
		if (Authenticated)
		{
			//Achievements - trzymać procenty
			int count = PlayerPrefs.GetInt("AchAttempts");
			count ++;
			PlayerPrefs.SetInt ("AchAttempts", count);
			Debug.Log ("Attempts: " + count.ToString());
			double percentage = 0;
			int achStatus = PlayerPrefs.GetInt("Ach1");
			percentage = Mathf.Clamp(100 * (float)count / 100, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [0], percentage, 
					(bool success) => {
						if (success && reported >= 100) {
							PlayerPrefs.SetInt("Ach1", 1);
						};
					});
			}

			achStatus = PlayerPrefs.GetInt("Ach2");
			percentage = Mathf.Clamp(100 * (float)count / 250, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [1], percentage, 
					(bool success) => {
						if (success && reported >= 100) {
							PlayerPrefs.SetInt("Ach2", 1);
						};
					});
			}

			achStatus = PlayerPrefs.GetInt("Ach3");
			percentage = Mathf.Clamp(100 * (float)count / 500, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [2], percentage, 
					(bool success) => {
						if (success && reported >= 100 && ((100 * (float)count / 100))>=100) {
							PlayerPrefs.SetInt("Ach3", 1);
						};
					});
			}

			achStatus = PlayerPrefs.GetInt("Ach4");
			percentage = Mathf.Clamp(100 * (float)count / 1000, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [3], percentage, 
					(bool success) => {
						if (success && reported >= 100) {
							PlayerPrefs.SetInt("Ach4", 1);
						};
					});
			}
			//Days
			int playDays = PlayerPrefs.GetInt ("AchDateCount");
			string current = System.DateTime.Now.ToString ("yyy-MM-dd");
			string lastDate = PlayerPrefs.GetString ("AchDate");
			if (lastDate != null) {
				if (current != lastDate) {
					playDays++;
				} 
			} else {
				playDays++;
			}
			PlayerPrefs.SetInt ("AchDateCount", playDays);
			PlayerPrefs.SetString ("AchDate", current);
			//data
			achStatus = PlayerPrefs.GetInt("AchDay5");
			if (playDays >= 5 && achStatus == 0) {
				Social.ReportProgress (achievements [4], 100, 
					(bool success) => {
						if (success) {
							PlayerPrefs.SetInt("AchDay5", 1);
						};
					});
			
			}

			achStatus = PlayerPrefs.GetInt("AchDay15");
			if (playDays >= 15 && achStatus == 0) {
				Social.ReportProgress (achievements [5], 100, 
					(bool success) => {
						if (success) {
							PlayerPrefs.SetInt("AchDay15", 1);
						};

					});
			
			}

			achStatus = PlayerPrefs.GetInt("AchDay30");
			if (playDays >= 30 && achStatus == 0) {
				Social.ReportProgress (achievements [6], 100, 
					(bool success) => {
						if (success) {
							PlayerPrefs.SetInt("AchDay30", 1);
						};
					});
			
			}

			//score
			achStatus = PlayerPrefs.GetInt("AchScore100");
			percentage = Mathf.Clamp(100 * (float)score / 100, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [7], percentage, 
					(bool success) => {
						if (success && reported >= 100) {
							PlayerPrefs.SetInt("AchScore100", 1);
						};
					});
			}

			achStatus = PlayerPrefs.GetInt("AchScore200");
			percentage = Mathf.Clamp(100 * (float)score / 200, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [8], percentage, 
					(bool success) => {
						if (success && reported >= 100) {
							PlayerPrefs.SetInt("AchScore200", 1);
						};
					});
			}

			achStatus = PlayerPrefs.GetInt("AchScore300");
			percentage = Mathf.Clamp(100 * (float)score / 300, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [9], percentage, 
					(bool success) => {
						if (success && reported >= 100) {
							PlayerPrefs.SetInt("AchScore300", 1);
						};
					});
			}

			achStatus = PlayerPrefs.GetInt("AchScore400");
			percentage = Mathf.Clamp(100 * (float)score / 400, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [10], percentage, 
					(bool success) => {
						if (success && reported >= 100) {
							PlayerPrefs.SetInt("AchScore400", 1);
						};
					});
			}

			achStatus = PlayerPrefs.GetInt("AchScore500");
			percentage = Mathf.Clamp(100 * (float)score / 500, 0, 100);
			Debug.Log("Percentage: " + percentage.ToString());
			if (achStatus == 0) {
				double reported = percentage;
				Social.ReportProgress (achievements [11], percentage, 
					(bool success) => {
						if (success && reported >= 100) {
							PlayerPrefs.SetInt("AchScore500", 1);
						};
					});
			}

		}
	}
}
