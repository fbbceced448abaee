/*
 * Button callbacks that pass clicks to AdManager or to GlobalServices events.
 */
using UnityEngine;

public class GuiManager : MonoBehaviour {


	public void ShowInterstitial(){
		Singletone<AdManager>.instance.mostrar_interstitial();
	}
	
	public void ShowVideo(){
		Singletone<AdManager>.instance.mostrar_video(false);
	}


	public void Achievements(){
		GlobalServices.CastShowAchievements();
	}
	public void Leaderboards(){
		GlobalServices.CastShowLeaderboards();
	}
}
