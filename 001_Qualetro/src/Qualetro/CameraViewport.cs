/*
 * Sets the camera's normalized viewport to a centered 540x720 area of a 640x960 frame: x 0.078125,
 * y 0.125, width 0.84375, height 0.75.
 */
using UnityEngine;

namespace Qualetro
{
    [RequireComponent(typeof(Camera))]
    public class CameraViewport : MonoBehaviour
    {
        private void Awake()
        {
            var viewport = new Rect((640 - 540) / 2f / 640, (960 - 720) / 2f / 960, 540f / 640, 720f / 960);
            var camera = GetComponent<Camera>();

            camera.rect = viewport;
        }
    }
}
