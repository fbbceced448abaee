/*
 * Reacts to the Escape key, which Unity raises for the Android back button, according to the
 * target scene: None quits, Battle pauses through the assigned ElementoHUD, MainMenu forwards to
 * the main camera's IManager, and other values load the scene whose build index equals the enum
 * value.
 */
using UnityEngine;

public class AndroidBackButton : MonoBehaviour
{
    public GameManager.Escenas _indiceDeEscenaAIr;

    private IManager _actionManager;

    public ElementoHUD auxGameObject;

	void Start() 
	{
		// Null when the main camera has no IManager component, hence the check in the MainMenu
		// case.
		_actionManager = (IManager)Camera.main.gameObject.GetComponent(typeof(IManager));
	}

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (_indiceDeEscenaAIr)
            {
                case GameManager.Escenas.None:
                    Application.Quit();
                    break;
                case GameManager.Escenas.Battle:
                    auxGameObject.pause();
                    break;
                case GameManager.Escenas.MainMenu:
                    if(_actionManager != null)
                    {
                        _actionManager.pressedBack();
                    }
                    break;
                default:
                    if (_indiceDeEscenaAIr == GameManager.Escenas.None)
                    {
                        Application.Quit();
                    }
                    else
                    {
                        Application.LoadLevel((int)_indiceDeEscenaAIr);
                    }
                    break;
            }

        }
    }
}
