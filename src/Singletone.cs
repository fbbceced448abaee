using UnityEngine;

/// <summary>
/// The one T of the game: the one in the scene, else a new one kept across scene loads.
/// </summary>
public class Singletone<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = (T)FindObjectOfType(typeof(T));
            }

            if (_instance == null)
            {
                GameObject singleton = new GameObject(typeof(T).Name);
                _instance = singleton.AddComponent<T>();
                DontDestroyOnLoad(singleton);
            }

            return _instance;
        }
    }
}
