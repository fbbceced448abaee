/*
 * Menu button that, on release, loads a scene, forwards left, right, continue or back to the
 * IManager on the main camera, or resets saved progress. Most actions also call
 * AdManager.instance.mostrar_interstitial. On Start, a next-battle button hides itself in quick
 * mode or when the current enemy's number reaches the unlock count or the enemy total.
 */
using UnityEngine;

public class BotonMenu : MonoBehaviour
{
    public enum Botones
    {
        eQuickBattle,
        eChampionship,
        eOpciones,
        eIrAEscena,
        eLeft,
        eRight,
        eContinue,
        eBack,
        eResetSaveData,
        eNextBattle
    }

    public Botones _boton;

    public GameManager.Escenas _indiceDeEscenaAIr;

    private IManager _cam;

    private void Start()
    {
        _cam = (IManager)Camera.main.gameObject.GetComponent(typeof(IManager));
        switch(_boton)
        {
            case Botones.eNextBattle:
                // Reads the single character at index 10 of the current enemy's name as a number,
                // so a '3' there gives level 3; the name needs at least 11 characters or Substring
                // throws.
                int level = System.Convert.ToInt32(LevelManager.getPTR().getEnemy().name.Substring(10, 1));

                // With 3 unlocks and level 3, the second test holds and the button hides.
                if(GameManager.getPtr().getModeGame() || GameManager.getPtr().getUnlocksEnemies() <= level || GameManager.getPtr().getNumEnemies() == level)
                {
                    gameObject.SetActive(false);
                }
                break;
        }
    }

	private void OnPress(bool isDown)
    {
        // Acts only on the release call, when isDown is false.
        if (isDown) return;

        switch (_boton)
        {
            case BotonMenu.Botones.eIrAEscena:
                // Sets the shared mode flag before the load so the next scene reads it:
                // Championship clears quick mode, QuickGame sets it, and other targets leave it as
                // it was.
                if(_indiceDeEscenaAIr == GameManager.Escenas.Championship)
                {
                    GameManager.getPtr().setModeGame(false);
                }
                    
                if (_indiceDeEscenaAIr == GameManager.Escenas.QuickGame)
                {
                    GameManager.getPtr().setModeGame(true);
                }

                // The enum value is the build index, so Battle loads scene 5.
                Application.LoadLevel((int)_indiceDeEscenaAIr);
                break;
            case BotonMenu.Botones.eLeft:
                _cam.pressedLeft();
                Debug.Log("Publicidad");
                AdManager.instance.mostrar_interstitial();
                break;
            case BotonMenu.Botones.eRight:
                _cam.pressedRight();
                Debug.Log("Publicidad");
                AdManager.instance.mostrar_interstitial();
                break;
            case BotonMenu.Botones.eContinue:
                _cam.pressedContinue();
                Debug.Log("Publicidad");
                AdManager.instance.mostrar_interstitial();
                break;
            case BotonMenu.Botones.eBack:
                _cam.pressedBack();
                break;
            case BotonMenu.Botones.eResetSaveData:
                GameManager.getPtr().resetSaveData();
                Debug.Log("Publicidad");
                AdManager.instance.mostrar_interstitial();
                break;
            case BotonMenu.Botones.eNextBattle:
                _cam.pressedRight();
                Debug.Log("Publicidad");
                AdManager.instance.mostrar_interstitial();
                break;
        }
    }
}
