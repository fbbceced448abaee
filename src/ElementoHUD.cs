/*
 * Battle HUD element whose _me value picks its role. Bars copy the player's or enemy's relative
 * life or stamina into a child UISlider each frame, and the timer copies LevelManager's current
 * time into a child UILabel. The pause element, on release, freezes time, hides the active control
 * HUD and shows _auxGameObject.
 */
using UnityEngine;

public class ElementoHUD : MonoBehaviour
{
    public enum HUDElements
    {
        eNone,
        ePause,
        eLifePlayer,
        eLifeEnemy,
        eStaminaPlayer,
        eStaminaEnemy,
        eTime
    }

    public ElementoHUD.HUDElements _me;

    private UILabel _label;
    private UISlider _bar;
    private playerStatus _playerStatus;
    private AiScript _enemyStatus;
    public GameObject _auxGameObject;

    void Start()
    {
        // References are cached once per role, so the Player and Enemy tagged objects must exist
        // when Start runs.
        switch (_me)
        {
            case HUDElements.eLifePlayer:
            case HUDElements.eStaminaPlayer:
                _playerStatus = GameObject.FindWithTag("Player").GetComponent<playerStatus>();
                _bar = gameObject.GetComponentInChildren<UISlider>();
                break;
            case HUDElements.eLifeEnemy:
            case HUDElements.eStaminaEnemy:
                _enemyStatus = GameObject.FindWithTag("Enemy").GetComponent<AiScript>();
                _bar = gameObject.GetComponentInChildren<UISlider>();
                break;
            case HUDElements.eTime:
                _label = gameObject.GetComponentInChildren<UILabel>();
                break;
        }
    }

    void Update()
    {
        switch (_me)
        {
            case HUDElements.eLifePlayer:
                _bar.value = _playerStatus.getLifeRelative();
                break;
            case HUDElements.eStaminaPlayer:
                _bar.value = _playerStatus.getStaminaRelative();
                break;
            case HUDElements.eLifeEnemy:
                _bar.value = _enemyStatus.getLifeRelative();
                break;
            case HUDElements.eStaminaEnemy:
                _bar.value = _enemyStatus.getStaminaRelative();
                break;
            case HUDElements.eTime:
                _label.text = LevelManager.getPTR().getCurrentTime().ToString();
                // Pads to two characters, so 7 shows as 07; longer values stay unchanged.
                _label.text = _label.text.Length < 2 ? "0" + _label.text: _label.text;
                break;
        }
    }

    void OnPress(bool isDown)
    {
        if (isDown) return;

        switch (_me)
        {
            case ElementoHUD.HUDElements.ePause:
                pause();
                break;
        }
    }

    public void pause()
    {
        // A scale of 0 stops time-scaled updates; BotonPopUp sets it back to 1.
        Time.timeScale = 0f;

        Transform player = GameObject.FindWithTag("Player").transform;
        
        // getControlMode true means standard mode, so HUDStandard is the one hidden; BotonPopUp's
        // continue re-shows the same one.
        if (GameManager.getPtr().getControlMode())
        {
            player.Find("HUDStandard").gameObject.SetActive(false);
        }
        else
        {
            player.Find("HUDPro").gameObject.SetActive(false);
        }

        _auxGameObject.SetActive(true);
    }
}
