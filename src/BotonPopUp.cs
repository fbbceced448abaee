/*
 * Pause-popup button that restores Time.timeScale to 1 on release. It then re-shows the HUD for
 * the current control mode and hides its parent popup, reloads the battle scene, or quits through
 * the LevelManager and returns to the main menu.
 */
using UnityEngine;

public class BotonPopUp : MonoBehaviour
{
    public enum BotonesMenuPause
    {
        eContinue,
        eRetry,
        eExit
    }

    public BotonesMenuPause _boton;

    public LevelManager _levelManager;
    
	// Use this for initialization
	void Start () 
    {
        if(_levelManager == null)
        {
            _levelManager = GameObject.FindWithTag("LevelManager").GetComponent<LevelManager>();
        }
	}
	
    private void OnPress(bool isDown)
    {
        if (isDown) return;

        // Reset for every choice, because the pause set it to 0 and the scale is global, so it
        // stays that way across scene loads.
        Time.timeScale = 1f;

        switch(_boton)
        {
            case BotonesMenuPause.eContinue:
                Transform player = GameObject.FindWithTag("Player").transform;

                if (GameManager.getPtr().getControlMode())
                {
                    player.Find("HUDStandard").gameObject.SetActive(true);
                }
                else
                {
                    player.Find("HUDPro").gameObject.SetActive(true);
                }

                transform.parent.gameObject.SetActive(false);
                break;
            case BotonesMenuPause.eRetry:
                Application.LoadLevel((int)GameManager.Escenas.Battle);
                break;
            case BotonesMenuPause.eExit:
                _levelManager.QuitGame();
                // Destroy removes only the LevelManager component, not its game object.
                Destroy(_levelManager);
                Application.LoadLevel((int)GameManager.Escenas.MainMenu);
                break;
        }
    }
}
