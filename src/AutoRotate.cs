using UnityEngine;

public class AutoRotate : MonoBehaviour
{
    private Transform _transform;

    public float _speedRotation = 15f;

	// Use this for initialization
	void Start () 
    {
        _transform = transform;
	}
	
	// Update is called once per frame
	void Update () 
    {
        // Scaled by deltaTime, so the spin is _speedRotation degrees per second around world up at
        // any frame rate.
        _transform.Rotate(Vector3.up, _speedRotation * Time.deltaTime, Space.World);
	}
}
