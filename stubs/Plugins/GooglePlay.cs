// Stand-in for the Google Play games services plug-in (a sign-in service, not rebuilt): connect()
// signs in at once, and every call logs what it got.
using UnityEngine;

public class SA_Singleton<T> where T : new()
{
    public static readonly T instance = new T();
}

public enum GPConnectionState
{
    STATE_DISCONNECTED,
    STATE_CONNECTED
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
    public static GPConnectionState state = GPConnectionState.STATE_DISCONNECTED;

    public void connect()
    {
        state = GPConnectionState.STATE_CONNECTED;
        Debug.Log("GooglePlayConnection: connect");
    }

    public void disconnect()
    {
        state = GPConnectionState.STATE_DISCONNECTED;
        Debug.Log("GooglePlayConnection: disconnect");
    }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
    public void ShowAchievementsUI()
    {
        Debug.Log("GooglePlayManager: ShowAchievementsUI");
    }

    public void ShowLeaderBoardsUI()
    {
        Debug.Log("GooglePlayManager: ShowLeaderBoardsUI");
    }

    public void SubmitScoreById(string leaderboardId, int score)
    {
        Debug.Log("GooglePlayManager: SubmitScoreById " + leaderboardId + " " + score);
    }

    public void UnlockAchievementById(string achievementId)
    {
        Debug.Log("GooglePlayManager: UnlockAchievementById " + achievementId);
    }

    public void IncrementAchievementById(string achievementId, int numsteps)
    {
        Debug.Log("GooglePlayManager: IncrementAchievementById " + achievementId + " " + numsteps);
    }
}
