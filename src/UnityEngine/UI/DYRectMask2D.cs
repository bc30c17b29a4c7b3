using UnityEngine.UI;
using UnityEngine.Rendering;

namespace UnityEngine.UI
{
    /// <summary>
    /// 2D rectangular mask that allow for better performance over the Mask component (but has more limitations).
    /// </summary>
    /// <remarks>
    /// Clipping is performed by calling Graphic.Cull on all Graphics under the the mask, anytime the mask or something underneath it changes (e.g. the mask is moved, or a image changes, etc.).
    /// If a descendant differentiates it's culling from its parents, then culling will be done again.
    /// </remarks>
    [ExecuteInEditMode]
    [DisallowMultipleComponent]
    [RequireComponent(typeof(RectTransform))]
    public class DYRectMask2D : RectMask2D
    {
        public bool RevertClipEvent;

        public override bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            // A disabled mask never blocks raycasts.
            if (!isActiveAndEnabled)
                return true;

            // RevertClipEvent inverts the hit test, so clicks get through only outside the rect.
            return RevertClipEvent ^ RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
        }

        protected override void OnCanvasHierarchyChanged()
        {
            base.OnCanvasHierarchyChanged();

            UpdateParticleClip();
        }
        protected override void OnTransformParentChanged()
        {
            base.OnTransformParentChanged();

            UpdateParticleClip();
        }

        protected override void OnBeforeTransformParentChanged()
        {
            base.OnBeforeTransformParentChanged();

            UpdateParticleClip();
        }

        protected override void OnCanvasGroupChanged()
        {
            base.OnCanvasGroupChanged();

            UpdateParticleClip();
        }

        protected override void OnRectTransformDimensionsChange()
        {
            base.OnRectTransformDimensionsChange();

            UpdateParticleClip();
        }

        public override void PerformClipping()
        {
            base.PerformClipping();
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            UpdateParticleClip();
        }

        void UpdateParticleClip()
        {
            // Only in play mode, since reading renderer.material makes a per-renderer material
            // copy.
            if (!Application.isPlaying)
                return;

            // Inactive particles are included so they already have the clip rect when they turn
            // on.
            var particles = transform.GetComponentsInChildren< ParticleSystem>(true);

            if (particles == null)
                return;

            var rectTransform = transform as RectTransform;

            float minX, maxX, minY, maxY;
            Vector3[] corners = new Vector3[4];

            rectTransform.GetWorldCorners(corners);

            // Corner 0 is bottom-left and corner 2 top-right, giving the world-space clip box
            // handed to each particle material.
            minX = corners[0].x;
            maxX = corners[2].x;
            minY = corners[0].y;
            maxY = corners[2].y;

            foreach (var particle in particles)
            {
                var trenderer = particle.GetComponent<Renderer>() as ParticleSystemRenderer;

                if (null == trenderer || null == trenderer.material)
                    continue;

                
                trenderer.material.SetFloat("_MinX", minX);
                trenderer.material.SetFloat("_MinY", minY);
                trenderer.material.SetFloat("_MaxX", maxX);
                trenderer.material.SetFloat("_MaxY", maxY);
            }
        }
    }
}
