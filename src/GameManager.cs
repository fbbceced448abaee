/*
 * Persistent singleton holding game-wide state: unlock counts for enemies, rings and skins, the
 * control mode, and quick versus championship mode, saved through PlayerPrefs. Start registers the
 * instance, loads saved data, raises zero counts to 1, then applies the inspector reset and
 * unlock-all flags. Other scripts reach it through getPtr. On each scene load it requests ads
 * outside the menu and loading scenes and switches its music.
 */
using UnityEngine;

public class GameManager : MonoBehaviour 
{
    /// <summary>
    /// Set in Start, so getPtr returns null to code that runs before then.
    /// </summary>
    private static GameManager _instance;

    public bool _withCubeMap = false;
    private bool _unlockNewEnemy = false;
    
    public bool _deleteData = false;
    public bool _unlockAll = false;

    private int _unlocksEnemies = 1;
    private int _unlocksRings = 1;
    private int _unlocksSkins = 1;
    public int _numEnemies = 7;
    public int _numRings = 7;
    public int _numSkins = 7;

    private bool _standardMode = true;

    private bool _isQuickMode = true;
    
    /// <summary>
    /// The values double as scene build indices: they are cast to int for Application.LoadLevel,
    /// and level is cast back in OnLevelWasLoaded.
    /// </summary>
    public enum Escenas 
    {
        None,
        MainMenu,
        QuickGame,
        Championship,
        Options,
        Battle,
        Results
    }
    
    public static GameManager getPtr()
    {
        return _instance;
    }

    void Start()
    {
        _instance = this;

        DontDestroyOnLoad(gameObject);
        
        loadData();

        // On a fresh install, PlayerPrefs.GetInt returns 0 for missing keys, so the counts start
        // at 1 and are saved.
        if (_unlocksEnemies == 0 || _unlocksRings == 0 || _unlocksSkins == 0)
        {
            if(_unlocksEnemies == 0) _unlocksEnemies = 1;
            if (_unlocksRings == 0) _unlocksRings = 1;
            if (_unlocksSkins == 0) _unlocksSkins = 1;
            saveData();
        }

        if (_deleteData)
        {
            resetSaveData();
        }

        // Not saved here; the raised counts reach PlayerPrefs only if a later saveData runs.
        if (_unlockAll)
        {
            _unlocksRings = _numRings;
            _unlocksEnemies = _numEnemies;
            _unlocksSkins = _numSkins;
        }
    }

    public bool getWithCubeMap()
    {
        return _withCubeMap;
    }

    public void setModeGame(bool mode)
    {
        _isQuickMode = mode;
    }

    public bool getModeGame()
    {
        return _isQuickMode;
    }

    public int getUnlocksEnemies()
    {
        return _unlocksEnemies;
    }

    public int getUnlocksRings()
    {
        return _unlocksRings;
    }

    public int getUnlocksSkins()
    {
        return _unlocksSkins;
    }

    public bool getControlMode()
    {
        return _standardMode;
    }

    public void setControlMode(bool standardMode)
    {
        _standardMode = standardMode;
    }

    /// <summary>
    /// Reports a pending unlock once and clears it, so a second call returns false.
    /// </summary>
    public bool getUnlockEnemy()
    {
        if (_unlockNewEnemy)
        {
            _unlockNewEnemy = false;
            return true;
        }

        return false;
    }

    public int getNumEnemies()
    {
        return _numEnemies;
    }

    public void endBattle(int indexEnemy)
    {
        // Only championship battles count: enemy index 1 with 1 unlock raises all three counts to
        // 2, sets the pending flag and saves.
        if(!_isQuickMode && indexEnemy >= _unlocksEnemies)
        {
            _unlocksEnemies++;
            _unlocksRings++;
            _unlocksSkins++;
            _unlockNewEnemy = true;
            saveData();
        }
    }

    public void loadData()
    {
        _unlocksEnemies = PlayerPrefs.GetInt("unlocksRings");
        _unlocksRings = PlayerPrefs.GetInt("unlocksRings");
        _unlocksSkins = PlayerPrefs.GetInt("unlocksSkins");
        // Any stored mode above 0 means pro control; 0 or a missing key means standard.
        if (PlayerPrefs.GetInt("mode") > 0) _standardMode = false;
        else _standardMode = true;
    }

    public void saveData()
    {
        PlayerPrefs.SetInt("unlocksRings", _unlocksEnemies);
        PlayerPrefs.SetInt("unlocksRings", _unlocksRings);
        PlayerPrefs.SetInt("unlocksSkins", _unlocksSkins);
        if (_standardMode) PlayerPrefs.SetInt("mode", 0);
        else PlayerPrefs.SetInt("mode", 1);
    }

    public void resetSaveData()
    {
        PlayerPrefs.SetInt("unlocksRings", 1);
        PlayerPrefs.SetInt("unlocksRings", 1);
        PlayerPrefs.SetInt("unlocksSkins", 1);
        PlayerPrefs.SetInt("mode", 0);
        _unlocksEnemies = 1;
        _unlocksRings = 1;
        _unlocksSkins = 1;
        _standardMode = true;
        saveData();
    }

    /* Publicidad */
    void OnLevelWasLoaded(int level)
    {
        // Only scenes outside the menus and loading screens trigger ads: Results asks for a video,
        // and any other scene asks for an interstitial.
        if (Application.loadedLevelName != "1.MainMenu" && Application.loadedLevelName != "0.Loading" &&
            Application.loadedLevelName != "0.LoadingAssests" && Application.loadedLevelName != "2.QuickGame" &&
            Application.loadedLevelName != "3.Championship")
        {
            if (Application.loadedLevelName == "6.Results")
            {
                AdManager.instance.mostrar_video(false);
            }
            else
            {
                /* Publicidad intersticial */
                Debug.Log("Publicidad");
                AdManager.instance.mostrar_interstitial();
            }
        }

        // Music restarts on the main menu, stops in battle, and elsewhere resumes only if it is
        // not already playing.
        switch ((Escenas)level)
        {
            case Escenas.MainMenu:
                audio.Play();
                break;
            case Escenas.Battle:
                audio.Stop();
                break;
            default:
                if (!audio.isPlaying)
                {
                    audio.Play();
                }
                break;
        }        
    }
}
