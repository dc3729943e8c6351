using UnityEngine;

public sealed class FixedRotation : MonoBehaviour
{
	private Vector3 fixedRot;
}
