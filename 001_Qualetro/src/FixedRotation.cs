/*
 * Holds the object at one fixed world rotation every frame.
 */
using UnityEngine;

public sealed class FixedRotation : MonoBehaviour
{
	private Vector3 fixedRot;

	private void LateUpdate()
	{
		transform.rotation = Quaternion.Euler(fixedRot);
	}
}
