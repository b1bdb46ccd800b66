// Stand-in for DOTween (DG.Tweening), the tween library: a small working replacement written
// from its callers in src/. Tweens run for real, advanced each frame by a hidden behaviour.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LogBehaviour { Default, Verbose, ErrorsOnly }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast }

    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static DOTweenComponent host;

        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
        {
            EnsureHost();
        }

        public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return Play(new Tweener(getter, setter, endValue, duration));
        }

        public static Sequence Sequence()
        {
            return Play(new Sequence());
        }

        internal static T Play<T>(T t) where T : Tween
        {
            EnsureHost();
            running.Add(t);
            return t;
        }

        internal static void Unplay(Tween t)
        {
            running.Remove(t);
        }

        // The host dies with its scene (there is no DontDestroyOnLoad here); tweens left from
        // that scene are dropped when a new host is made.
        static void EnsureHost()
        {
            if (host != null) return;
            if ((object)host != null) running.Clear();
            host = new GameObject("[DOTween]").AddComponent<DOTweenComponent>();
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.Advance(deltaTime))
                    running.Remove(t);
            }
        }
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Update(Time.deltaTime);
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = v, new Vector3(endValue, 0, 0), duration).OnAxis(0);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.position, v => target.position = v, new Vector3(0, endValue, 0), duration).OnAxis(1);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return DOTween.To(() => target.localScale, v => target.localScale = v, new Vector3(0, endValue, 0), duration).OnAxis(1);
        }

        // Tweens Euler angles; Fast turns each angle the short way round (unless relative).
        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode)
        {
            Tweener t = DOTween.To(() => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration);
            t.shortestAngles = true;
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        // Like DOTween, settings are ignored once a tween has started or been put in a sequence.
        public static T SetRelative<T>(this T t) where T : Tween
        {
            if (!t.Locked)
                t.isRelative = true;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (!t.Locked)
            {
                t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
                t.loopType = loopType;
            }
            return t;
        }
    }
}
