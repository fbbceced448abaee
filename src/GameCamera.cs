/*
 * Keeps the camera locked to the object tagged Player: every frame it copies the player's
 * position, adds _camRotation to the player's Euler angles, then moves by _camPosition along the
 * camera's own rotated axes, so the offset turns with the player.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour {
	private Transform _transform;
	private Transform _playerTransform;
	public float	 _speed;

	public Vector3 _camPosition;
	public Vector3 _camRotation;

	// Use this for initialization
	void Start () {
		_playerTransform = GameObject.FindWithTag("Player").transform;
		_transform = transform;
		_transform.position = _playerTransform.position;
		_transform.rotation = Quaternion.Euler(_playerTransform.rotation.eulerAngles+_camRotation);
		_transform.Translate(_camPosition);
	}
	
	// Update is called once per frame
	void Update () {
		_transform.position = _playerTransform.position;
		_transform.rotation = Quaternion.Euler(_playerTransform.rotation.eulerAngles+_camRotation);
		_transform.Translate(_camPosition);
	}
}
