using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// LayoutGroup whose children can glide to the places the layout gives them instead of jumping
/// there; SpringController runs those moves.
/// </summary>
public abstract class DYLayoutGroup : LayoutGroup
{
    /// <summary>
    /// Moves children along one axis with DOTween and raises OnDOTweenStepComplete each time a
    /// child arrives.
    /// </summary>
    [System.Serializable]
    public class LayoutSpringController
    {
        public float Duration = 0.2f;
        public Ease EaseType = Ease.OutQuad;
        public UnityEvent OnDOTweenStepComplete = new UnityEvent();

        private Dictionary<RectTransform, float>[] _targetPos = new Dictionary<RectTransform, float>[]
        {
            new Dictionary<RectTransform, float>(),
            new Dictionary<RectTransform, float>()
        };
        private Dictionary<RectTransform, Tween>[] _tweens = new Dictionary<RectTransform, Tween>[]
        {
            new Dictionary<RectTransform, Tween>(),
            new Dictionary<RectTransform, Tween>()
        };

        /// <summary>
        /// Moves child's anchored position on axis (0 x, 1 y) to pos. A child already on its way
        /// to pos keeps its move, since the layout is worked out again many times.
        /// </summary>
        public void MoveTo(RectTransform child, int axis, float pos)
        {
            Tween running;
            float target;
            if (_tweens[axis].TryGetValue(child, out running) && null != running && running.IsActive()
                && _targetPos[axis].TryGetValue(child, out target) && target == pos)
            {
                return;
            }
            if (null != running && running.IsActive())
            {
                running.Kill();
            }
            _targetPos[axis][child] = pos;
            if (child.anchoredPosition[axis] == pos)
            {
                _tweens[axis].Remove(child);
                return;
            }
            Tween tween = DOTween.To(() => child.anchoredPosition[axis], (value) =>
            {
                Vector2 anchoredPos = child.anchoredPosition;
                anchoredPos[axis] = value;
                child.anchoredPosition = anchoredPos;
            }, pos, Duration);
            tween.SetEase(EaseType);
            tween.SetTarget(child);
            tween.OnComplete(() =>
            {
                _tweens[axis].Remove(child);
                OnDOTweenStepComplete.Invoke();
            });
            _tweens[axis][child] = tween;
        }
    }

    public LayoutSpringController SpringController = new LayoutSpringController();

    /// <summary>
    /// Like LayoutGroup.SetChildAlongAxis: anchors the child at the top left and sets its size and
    /// position on the axis. The position is tweened with isMoveTween and left alone without
    /// isAutoMove; without isIgnoreScale the child's scale counts in its size.
    /// </summary>
    protected void SetChildAlongAxis(RectTransform rect, int axis, float pos, float size, bool isMoveTween, bool isAutoMove, bool isIgnoreScale)
    {
        if (null == rect)
        {
            return;
        }

        rect.anchorMin = Vector2.up;
        rect.anchorMax = Vector2.up;

        Vector2 sizeDelta = rect.sizeDelta;
        sizeDelta[axis] = size;
        rect.sizeDelta = sizeDelta;

        if (!isAutoMove)
        {
            return;
        }

        float scaleFactor = isIgnoreScale ? 1f : rect.localScale[axis];
        // x runs right from the left edge, y runs down from the top edge, both to the pivot.
        float anchoredPos = (axis == 0)
            ? (pos + size * scaleFactor * rect.pivot[axis])
            : (-pos - size * scaleFactor * (1f - rect.pivot[axis]));

        if (isMoveTween && Application.isPlaying)
        {
            SpringController.MoveTo(rect, axis, anchoredPos);
        }
        else
        {
            Vector2 position = rect.anchoredPosition;
            position[axis] = anchoredPos;
            rect.anchoredPosition = position;
        }
    }
}
