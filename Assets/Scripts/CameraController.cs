/*
 * Pans the camera with the WASD keys over world X and Z at CameraSpeed units per second.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	
	public float CameraSpeed = 3f;
	public LayerMask layerMask;
	
	public GameObject SelectedGameObject;
	void Update () {
		if (Input.GetKey (KeyCode.D)) {
			// Multiplying by Time.deltaTime keeps speed independent of frame rate; holding D and A
			// together cancels out.
			transform.position = new Vector3(transform.position.x + CameraSpeed * Time.deltaTime, transform.position.y, transform.position.z);
		}
		if (Input.GetKey (KeyCode.A)) {
			transform.position = new Vector3(transform.position.x - CameraSpeed * Time.deltaTime, transform.position.y, transform.position.z);
		}
		if (Input.GetKey (KeyCode.W)) {
			// W and S move along world Z rather than the camera's facing, so a rotated camera
			// still slides along fixed axes.
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z + CameraSpeed * Time.deltaTime);
		}
		if (Input.GetKey (KeyCode.S)) {
			transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z - CameraSpeed * Time.deltaTime);
		}
	}

}
