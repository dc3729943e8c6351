/*
 * Holds an Inspector-set size ratio on an object that Unity forces to carry a Camera.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class CameraFieldOfViewModifier : MonoBehaviour
{
	private void Awake()
	{
        
	}
    
    [SerializeField]
	private float sizeRatio;
}
