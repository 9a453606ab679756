/*
 * Stands in for the SmoothFollow camera script of Unity's standard assets: in LateUpdate it puts
 * its camera distance behind and height above its target, turning and rising toward that place at
 * the rates rotationDamping and heightDamping, and looks at the target.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10;
	public float height = 5;
	public float heightDamping = 2;
	public float rotationDamping = 3;

	void LateUpdate()
	{
		if (target == null) {
			return;
		}
		float angle = Heading(transform.rotation);
		float turn = (Heading(target.rotation) - angle + 540) % 360 - 180;
		angle += turn * System.Math.Min(1, rotationDamping * Time.deltaTime);
		float y = transform.position.y + (target.position.y + height - transform.position.y) * System.Math.Min(1, heightDamping * Time.deltaTime);
		float radians = angle * (float)System.Math.PI / 180;
		Vector3 place = target.position - new Vector3(Mathf.Sin(radians), 0, Mathf.Cos(radians)) * distance;
		transform.position = new Vector3(place.x, y, place.z);
		transform.rotation = Quaternion.LookRotation(target.position - transform.position);
	}

	// The compass angle, in degrees, of where a rotation faces.
	private static float Heading(Quaternion rotation)
	{
		Vector3 facing = rotation * Vector3.forward;
		return (float)(System.Math.Atan2(facing.x, facing.z) * 180 / System.Math.PI);
	}
}
