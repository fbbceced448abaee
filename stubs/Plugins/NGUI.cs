// Stand-in for the NGUI widgets (an Asset Store package, not served by a registry): the members the
// game's scripts call, with no drawing.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIButton : MonoBehaviour
{
}
