/// <summary>
/// The scene's manager on the main camera: the buttons and the back key pass their steps to it.
/// </summary>
public interface IManager
{
    void pressedLeft(int value = 0);
    void pressedRight(int value = 0);
    void pressedContinue();
    void pressedBack();
}
