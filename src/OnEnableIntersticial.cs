/*
 * Calls AdManager's interstitial method every time this object becomes enabled.
 */
using UnityEngine;

public class OnEnableIntersticial : MonoBehaviour {

	void OnEnable(){
		AdManager.instance.mostrar_interstitial();
	}

}
