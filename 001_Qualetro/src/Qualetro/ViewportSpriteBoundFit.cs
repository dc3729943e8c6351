/*
 * Scales this object's sprite to fill an orthographic camera's view. Awake stores resolution, the
 * per-axis ratio of a bounding sprite's size to this sprite's size, but only when the bound is
 * larger on both axes. The fit then runs from Awake or Start, as startMode says, using the visible
 * height (orthographicSize times 2) and width (height divided by the pixel aspect).
 */
using UnityEngine;

namespace Qualetro
{
    public sealed class ViewportSpriteBoundFit : MonoBehaviour
    {
        [SerializeField, Space]
        private SpriteRenderer cameraBoundSprite;

        [SerializeField]
        private Camera cam;

        [SerializeField, Space]
        private FitMode fitMode;

        [SerializeField]
        private StartMode startMode;

        private Vector2 resolution;

        private void Awake()
        {
            cam.transparencySortMode = TransparencySortMode.Orthographic;
            var b = cameraBoundSprite.bounds;
            var sr = GetComponent<SpriteRenderer>();

            // Otherwise resolution stays (0,0) and no Awake fit runs; a Start fit still runs with
            // that zero resolution.
            if (b.size.x > sr.bounds.size.x && b.size.y > sr.bounds.size.y)
            {
                // Example: a bound of 10x20 over a sprite of 2x4 gives (5, 5).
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

            // Example: a 1080x1920 pixel camera with orthographicSize 5 gives height 10 and width
            // 5.625. With resolution (5,5), the scale is x 5.625*2/25 = 0.45 and y 10*2/25 = 0.8.
            transform.SetLocalScaleX(width / (resolution.x / 2) / resolution.x);
            transform.SetLocalScaleY(height / (resolution.y / 2) / resolution.y);
        }

        private void DoHorizontalFit()
        {
            var aspect = cam.pixelHeight / (float)cam.pixelWidth;
            var height = cam.orthographicSize * 2;
            var width = height / aspect;

            var ratio = width / height;

            // height times ratio equals width, so the same case gives x 5.625/5 = 1.125 and y 10/5
            // = 2.
            transform.SetLocalScaleX(height * ratio / resolution.x);
            transform.SetLocalScaleY(height / resolution.y);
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
