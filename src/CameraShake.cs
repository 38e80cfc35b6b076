using UnityEngine;

public class CameraShake : MonoBehaviour {
	/// <summary>
	/// The camera shakes while this is above 0; it counts down with deltaTime.
	/// </summary>
	public float shakeDuration;
	private Vector3 originalPosition;
	private void Start () {
		originalPosition = transform.position;
	}
	private void Update () {
		if (shakeDuration > 0) {
			transform.position = new Vector3 (originalPosition.x + Random.Range (-0.1f, 0.1f), originalPosition.y + Random.Range (-0.1f, 0.1f), originalPosition.z);
			shakeDuration -= Time.deltaTime;
		} else {
			shakeDuration = 0f;
			transform.position = originalPosition;
		}
	}
}
