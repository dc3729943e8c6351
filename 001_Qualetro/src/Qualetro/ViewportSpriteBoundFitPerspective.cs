/*
 * Scales this object's sprite to fill a camera's view while accounting for depth. Awake derives
 * resolution from a bounding sprite exactly as the orthographic fit does, and startMode chooses
 * between Awake and Start. Each formula multiplies by r, this object's local z over the camera's
 * local z. It also adds der to the reference extent; der is r times resolution.x times
 * perspectiveRatio.
 */
using UnityEngine;

namespace Qualetro
{
    public sealed class ViewportSpriteBoundFitPerspective : MonoBehaviour
    {
        [SerializeField, Space]
        private SpriteRenderer cameraBoundSprite;

        [SerializeField]
        private Camera cam;

        [SerializeField, Space]
        private FitMode fitMode;

        [SerializeField]
        private StartMode startMode;

        /// <summary>
        /// Weights the depth term der; 0 removes it, so only r changes the result.
        /// </summary>
        [SerializeField]
        private float perspectiveRatio;

        private Vector2 resolution;

        private void Awake()
        {
            cam.transparencySortMode = TransparencySortMode.Orthographic;

            var b = cameraBoundSprite.bounds;
            var sr = GetComponent<SpriteRenderer>();

            if (b.size.x > sr.bounds.size.x && b.size.y > sr.bounds.size.y)
            {
                resolution = new Vector2(b.size.x / sr.bounds.size.x, b.size.y / sr.bounds.size.y);
                if (startMode == StartMode.Awake)
                {
                    DoFit();
                }
            }
        }

        private void Start()
        {
            if (startMode == StartMode.Start)
            {
                DoFit();
            }
        }

        private void DoFit()
        {
            if (fitMode == FitMode.Vertical)
            {
                DoVerticalFit();
                return;
            }

            if (fitMode == FitMode.Horizontal)
            {
                DoHorizontalFit();
                return;
            }

            if (fitMode == FitMode.Entire)
            {
                DoEntireFit();
                return;
            }
        }

        private void DoVerticalFit()
        {
            var aspect = cam.pixelHeight / (float)cam.pixelWidth;
            var height = cam.orthographicSize * 2;
            var width = height / aspect;
            // Example: object z 10, camera z 20, resolution (5,5) and perspectiveRatio 0.1 give r
            // 0.5 and der 0.5*5*0.1 = 0.25.
            var der = transform.localPosition.z / cam.transform.localPosition.z * resolution.x * perspectiveRatio;
            var t = height + der;
            var r = transform.localPosition.z / cam.transform.localPosition.z;

            // resolution cancels, leaving x = t*r/(width/2) and y = t*r/height. Example: height
            // 10, width 5.625, t 10.25 and r 0.5 give x about 1.822 and y 0.5125.
            transform.SetLocalScaleX(t * r * resolution.x / (width / 2f) / resolution.x);
            transform.SetLocalScaleY(t * r * resolution.y / height / resolution.y);
        }

        private void DoHorizontalFit()
        {
            var aspect = cam.pixelHeight / (float)cam.pixelWidth;
            var height = cam.orthographicSize * 2;
            var width = height / aspect;

            var der = transform.localPosition.z / cam.transform.localPosition.z * resolution.x * perspectiveRatio;
            var t = width + der;
            var r = transform.localPosition.z / cam.transform.localPosition.z;

            // ratio cancels height, so both axes get t*r/width. Example: width 5.625 and der 0.25
            // give t 5.875, and with r 0.5 the scale is about 0.522.
            var ratio = height / width;

            transform.SetLocalScaleX(t * r * resolution.x / width / resolution.x);
            transform.SetLocalScaleY(ratio * t * r * resolution.y / height / resolution.y);
        }

        private void DoEntireFit()
        {
            var aspect = cam.pixelHeight / (float)cam.pixelWidth;
            var height = cam.orthographicSize * 2;
            var width = height / aspect;

            // Portrait views use the horizontal formula; landscape or square views use the
            // vertical one.
            if (width < height)
            {
                DoHorizontalFit();
                return;
            }

            DoVerticalFit();
            return;
        }

        public enum FitMode
        {
            Vertical,
            Horizontal,
            Entire
        }

        public enum StartMode
        {
            Awake,
            Start
        }
    }
}
