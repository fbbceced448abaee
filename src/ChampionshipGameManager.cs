/*
 * Drives the championship setup screen as a two-step picker: the player cycles through enemies,
 * then through skins, while this object eases toward the selected model each frame. The IManager
 * press methods change the step and index, refresh the title label and call checkUnlocked, which
 * shows the lock sprite and blocks continue past the unlock counts held by GameManager. Continuing
 * from the skin step detaches the chosen enemy, skin and ring, keeps them across the load and
 * opens the battle scene. Going back from the enemy step returns to the main menu.
 */
using UnityEngine;

public class ChampionshipGameManager : MonoBehaviour, IManager
{
    public float _speedTransition = 5f;

    public GameObject[] _enemies;
    /// <summary>
    /// Indexes both _enemies and _scenarios, which are parallel arrays.
    /// </summary>
    private int _indexEnemySelected = 0;
    public Vector3 _fixedPositionEnemy;
    public Vector3 _fixedRotationEnemy;
    private GameObject _enemySelected;
    /// <summary>
    /// Filled in Start with each enemy's child named Ring, in the same order as _enemies.
    /// </summary>
    private GameObject[] _scenarios;

    public GameObject[] _skins;
    private int _indexSkinSelected = 0;
    public Vector3 _fixedPositionSkin;
    public Vector3 _fixedRotationSkin;
    private GameObject _skinSelected;
    
    private Transform _transform;
    private Vector3 _moveToPosition;

    public UILabel _topText;
    public UISprite _candado;
    public bool _canPressContinue = true;
    private Skybox _skybox;

    public GameObject _cubeMap;

    /// <summary>
    /// pressedContinue and pressedBack step this by one through the enum order eBack, eEnemy,
    /// eSkin, eFinish.
    /// </summary>
    private ChampionshipGameManager.Scene _currentScene = ChampionshipGameManager.Scene.eEnemy;

    private enum Scene
    {
        eBack,
        eEnemy,
        eSkin,
        eFinish
    }

    private void Start()
    {
        _transform = transform;
        // The target is the first enemy's position plus the fixed offset; Update eases toward it.
        _moveToPosition = _enemies[0].transform.position + _fixedPositionEnemy;
        transform.rotation = Quaternion.Euler(_fixedRotationEnemy);
        
        _topText.text = textTitle(_currentScene);

        _scenarios = new GameObject[_enemies.Length];

        for(int i = 0; i < _enemies.Length; i++)
        {
            _scenarios[i] = _enemies[i].transform.FindChild("Ring").gameObject;
        }

        // Parenting the spawned cube map here makes it follow this object's movement.
        if (GameManager.getPtr().getWithCubeMap())
        {
            GameObject cubeMap = (GameObject)Instantiate(_cubeMap, new Vector3(4f, -50f, -6.5f), Quaternion.Euler(new Vector3(270f, 0, 0f)));
            cubeMap.transform.parent = transform;
        }
        _scenarios[_indexEnemySelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();

        AdManager.instance.mostrar_interstitial();
    }

    void Update()
    {
        // Covers a fraction 5 × deltaTime of the remaining distance each frame, for example 0.1 of
        // it at 50 fps, so the motion slows as it nears the target.
        _transform.position = Vector3.Lerp(_transform.position, _moveToPosition, 5f * Time.deltaTime);
    }

    public void pressedLeft(int value = 0)
    {
        switch (_currentScene)
        {
            case ChampionshipGameManager.Scene.eEnemy:
                _indexEnemySelected--;

                // Wraps from the first entry to the last, so index 0 with 7 enemies becomes 6.
                if (_indexEnemySelected < 0)
                {
                    _indexEnemySelected = _enemies.Length - 1;
                }
                
                _moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
                
                _topText.text = textTitle(_currentScene);

                _scenarios[_indexEnemySelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();
                break;
            case ChampionshipGameManager.Scene.eSkin:
                _indexSkinSelected--;

                if (_indexSkinSelected < 0)
                {
                    _indexSkinSelected = _skins.Length - 1;
                }

                _moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;

                _topText.text = textTitle(_currentScene);
                break;
        }

        checkUnlocked();
    }

    public void pressedRight(int value = 0)
    {
        switch (_currentScene)
        {
            case ChampionshipGameManager.Scene.eEnemy:
                _indexEnemySelected++;

                if (_indexEnemySelected == _enemies.Length)
                {
                    _indexEnemySelected = 0;
                }
                
                _moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
                
                _topText.text = textTitle(_currentScene);

                _scenarios[_indexEnemySelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();
                break;
            case ChampionshipGameManager.Scene.eSkin:
                _indexSkinSelected++;

                if (_indexSkinSelected == _skins.Length)
                {
                    _indexSkinSelected = 0;
                }

                _moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;

                _topText.text = textTitle(_currentScene);
                break;
        }

        checkUnlocked();
    }

    public void pressedContinue()
    {
        // Set to false by checkUnlocked when the current pick is locked.
        if (!_canPressContinue) return;

        // Advances one step in enum order: from eEnemy it reaches eSkin, and from eSkin it reaches
        // eFinish.
        _currentScene = _currentScene + 1;

        switch (_currentScene)
        {
            case ChampionshipGameManager.Scene.eSkin:
                _enemySelected = _enemies[_indexEnemySelected];

                _moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;
                _transform.rotation = Quaternion.Euler(_fixedRotationSkin);

                _topText.text = textTitle(_currentScene);
                break;
            case ChampionshipGameManager.Scene.eFinish:
                _skinSelected = _skins[_indexSkinSelected];

                // Detached from their parents because DontDestroyOnLoad only keeps root objects.
                _enemySelected.transform.parent = null;
                _skinSelected.transform.parent = null;

                GameObject scene = _scenarios[_indexEnemySelected];

                scene.transform.parent = null;

                // The cube map, when there is one, is moved under the ring so it survives the load
                // with it.
                GameObject cubeMap = GameObject.FindWithTag("CubeMap");
                if (cubeMap != null) cubeMap.transform.parent = scene.transform;

                DontDestroyOnLoad(_enemySelected);
                DontDestroyOnLoad(_skinSelected);
                DontDestroyOnLoad(scene);

                Application.LoadLevel((int)GameManager.Escenas.Battle);
                break;
        }

        checkUnlocked();
    }

    public void pressedBack()
    {
        // Steps back by one: eSkin returns to the enemy picker, and eEnemy becomes eBack, which
        // loads the main menu.
        _currentScene = _currentScene - 1;

        switch(_currentScene)
        {
            case ChampionshipGameManager.Scene.eBack:
                Application.LoadLevel((int)GameManager.Escenas.MainMenu);
                break;
            case ChampionshipGameManager.Scene.eEnemy:
                _moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
                transform.rotation = Quaternion.Euler(_fixedRotationEnemy);
                _topText.text = textTitle(_currentScene);
                break;
        }
        
        checkUnlocked();
    }

    /// <summary>
    /// For enemies, drops the first 12 characters of the name and wraps the rest in an NGUI color
    /// tag, so enemy names need at least 12 characters. Index 2 of 7 gives "Select Boss ( 3 de 7 )"
    /// followed by the trimmed name.
    /// </summary>
    private string textTitle(ChampionshipGameManager.Scene _scene)
    {
        string myText = string.Empty;

        switch (_scene)
        {
            case ChampionshipGameManager.Scene.eEnemy:
                myText = _enemies[_indexEnemySelected].name;
                return "Select Boss    ( "+ (_indexEnemySelected + 1) + " de " + _enemies.Length + " )\n[FF0000]"
                       + myText.Substring(12, myText.Length - 12) + "[-]";
            case ChampionshipGameManager.Scene.eSkin:
                return "Select Skin    ( " + (_indexSkinSelected + 1) + " de " + _skins.Length + " )\n";
        }

        return myText;
    }

    private void checkUnlocked()
    {
        // Both stay 0 outside eEnemy and eSkin, so 0 >= 0 sets the lock there.
        int max = 0;
        int current = 0;

        switch (_currentScene)
        {
            case ChampionshipGameManager.Scene.eEnemy:
                max = GameManager.getPtr().getUnlocksEnemies();
                current = _indexEnemySelected;
                break;
            case ChampionshipGameManager.Scene.eSkin:
                max = GameManager.getPtr().getUnlocksSkins();
                current = _indexSkinSelected;
                break;
        }

        // The unlock count is how many entries are open from index 0. With 2 unlocked enemies,
        // indices 0 and 1 are open and index 2 shows the lock and blocks continue.
        if (current >= max)
        {
            _candado.gameObject.SetActive(true);
            _canPressContinue = false;
        }
        else
        {
            _candado.gameObject.SetActive(false);
            _canPressContinue = true;
        }
    }
}
