/*
 * Blends its object's position, Euler angles and scale linearly between the pose it has at the
 * first Show or Hide call and the shown pose. Each frame, progress moves toward 1 while shown and
 * toward 0 while hidden, clamped to that range; until that first call, Update does nothing. With a
 * positive showTime, Show sets a deadline after which Update turns back to hiding.
 */
using UnityEngine;

/// <summary>
/// 界面动画: moves its object between the pose it starts in (hidden) and the shown pose, over
/// duration seconds. With showTime above 0, Show hides it again after that long.
/// </summary>
public class UITween : MonoBehaviour
{
    public Vector3 ShowPos;
    public Vector3 ShowRota;
    public Vector3 ShowScale = Vector3.one;
    public float duration = 0.3f;
    public float showTime;

    Vector3 hidePos;
    Vector3 hideRota;
    Vector3 hideScale;
    bool isInit;
    bool isShow;
    float progress;
    float hideTime;

    public static void ShowTween(string name)
    {
        GameObject.Find(name).GetComponent<UITween>().Show();
    }

    public static void HideTween(string name)
    {
        GameObject.Find(name).GetComponent<UITween>().Hide();
    }

    public void Show()
    {
        InitTween();
        isShow = true;
        hideTime = Time.time + showTime;
    }

    public void Hide()
    {
        InitTween();
        isShow = false;
    }

    void InitTween()
    {
        if (!isInit)
        {
            hidePos = transform.position;
            hideRota = transform.eulerAngles;
            hideScale = transform.localScale;
            isInit = true;
        }
    }

    void Update()
    {
        if (!isInit)
            return;
        if (isShow && showTime > 0 && Time.time >= hideTime)
        {
            isShow = false;
        }
        // For example, with duration 0.3 at 60 frames a second, the step is about 0.056, so a full
        // move takes 18 frames.
        float step = Time.deltaTime / duration;
        progress = Mathf.Clamp01(isShow ? progress + step : progress - step);
        transform.position = hidePos + (ShowPos - hidePos) * progress;
        transform.eulerAngles = hideRota + (ShowRota - hideRota) * progress;
        transform.localScale = hideScale + (ShowScale - hideScale) * progress;
    }
}
