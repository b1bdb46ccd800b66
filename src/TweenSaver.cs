/*
 * Holds a reference to a UITween and adds no behaviour of its own.
 */
using UnityEngine;

public class TweenSaver : MonoBehaviour
{
    public UITween tween;
}
