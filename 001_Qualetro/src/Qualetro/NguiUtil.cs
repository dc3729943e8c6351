/*
 * Static helpers for NGUI scenes: finding the camera that draws a UI layer, collecting tweeners
 * and rects under a root, setting a UIScrollView's scroll bars from a target's position, switching
 * buttons on or off, and mapping positions between panels and between 3D and 2D cameras. One
 * static camera field is shared by every helper that calls GetCamera2D, so the camera they get
 * depends on earlier calls. A call with useCache false replaces it, and both Convert3DTo2D
 * overloads make such a call. The guards use Unity's null semantics, so destroyed objects count as
 * missing just as null ones do.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace Qualetro
{
    public sealed partial class NguiUtil
    {
        /// <summary>
        /// Single cache for all layers: once set, GetCamera2D returns it for any ui whatever that
        /// object's layer is. It is refreshed only by a useCache false call or after the cached
        /// camera is destroyed.
        /// </summary>
        private static Camera _CAM2D;

        /// <summary>
        /// Gets the camera2 d.
        /// </summary>
        /// <returns>The camera2 d.</returns>
        /// <param name="ui">Ui.</param>
        public static Camera GetCamera2D(Transform ui, bool useCache = true)
        {
            // A null or destroyed transform yields null before the cache is consulted.
            return ui ? GetCamera2D(ui.gameObject, useCache) : null;
        }

        /// <summary>
        /// The camera that draws ui's layer, kept for the next call unless useCache is false.
        /// </summary>
        public static Camera GetCamera2D(GameObject ui, bool useCache = true)
        {
            // The lookup runs when the caller opts out of the cache or the cached camera is unset
            // or destroyed; either way its result becomes the new cached value.
            if (!useCache || !_CAM2D)
                _CAM2D = NGUITools.FindCameraForLayer(ui.layer);
            return _CAM2D;
        }

        /// <summary>
        /// Gets the tweeners.
        /// </summary>
        /// <returns>The tweeners.</returns>
        /// <param name="root">Root.</param>
        public static List<UITweener> GetTweeners(Transform root)
        {
            // GetComponentsInChildren includes root itself and skips components on inactive
            // objects.
            var componentsInChildren = root.GetComponentsInChildren<UITweener>();
            // Callers get null, not an empty list, when nothing is found.
            if (componentsInChildren.Length == 0)
                return null;
            var uiTweenerList = new List<UITweener>();
            foreach (var t in componentsInChildren)
            {
                uiTweenerList.Add(t);
            }
            // Ascending by tweenFactor, so a tweener at 0.2 comes before one at 0.8; ties have no
            // guaranteed order because List.Sort is unstable.
            uiTweenerList.Sort(delegate(UITweener t1, UITweener t2) { return t1.tweenFactor.CompareTo(t2.tweenFactor); });
            return uiTweenerList;
        }

        /// <summary>
        /// Gets the UIRect.
        /// </summary>
        /// <returns>The UIRect.</returns>
        /// <param name="root">Root.</param>
        public static List<UIRect> GetUIRects(Transform root)
        {
            var componentsInChildren = root.GetComponentsInChildren<UIRect>();
            // Same null-for-none rule as GetTweeners; the list keeps component search order and is
            // not sorted.
            return componentsInChildren.Length != 0 ? new List<UIRect>(componentsInChildren) : null;
        }

        /// <summary>
        /// Centers the on.
        /// </summary>
        /// <param name="uiScroll">Ui scroll.</param>
        /// <param name="target">Target.</param>
        public static void CenterOn(UIScrollView uiScroll, Transform target)
        {
            if (!target || uiScroll == null)
                return;
            // source is the target's bounds in the panel's space and local its bounds in its own
            // space; below, source's edges are shifted by local's center.
            var source = uiScroll.panel.CalculateRelativeWidgetBounds(target);
            var local = NGUIMath.CalculateRelativeWidgetBounds(target);
            if (uiScroll.horizontalScrollBar != null)
            {
                // clipRange holds the clip center in x and y and the size in z and w, so this is
                // the clip region's left edge: center 0 and width 400 give -200.
                var clipMinX = uiScroll.panel.clipRange.x - uiScroll.panel.clipRange.z * 0.5f;
                var targetMinX = source.min.x + local.center.x;
                var maxX = source.max.x + local.center.x;
                var marginX = 50f;
                var lowerX = targetMinX - marginX;
                var upperX = maxX + marginX;
                // The edge's distance to the target's near and far sides picks the clamp; in the
                // else branch the edge is held within 50 units beyond the target's span, e.g. min
                // 100 and max 200 move an edge at 0 to 50.
                if (Mathf.Abs(clipMinX - targetMinX) > Mathf.Abs(clipMinX - maxX))
                    clipMinX = Mathf.Clamp(clipMinX, maxX, targetMinX);
                else
                    clipMinX = Mathf.Clamp(clipMinX, lowerX, upperX);
                uiScroll.horizontalScrollBar.scrollValue = uiScroll.horizontalScrollBar.ScreenToScrollValue(clipMinX);
            }

            // The horizontal bar is already set when there is no vertical bar; the vertical axis
            // repeats the same rule.
            if (uiScroll.verticalScrollBar == null)
                return;
            // Despite its name, centerY holds the clip region's bottom edge: center y minus half
            // the height w.
            var centerY = uiScroll.panel.clipRange.y - uiScroll.panel.clipRange.w * 0.5f;
            var minY = source.min.y + local.center.y;
            var maxY = source.max.y + local.center.y;
            var marginY = 50f;
            var lowerY = minY - marginY;
            var upperY = maxY + marginY;
            if (Mathf.Abs(centerY - minY) > Mathf.Abs(centerY - maxY))
                centerY = Mathf.Clamp(centerY, maxY, minY);
            else
                centerY = Mathf.Clamp(centerY, lowerY, upperY);
            uiScroll.verticalScrollBar.scrollValue = uiScroll.verticalScrollBar.ScreenToScrollValue(centerY);
        }

        /// <summary>
        /// Centers the on.
        /// </summary>
        /// <param name="uiScroll">Ui scroll.</param>
        /// <param name="target">Target.</param>
        public static void CenterOn(UIScrollView uiScroll, Vector3 target)
        {
            if (uiScroll == null)
                return;
            // The point is taken into the parent's local space, so uiScroll must have a parent. It
            // is then multiplied by the scroll view's localToWorldMatrix. The Vector3 converts to
            // a Vector4 with w zero, so this product applies that matrix's rotation and scale but
            // not its translation.
            var localTarget =
                uiScroll.transform.localToWorldMatrix *
                uiScroll.transform.parent.localToWorldMatrix.inverse.MultiplyPoint3x4(target);
            // Bounds of the scroll view's content relative to the scroll view; shifting their
            // edges by localTarget gives the span compared with the clip edge below.
            var bounds = NGUIMath.CalculateRelativeWidgetBounds(uiScroll.transform, uiScroll.bounds);
            if (uiScroll.horizontalScrollBar != null)
            {
                var minX = bounds.min.x + localTarget.x;
                var maxX = bounds.max.x + localTarget.x;
                // Left edge of the clip region, as in the Transform overload; the same 50-unit
                // margin rule follows on both axes.
                var centerX = uiScroll.panel.clipRange.x - uiScroll.panel.clipRange.z * 0.5f;
                var marginX = 50f;
                var lowerX = minX - marginX;
                var upperX = maxX + marginX;
                if (Mathf.Abs(centerX - minX) > Mathf.Abs(centerX - maxX))
                    centerX = Mathf.Clamp(centerX, maxX, minX);
                else
                    centerX = Mathf.Clamp(centerX, lowerX, upperX);
                uiScroll.horizontalScrollBar.scrollValue = uiScroll.horizontalScrollBar.ScreenToScrollValue(centerX);
            }

            if (uiScroll.verticalScrollBar == null)
                return;
            var centerY = uiScroll.panel.clipRange.y - uiScroll.panel.clipRange.w * 0.5f;
            var minY = bounds.min.y + localTarget.y;
            var maxY = bounds.max.y + localTarget.y;
            var marginY = 50f;
            var lowerY = minY - marginY;
            var upperY = maxY + marginY;
            if (Mathf.Abs(centerY - minY) > Mathf.Abs(centerY - maxY))
                centerY = Mathf.Clamp(centerY, maxY, minY);
            else
                centerY = Mathf.Clamp(centerY, lowerY, upperY);
            uiScroll.verticalScrollBar.scrollValue = uiScroll.verticalScrollBar.ScreenToScrollValue(centerY);
        }

        /// <summary>
        /// Toggles the button.
        /// </summary>
        /// <param name="items">Items.</param>
        /// <param name="isOn">If set to <c>true</c> is on.</param>
        public static void ToggleButton(UIButton[] items, bool isOn)
        {
            // Null or empty arrays are ignored; otherwise every element must be a live UIButton.
            if (items == null || items.Length == 0)
                return;
            foreach (var uiButton in items)
            {
                uiButton.isEnabled = isOn;
            }
        }

        /// <summary>
        /// Toggles the button.
        /// </summary>
        /// <param name="items">Items.</param>
        /// <param name="isOn">If set to <c>true</c> is on.</param>
        public static void ToggleButton(GameObject[] items, bool isOn)
        {
            if (items == null || items.Length == 0)
                return;
            foreach (var gameObject in items)
            {
                // Every GameObject must carry a UIButton, since GetComponent's result is used
                // directly.
                gameObject.GetComponent<UIButton>().isEnabled = isOn;
            }
        }

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <returns>The position.</returns>
        /// <param name="ui">Ui.</param>
        /// <param name="target">Target.</param>
        public static Vector3 GetPosition(Transform ui, Transform target)
        {
            // Vector3.zero stands for a missing ui or target and can't be told apart from a real
            // position at the panel origin.
            if (!ui || !target)
                return Vector3.zero;
            // The target's world position is expressed in the local space of the UIPanel that
            // NGUITools.FindInParents finds from target, so target must sit under a UIPanel.
            var localPosition =
                NGUITools.FindInParents<UIPanel>(target.transform).cachedTransform.worldToLocalMatrix.MultiplyPoint3x4(target.transform.position);

            // z is replaced by ui's own local z so the caller keeps ui's depth; only x and y
            // follow the target.
            localPosition.z = ui.transform.localPosition.z;
            return localPosition;
        }

        /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="ui">Ui.</param>
        /// <param name="target">Target.</param>
        public static void SetPosition(Transform ui, Transform target)
        {
            if (!ui || !target)
                return;
            // The value is in the panel's space but becomes ui's localPosition, so ui lands on
            // target when ui's parent shares that panel's transform.
            var localPos =
                NGUITools.FindInParents<UIPanel>(target.transform).cachedTransform.worldToLocalMatrix.MultiplyPoint3x4(target.transform.position);

            localPos.z = ui.transform.localPosition.z;
            ui.transform.localPosition = localPos;
        }

        /// <summary>
        /// Sets the position.
        /// </summary>
        /// <param name="ui">Ui.</param>
        /// <param name="pos">Position.</param>
        public static void SetPosition(Transform ui, Vector3 pos)
        {
            if (!ui)
                return;
            // pos is a copy, so overwriting its z leaves the caller's vector unchanged while ui
            // keeps its depth.
            pos.z = ui.transform.localPosition.z;
            ui.transform.localPosition = pos;
        }

        /// <summary>
        /// Convert2Ds to3d.
        /// </summary>
        /// <returns>The pos.</returns>
        /// <param name="o2d">O2d.</param>
        /// <param name="o3d">O3d.</param>
        public static Vector3 Convert2DTo3D(Transform o2d, Transform o3d)
        {
            // The result is the screen-space offset from o3d to o2d with depth included: screen
            // points (300, 200, 10) and (100, 50, 4) give (200, 150, 6).
            var screenPoint2D = GetCamera2D(o2d).WorldToScreenPoint(o2d.position);
            var screenPoint3D = GetCamera2D(o3d).WorldToScreenPoint(o3d.position);
            return new Vector3(screenPoint2D.x - screenPoint3D.x, screenPoint2D.y - screenPoint3D.y, screenPoint2D.z - screenPoint3D.z);
        }

        public static Vector3 Convert3DTo2D(Transform o3d, Transform o2d)
        {
            // The 3D point goes to screen space through the camera for o3d's layer, then back to
            // world space through a freshly looked-up 2D camera, which also replaces the cached
            // one. The screen point's z is the distance ScreenToWorldPoint uses, and o2d's
            // localPosition is added on top.
            var camera3D = NGUITools.FindCameraForLayer(o3d.gameObject.layer);
            var camera2D = GetCamera2D(o2d.gameObject, false);
            return camera2D.ScreenToWorldPoint(camera3D.WorldToScreenPoint(o3d.position)) + o2d.localPosition;
        }

        public static Vector3 Convert3DTo2D(Vector3 p3d, Transform o2d)
        {
            // Same projection for a bare world point instead of a transform; the 2D lookup again
            // refreshes the shared cache.
            var camera3D = NGUITools.FindCameraForLayer(o2d.gameObject.layer);
            var camera2D = GetCamera2D(o2d.gameObject, false);
            return camera2D.ScreenToWorldPoint(camera3D.WorldToScreenPoint(p3d)) + o2d.localPosition;
        }
    }
}
