/*
 * Drives a pre-fight menu that picks an enemy, then a scenario, then a skin, and finally loads the
 * Battle scene with the three picks. _currentScene holds the step, with one index per category;
 * left and right cycle the current index, continue advances and back retreats. This object is the
 * moving camera: each press sets _moveToPosition and Update glides toward it. After every press
 * checkUnlocked compares the index with GameManager's unlock count and sets _canPressContinue.
 */
using UnityEngine;

public class QuickGameManager : MonoBehaviour, IManager {

	/// <summary>
	/// Order matters: pressedContinue and pressedBack move through these values with ++ and --, so
	/// eBack sits just before eEnemy and eFinish just after eSkin.
	/// </summary>
	enum Scene{
		eBack,
		eEnemy,		
		eScenario,
		eSkin,
		eFinish
	}
	Scene _currentScene = Scene.eEnemy;

	public GameObject[] _enemies;
	private int _indexEnemySelected;
	public Vector3 _fixedPositionEnemy;
	public Vector3 _fixedRotationEnemy;
	private GameObject _enemySelected;

	public GameObject[] _scenarios;
	private int _indexScenarioSelected;
	public Vector3 _fixedPositionScenario;
	public Vector3 _fixedRotationScenario;
	private GameObject _scenarioSelected;

	public GameObject[] _skins;
	private int _indexSkinSelected;
	public Vector3 _fixedPositionSkin;
	public Vector3 _fixedRotationSkin;
	private GameObject _skinSelected;

	private Transform _transform;
	private Vector3 _moveToPosition;
	public float _speedTransition = 5;

	public UILabel _topText;

	public UISprite _candado;
	/// <summary>
	/// Set by checkUnlocked after every press; while false, pressedContinue returns without
	/// changing step.
	/// </summary>
	public bool	_canPressContinue	=	true;

	private Skybox _skybox;
	public GameObject	_cubeMap;

	private void Start(){
		if(GameManager.getPtr().getWithCubeMap()){
			GameObject cubeMap = (GameObject)GameObject.Instantiate(_cubeMap,new Vector3(4,-50f,-6.5f),Quaternion.Euler(new Vector3(270,0,0)));
			cubeMap.transform.parent = transform;
		}

			// Both indices are still 0 here, so the first scenario's skybox material is applied at
			// start.
			_scenarios[_indexEnemySelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();

		_transform = transform;

		// The camera starts wherever the scene places it; Update then eases it toward the first
		// enemy.
		_moveToPosition = _enemies[0].transform.position + _fixedPositionEnemy;
		_transform.rotation = Quaternion.Euler(_fixedRotationEnemy);

		_topText.text = textTitle(_currentScene);
	}

	private void Update(){
		// Closes a fixed fraction of the remaining gap each frame, about 8% (5/60) at 60 frames
		// per second, so motion slows near the target.
		_transform.position = Vector3.Lerp(_transform.position,_moveToPosition,5f*Time.deltaTime);
	}

	public void pressedLeft(int value = 0){

		switch(_currentScene) {

			case Scene.eEnemy:
				_indexEnemySelected--;
				// Wraps to the last entry: with four enemies, index 0 minus one becomes 3.
				if(_indexEnemySelected < 0) _indexEnemySelected = _enemies.Length-1;
				_moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
				_topText.text = textTitle(_currentScene);
			break;

			case Scene.eScenario:
				_indexScenarioSelected--;
				if(_indexScenarioSelected < 0) _indexScenarioSelected = _scenarios.Length-1;
				_moveToPosition = _scenarios[_indexScenarioSelected].transform.position + _fixedPositionScenario;
				_topText.text = textTitle(_currentScene);

				_scenarios[_indexScenarioSelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();
			break;

			case Scene.eSkin:
				_indexSkinSelected--;
				if(_indexSkinSelected < 0) _indexSkinSelected = _skins.Length-1;
				_moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;
				_topText.text = textTitle(_currentScene);
			break;
		}
		checkUnlocked();
	}
	
	public void pressedRight(int value = 0){

		switch(_currentScene) {

			case Scene.eEnemy:
				_indexEnemySelected++;
				// Wraps past the end: with four enemies, index 3 plus one reaches 4 and resets to
				// 0.
				if(_indexEnemySelected == _enemies.Length) _indexEnemySelected = 0;
				_moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
				_topText.text = textTitle(_currentScene);
			break;

			case Scene.eScenario:
				_indexScenarioSelected++;
				if(_indexScenarioSelected == _scenarios.Length) _indexScenarioSelected = 0;
				_moveToPosition = _scenarios[_indexScenarioSelected].transform.position + _fixedPositionScenario;
				_topText.text = textTitle(_currentScene);

				_scenarios[_indexScenarioSelected].GetComponent<RingSkybox>().changeSkyBoxMaterial();
			break;

			case Scene.eSkin:
				_indexSkinSelected++;
				if(_indexSkinSelected == _skins.Length) _indexSkinSelected = 0;
				_moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;
				_topText.text = textTitle(_currentScene);
			break;
		}
		checkUnlocked();
	}
	
	public void pressedContinue(){
		if(!_canPressContinue) return;

		// Steps the enum forward; each case stores the pick of the step being left, so
		// _enemySelected is set on entering eScenario and _scenarioSelected on entering eSkin.
		_currentScene++;

		switch(_currentScene) {

			case Scene.eScenario:

				_enemySelected = _enemies[_indexEnemySelected];
				
				_moveToPosition = _scenarios[_indexScenarioSelected].transform.position + _fixedPositionScenario;
				_topText.text = textTitle(_currentScene);

				_transform.rotation = Quaternion.Euler(_fixedRotationScenario);
			break;

			case Scene.eSkin:

				_scenarioSelected = _scenarios[_indexScenarioSelected];
				
				_moveToPosition = _skins[_indexSkinSelected].transform.position + _fixedPositionSkin;
				_transform.rotation = Quaternion.Euler(_fixedRotationSkin);
				_topText.text = textTitle(_currentScene);

			break;

			case Scene.eFinish:
				_skinSelected = _skins[_indexSkinSelected];

				// Detached first because DontDestroyOnLoad only keeps root objects; a child would
				// be destroyed with its parent when Battle loads.
				_enemySelected.transform.parent = null;
				_scenarioSelected.transform.parent = null;
				_skinSelected.transform.parent = null;

				GameObject cubeMap = GameObject.FindWithTag("CubeMap");
				// Putting the cube map under the scenario lets it survive the load with it.
				if(cubeMap != null) cubeMap.transform.parent = _scenarioSelected.transform;
				
				DontDestroyOnLoad(_enemySelected);
				DontDestroyOnLoad(_scenarioSelected);
				DontDestroyOnLoad(_skinSelected);
				
				Application.LoadLevel((int)GameManager.Escenas.Battle);

			break;
		}
		checkUnlocked();
	}

	public void pressedBack(){

		// Going back from eEnemy reaches eBack and leaves for the main menu; the indices are kept,
		// so a revisited step shows the earlier choice.
		_currentScene--;

		switch(_currentScene) {

			case Scene.eBack:
				Application.LoadLevel((int)GameManager.Escenas.MainMenu);
			break;

			case Scene.eEnemy:
				_moveToPosition = _enemies[_indexEnemySelected].transform.position + _fixedPositionEnemy;
				_transform.rotation = Quaternion.Euler(_fixedRotationEnemy);
				_topText.text = textTitle(_currentScene);
				break;

			case Scene.eScenario:
				_moveToPosition = _scenarios[_indexScenarioSelected].transform.position + _fixedPositionScenario;
				_transform.rotation = Quaternion.Euler(_fixedRotationScenario);
				_topText.text = textTitle(_currentScene);
				break;
		}
		checkUnlocked();
	}	

	private string textTitle(Scene _scene){
		string stringResult = string.Empty;
		switch(_scene){
			case Scene.eEnemy:
				stringResult = _enemies[_indexEnemySelected].name;
				// Shows a 1-based position, e.g. index 2 of 5 gives ( 3 de 5 ), then the name
				// minus its first 12 characters; a shorter name throws.
				return "Select Enemy    ( "+ (_indexEnemySelected+1) +" de "+_enemies.Length+" )\n[FF0000]"+stringResult.Substring(12, stringResult.Length-12)+"[-]";

			case Scene.eScenario: 
				return "Select Scenario  ( "+ (_indexScenarioSelected+1) +" de "+_scenarios.Length+" )\n";

			case Scene.eSkin: 
				return "Select Skin    ( "+ (_indexSkinSelected+1) +" de "+_skins.Length+" )\n";

			default:
				return stringResult;
		}
	}

	private void checkUnlocked(){
		int	_unlocksPersonal	=	0;
		int	_index	=	0;

		switch(_currentScene) {
			
		case Scene.eEnemy:
			_unlocksPersonal	=	GameManager.getPtr().getUnlocksEnemies();
			_index	=	_indexEnemySelected;
			break;
			
		case Scene.eScenario:
			_unlocksPersonal	=	GameManager.getPtr().getUnlocksRings();
			_index	=	_indexScenarioSelected;
			break;
			
		case Scene.eSkin:
			_unlocksPersonal	=	GameManager.getPtr().getUnlocksSkins();
			_index	=	_indexSkinSelected;
			break;
		}
		
		// Indices below the unlock count are open: with 3 unlocks, indices 0 to 2 pass and 3 shows
		// _candado and blocks Continue. Outside the three selection steps both values stay 0, so
		// the lock shows.
		if(_index >= _unlocksPersonal){
			_candado.gameObject.SetActive(true);
			_canPressContinue	=	false;
		}else{
			_candado.gameObject.SetActive(false);
			_canPressContinue	=	true;
		}
	}

}
