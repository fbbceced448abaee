using UnityEngine;

public class RingSkybox : MonoBehaviour
{
    public Material _material;

    public void changeSkyBoxMaterial()
    {
        RenderSettings.skybox = _material;
    }
}
