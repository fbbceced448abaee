/*
 * On release, maps the two control-mode buttons onto the main camera's IManager: basic sends a
 * right press and pro a left press, while the none and difficulty values do nothing.
 */
using UnityEngine;

public class BotonOpciones : MonoBehaviour
{
    public enum BotonesOpciones
    {
        eNone,
        eDifficultBasic,
        eDifficultPro,
        eControlModeBasic,
        eControlModePro
    }

    public BotonOpciones.BotonesOpciones _yoSoy;

    private IManager _cam;

	// Use this for initialization
	void Start () 
    {
        _cam = (IManager)Camera.main.gameObject.GetComponent(typeof(IManager));
	}
	
    private void OnPress(bool isDown)
    {
        // Skips the press-down call so the action runs once.
        if (isDown) return;

        switch (_yoSoy)
        {
            case BotonesOpciones.eControlModeBasic:
                _cam.pressedRight();
                break;
            case BotonesOpciones.eControlModePro:
                _cam.pressedLeft();
                break;
            default:
                break;
        }
    }
}
