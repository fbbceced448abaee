/*
 * Options screen behind the IManager interface: left selects pro control and right selects
 * standard control. Each swaps which of the paired background objects is shown and stores the
 * choice in GameManager, while back returns to the main menu. Start shows the backgrounds that
 * match the current mode and requests an interstitial.
 */
using UnityEngine;

public class OptionManager : MonoBehaviour, IManager
{
    public UIButton _proController;
    public UIButton _standardController;

    public GameObject _proControllerBackground1;
    public GameObject _standardControllerBackground1;

    public GameObject _proControllerBackground2;
    public GameObject _standardControllerBackground2;
    
	// Use this for initialization
	void Start () 
    {
        AdManager.instance.mostrar_interstitial();

        // Standard mode gets the same visibility as pressedRight, and pro the same as pressedLeft,
        // without changing the stored mode.
        if (GameManager.getPtr().getControlMode())
        {
            _proControllerBackground1.SetActive(false);
            _proControllerBackground2.SetActive(true);
            
            _standardControllerBackground1.SetActive(true);
            _standardControllerBackground2.SetActive(false);
        }
        else
        {
            _proControllerBackground1.SetActive(true);
            _proControllerBackground2.SetActive(false);

            _standardControllerBackground1.SetActive(false);
            _standardControllerBackground2.SetActive(true);
        }
    } 

    public void pressedLeft(int value = 0)
    {
        _proControllerBackground1.SetActive(true);
        _proControllerBackground2.SetActive(false);

        _standardControllerBackground1.SetActive(false);
        _standardControllerBackground2.SetActive(true);

        // Sets only the in-memory flag; it reaches PlayerPrefs on the next GameManager.saveData.
        GameManager.getPtr().setControlMode(false);
    }

    public void pressedRight(int value = 0)
    {
        _proControllerBackground1.SetActive(false);
        _proControllerBackground2.SetActive(true);

        _standardControllerBackground1.SetActive(true);
        _standardControllerBackground2.SetActive(false);

        GameManager.getPtr().setControlMode(true);
    }

    public void pressedContinue()
    {
        
    }

    public void pressedBack()
    {
        Application.LoadLevel((int)GameManager.Escenas.MainMenu);
    }
}
