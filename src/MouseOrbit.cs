/*
 * Orbits the camera around a target from touch input. A single moving finger turns yaw and pitch
 * around the target at the current distance, while a two-finger pinch changes the camera's field
 * of view rather than its distance. Pitch is limited through ClampAngle, and a linecast pulls the
 * camera closer when geometry lies between target and camera.
 */
using UnityEngine;


[AddComponentMenu("Camera-Control/Mouse Orbit")]
public class MouseOrbit : MonoBehaviour {

	public Transform target;
	private float x = 0.0f;
	private float y = 0.0f;
	public float distance = 5.0f;

	public float xSpeed = 20.0f;
	public float ySpeed = 20.0f;

	public float yMinLimit = -20f;
	public float yMaxLimit = 80f;

	public float distanceMin = .5f;
	public float distanceMax = 15f;

	void Start () {
		Vector3 angles = transform.eulerAngles;
		// Yaw comes from the Y Euler angle and pitch from the X, matching Quaternion.Euler(y, x,
		// 0) in LateUpdate.
		x = angles.y;
		y = angles.x;
	}

	void LateUpdate () {

		if (target) {
			if (Input.touchCount == 1) {
				if (Input.GetTouch(0).phase == TouchPhase.Moved) {
					// Horizontal turn is scaled by distance, so a farther camera sweeps more yaw
					// per unit of input.
					x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
					y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

					y = ClampAngle(y, yMinLimit, yMaxLimit);
					Quaternion rotation = Quaternion.Euler(y, x, 0);

					distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);

					RaycastHit hit;
					// When something lies between target and camera nearer than the orbit
					// distance, the distance shrinks to the hit so the camera stays in front of
					// it.
					if (Physics.Linecast(target.position, transform.position, out hit) && hit.distance < distance) 
					{
						distance = hit.distance;
					}
					Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
					Vector3 position = rotation * negDistance + target.position;

					transform.rotation = rotation;
					transform.position = position;
				}
			} else if (Input.touchCount == 2) {
				// ZOOM	
				Touch touch1 = Input.GetTouch (0);
				Touch touch2 = Input.GetTouch (1);
	
				Vector2 oldPos1 = touch1.position - touch1.deltaPosition;
				Vector2 oldPos2 = touch2.position - touch2.deltaPosition;
				
				float oldDistance = (oldPos1 - oldPos2).magnitude;
				float newDistance =  (touch1.position - touch2.position).magnitude;
				
				// Fingers moving together give a positive diff and widen the view: 200 px apart
				// before and 180 now adds 10 degrees of field of view.
				float diff = oldDistance - newDistance;
				
				GetComponent<Camera>().fieldOfView += diff * 0.5f;
				GetComponent<Camera>().fieldOfView = Mathf.Clamp (GetComponent<Camera>().fieldOfView, 0.1f, 179.9f);					
			}
		}
	}

	/// <summary>
	/// Wraps once by 360, then clamps: -370 becomes -10, which lies inside the default -20 to 80
	/// range.
	/// </summary>
	public static float ClampAngle(float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;

		return Mathf.Clamp (angle, min, max);
	}
}
