/*
 * Runs the results screen after a fight: Start hides every preview object, picks the headline and
 * hint from LevelManager.winner and the game mode, then calls AdManager. The buttons then either
 * build a fight from the enemy and player numbers in the current names, restart the same fight, or
 * destroy the fight objects and return to the main menu.
 */
using UnityEngine;

public class ResultManager : MonoBehaviour, IManager {
	
	public UILabel _textLabel;
	public UILabel _textLabelAuxiliar;
	public UIButton _continueButton;

	public UILabel	_worldChampion;

	private float currentSecond;

	public GameObject[] 	_enemies;
	private GameObject		_enemy;
	public GameObject[]		_rings;
	private GameObject		_ring;
	public GameObject[]		_players;
	private GameObject		_player;

	private void Start(){

		for(int i=0; i < _enemies.Length; ++i){
			_enemies[i].SetActive(false);
		}
		
		for(int i=0; i < _rings.Length; ++i){
			_rings[i].SetActive(false);
		}

		for(int i=0; i < _players.Length; ++i){
			_players[i].SetActive(false);
		}

		_textLabelAuxiliar.text = string.Empty;

		if(LevelManager.winner == "Player") {
			_textLabel.text = "WIN";
			if(!GameManager.getPtr().getModeGame()){
				_textLabelAuxiliar.text = "win with k.o. to unlock a new boss";
			}else{
				_textLabelAuxiliar.text = "to unlock new bosses, fight in \nchampionship mode";
			}
		}else if(LevelManager.winner == "PlayerKO") {
			_textLabel.text = "WIN";
			if(!GameManager.getPtr().getModeGame()){
				// Reads the two characters at position 10 of the enemy's name as a number; a
				// shorter name or non-digits throw. A number at or above GameManager's enemy count
				// shows _worldChampion.
				int	_numEnemy	=	System.Convert.ToInt32(LevelManager.getPTR().getEnemy().name.Substring(10,2));

				if(_numEnemy >= GameManager.getPtr().getNumEnemies()){
					_worldChampion.gameObject.SetActive(true);
					_textLabelAuxiliar.text = "Congratulations";
				}else{
					if(GameManager.getPtr().getUnlockEnemy()){
						_textLabelAuxiliar.text = "you have unlocked a new boss battle";
					}else{
						_textLabelAuxiliar.text = "congratulations, you win again";
					}
				}
			}else{
				_textLabelAuxiliar.text = "to unlock bosses, fight in \nchampionship mode";
			}
		}else {
			_textLabel.text = "LOOSE";
			_textLabelAuxiliar.text = string.Empty;
		}

		Singletone<AdManager>.instance.mostrar_video(false);

	}
		
	public void pressedLeft(int value = 0){
			
	}
	
	public void pressedRight(int value = 0){
		int	_numEnemy	=	System.Convert.ToInt32(LevelManager.getPTR().getEnemy().name.Substring(10,2));
		int	_numPlayer	=	System.Convert.ToInt32(LevelManager.getPTR().getPlayer().name.Substring(5,2));

		Destroy(LevelManager.getPTR().getRing());
		Destroy(LevelManager.getPTR().getEnemy());
		Destroy(LevelManager.getPTR().getPlayer());
		Destroy(LevelManager.getPTR().gameObject);

		// The enemy number indexes _enemies and _rings as is, while the player number is reduced
		// by one: enemy 3 and player 1 pick _enemies[3], _rings[3] and _players[0].
		_enemy	=	_enemies[_numEnemy];
		_ring	=	_rings[_numEnemy];
		_player	=	_players[_numPlayer-1];

		// Detached so DontDestroyOnLoad, which only keeps root objects, carries them into the
		// Battle scene.
		_enemy.transform.parent = null;
		_ring.transform.parent = null;
		_player.transform.parent = null;

		_enemy.SetActive(true);
		_ring.SetActive(true);
		_player.SetActive(true);

		DontDestroyOnLoad(_enemy);
		DontDestroyOnLoad(_ring);
		DontDestroyOnLoad(_player);
		
		Application.LoadLevel((int)GameManager.Escenas.Battle);
	}

	public void pressedContinue(){
		// Only LevelManager's own object is destroyed; ring, enemy and player are not destroyed
		// here, and the enemy is re-enabled for the reloaded Battle scene.
		LevelManager.getPTR().getEnemy().SetActive(true);

		Destroy(LevelManager.getPTR().gameObject);
		
		Application.LoadLevel((int)GameManager.Escenas.Battle);
	}

	public void pressedBack(){
		Destroy(LevelManager.getPTR().getRing());
		Destroy(LevelManager.getPTR().getPlayer());
		Destroy(LevelManager.getPTR().getEnemy());
		Destroy(LevelManager.getPTR().gameObject);
		Application.LoadLevel((int)GameManager.Escenas.MainMenu);
	}	
}
