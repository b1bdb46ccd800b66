/*
 * Moves two cubes back and forth forever by the same relative offset, each over one second.
 */
using UnityEngine;
using DG.Tweening;

public class Basics : MonoBehaviour {

    public Transform cubeA, cubeB;

    #region Unity Methods

    void Start () {
        // Turns off tween recycling, turns on safe mode and logs only errors.
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative()
             .SetLoops(-1, LoopType.Yoyo);

        // This is the same motion as cubeA, built from a generic getter and setter instead of the
        // shortcut.
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1)
             .SetRelative()
             .SetLoops(-1, LoopType.Yoyo);
    }

    #endregion
}
