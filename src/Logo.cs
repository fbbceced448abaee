/*
 * Counts _timeStamp down by frame time and loads the asset loading scene once it drops below zero.
 */
using UnityEngine;

public class Logo : MonoBehaviour
{
    public float _timeStamp = 1f;

    void Update()
    {
        if (_timeStamp > 0f)
        {
            _timeStamp -= Time.deltaTime;

            if (_timeStamp < 0f)
            {
                Application.LoadLevel("0.LoadingAssests");
            }
        }
    }
}
