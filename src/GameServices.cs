/*
 * Connects the game to Google Play by listening to the static GlobalServices events and forwarding
 * each one to GooglePlayConnection or GooglePlayManager. Handlers are attached in OnEnable and
 * detached in OnDisable. Awake publishes the inspector ID lists. Start keeps the object alive
 * across scene loads and requests a connection ten seconds later. UI requests start a connection
 * when the player is not connected, while achievement and score reports are simply dropped until a
 * connection exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameServices : MonoBehaviour
{
	public string				  levelToConnect;
	public List<string>			  AchievementsIDs;
	public List<string>			  LeaderboardsIDs;

	void OnEnable()
	{
		// Removing these same handlers in OnDisable stops the static events from keeping
		// references to a disabled or destroyed component, and keeps a later re-enable from
		// subscribing twice.
		GlobalServices.OnConnect	    += Connect;
		GlobalServices.OnDisconnect     += Disconnect;
		GlobalServices.OnShowAchievements += ShowAchievements;
		GlobalServices.OnShowLeaderboards += ShowLeaderBoards;
		GlobalServices.OnReportAchievement += ReportAchievementById;
        GlobalServices.OnReportIncrementalAchievement += ReportIncrementalAchievementById;
		GlobalServices.OnSubmitScore += SubmitScoreById;
	}

	void OnDisable()
	{
		GlobalServices.OnConnect	     -= Connect;
		GlobalServices.OnDisconnect      -= Disconnect;
		GlobalServices.OnShowAchievements -= ShowAchievements;
		GlobalServices.OnShowLeaderboards -= ShowLeaderBoards;
		GlobalServices.OnReportAchievement -= ReportAchievementById;
        GlobalServices.OnReportIncrementalAchievement -= ReportIncrementalAchievementById;
		GlobalServices.OnSubmitScore -= SubmitScoreById;



	}
	
	void Awake()
	{
		// Awake runs before Start on objects loaded together, so other scripts can read the ID
		// lists from GlobalServices in their own Start.
		RegisterAchievements();
	}
	
	void Start()
	{
		DontDestroyOnLoad(gameObject);
		
		// The method is found by its name string, so renaming Connect would quietly stop this
		// delayed call.
		Invoke("Connect", 10f);
		
	}

    void OnApplicationQuit()
    {
        Disconnect();
    }

    void Connect()
    {
        // Any state other than STATE_CONNECTED, including one partway through connecting, asks for
        // a new connection.
        if (GooglePlayConnection.state != GPConnectionState.STATE_CONNECTED)
		{
            SA_Singleton<GooglePlayConnection>.instance.connect();
		}
    }
    
    void Disconnect()
    {
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
			SA_Singleton<GooglePlayConnection>.instance.disconnect();
		}
    }
	
	void RegisterAchievements()
	{
		GlobalServices.AchievementsIDs = AchievementsIDs;
		GlobalServices.LeaderboardsIDs = LeaderboardsIDs;
	}
	
	void ShowAchievements()
	{
		if(GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED){
			SA_Singleton<GooglePlayManager>.instance.ShowAchievementsUI();
		} else {
			// Nothing is shown on this path, so the player has to ask again once the connection
			// finishes.
			SA_Singleton<GooglePlayConnection>.instance.connect();
		}
	}
	
	void ShowLeaderBoards()
	{
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
		{
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardsUI();
			
		} else {
            SA_Singleton<GooglePlayConnection>.instance.connect();
		}
	}

    void SubmitScoreById(string leaderboardId, int score)
    {
        // When the player is not connected, the score is discarded and not queued for later.
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            SA_Singleton<GooglePlayManager>.instance.SubmitScoreById(leaderboardId, score);
        }
    }
	
	void ReportAchievementById(string achievementId)
	{

        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
		{
			SA_Singleton<GooglePlayManager>.instance.UnlockAchievementById(achievementId);
		}
	}

    void ReportIncrementalAchievementById(string achievementId, int level)
    {
        if (GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED)
        {
            SA_Singleton<GooglePlayManager>.instance.IncrementAchievementById(achievementId, level);
        }
    }
}
