/*
 * Builds a tween sequence on the target and plays it four times, with each repeat reversing
 * direction.
 */
using UnityEngine;
using DG.Tweening;

public class Sequences : MonoBehaviour {

    public Transform target;

    #region Unity Methods

    void Start () {
        Sequence s = DOTween.Sequence();
        s.Append(target.DOMoveY(2, 1));
        s.Join(target.DORotate(new Vector3(0, 135, 0), 1, RotateMode.Fast));
        s.Append(target.DOScaleY(.2f, 1));
        // At this point Duration() is 2 seconds, so the relative x move of 4 spans the whole
        // sequence.
        s.Insert(0, target.DOMoveX(4, s.Duration()).SetRelative());
        s.SetLoops(4, LoopType.Yoyo);
    }

    #endregion
}
