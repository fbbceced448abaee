/*
 * Provides a static event hub, so callers such as GuiManager never reference the Google Play
 * classes directly. Each Cast method raises its event only when at least one handler is attached.
 * GameServices supplies the handlers and the ID lists.
 */
using UnityEngine;
using System.Collections.Generic;

public static class GlobalServices  {
    public delegate void ServicesEventHandler();
    public delegate void ServicesEventHandlerS(string S);
    public delegate void ServicesEventHandlarSI(string S,int I);


	/// <summary>
	/// GameServices assigns its own list objects here, so both hold the same lists and a change
	/// made through one is seen through the other.
	/// </summary>
	public static List<string>  AchievementsIDs;
	public static List<string>  LeaderboardsIDs;
	
	public static event ServicesEventHandler OnConnect;
	public static event ServicesEventHandler OnDisconnect;
	public static event ServicesEventHandler OnShowAchievements;
    public static event ServicesEventHandler OnShowLeaderboards;

	public static event ServicesEventHandlerS OnReportAchievement;
    public static event ServicesEventHandlarSI OnReportIncrementalAchievement;
    public static event ServicesEventHandlarSI OnSubmitScore;


    public static void CastConect()
    {
        // An event with no subscribers is null, and invoking it would throw, so each Cast method
        // makes this check before raising its event.
        if (OnConnect != null)
        {   
            OnConnect();
        }
    }

    public static void CastDisconect()
    {
        if (OnDisconnect != null)
        {
            OnDisconnect();
        }
    }

	public static void CastShowAchievements()
	{
		if(OnShowAchievements != null)
		{
			OnShowAchievements();
		}
	}
    public static void CastShowLeaderboards()
    {
        if (OnShowLeaderboards != null)
        {
            OnShowLeaderboards();
        }
    }
	public static void CastReportAchievement(string S)
	{
		if(OnReportAchievement != null)
		{
			OnReportAchievement(S);
		}
	}
    public static void CastReportIncrementalAchievement(string S, int I)
    {
        if (OnReportIncrementalAchievement != null)
        {
            OnReportIncrementalAchievement(S, I);
        }
    }

    public static void CastSubmitScore(string S, int I)
    {
        if (OnSubmitScore != null)
        {
            OnSubmitScore(S, I);
        }
    }
}
