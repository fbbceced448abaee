// Stand-in for the advert service (not rebuilt): it shows no advert and logs each one asked for.
using UnityEngine;

public class AdManager : Singletone<AdManager>
{
    public void mostrar_interstitial()
    {
        Debug.Log("AdManager: interstitial");
    }

    public void mostrar_video(bool value)
    {
        Debug.Log("AdManager: video " + value);
    }
}
