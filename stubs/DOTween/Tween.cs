// Stand-in for DOTween's tween classes (Tween, Tweener, Sequence): a small working replacement
// written from its callers in src/. Linear easing; loops Restart or Yoyo; -1 loops = forever.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool isRelative;
        internal Sequence sequenceParent;
        internal float sequencePosition;
        internal bool started;
        float position;

        internal bool Locked { get { return started || sequenceParent != null; } }

        int LoopCount { get { return loops < 0 ? int.MaxValue : loops; } }

        // Length of one loop, or of all loops (infinity when looping forever).
        public float Duration(bool includeLoops = true)
        {
            if (!includeLoops) return duration;
            return loops < 0 ? float.PositiveInfinity : duration * loops;
        }

        // Moves a running tween on by deltaTime; true once it has completed.
        internal bool Advance(float deltaTime)
        {
            float full = Duration();
            GoTo(Math.Min(position + deltaTime, full));
            if (loops < 0 && duration > 0 && position >= 2 * duration)
                position %= 2 * duration;
            return position >= full;
        }

        // Goes to a time within all loops, passing every loop boundary on the way.
        internal void GoTo(float to)
        {
            if (!started)
            {
                started = true;
                Startup();
            }
            float from = position;
            position = to;
            int first = LoopIndex(from), last = LoopIndex(to);
            int dir = last >= first ? 1 : -1;
            for (int loop = first; ; loop += dir)
            {
                if (loop != first)
                    Render(LocalTime(loop, dir > 0 ? 0 : duration));
                Render(LocalTime(loop, loop == last ? to - loop * duration : dir > 0 ? duration : 0));
                if (loop == last) break;
            }
        }

        int LoopIndex(float time)
        {
            return duration <= 0 ? 0 : (int)Math.Min(time / duration, LoopCount - 1);
        }

        float LocalTime(int loop, float time)
        {
            return loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - time : time;
        }

        internal abstract void Startup();

        // Shows the state at a time within one loop.
        internal abstract void Render(float time);
    }

    public class Tweener : Tween
    {
        readonly DOGetter<Vector3> getter;
        readonly DOSetter<Vector3> setter;
        readonly Vector3 endValue;
        internal int axis = -1;
        internal bool shortestAngles;
        Vector3 from, to;

        internal Tweener(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration;
        }

        internal Tweener OnAxis(int axis)
        {
            this.axis = axis;
            return this;
        }

        internal override void Startup()
        {
            from = getter();
            to = isRelative ? from + endValue : endValue;
            if (shortestAngles && !isRelative)
                to = new Vector3(from.x + ShortTurn(to.x - from.x), from.y + ShortTurn(to.y - from.y), from.z + ShortTurn(to.z - from.z));
        }

        static float ShortTurn(float degrees)
        {
            degrees %= 360;
            return degrees > 180 ? degrees - 360 : degrees < -180 ? degrees + 360 : degrees;
        }

        internal override void Render(float time)
        {
            // Progress is linear in time here, whereas DOTween tweens use the OutQuad ease by
            // default unless SetEase or the global default ease changes it, so values partway
            // through a tween differ from the library's.
            float ratio = duration > 0 ? time / duration : 1;
            Vector3 v = from + (to - from) * ratio;
            if (axis >= 0)
            {
                Vector3 current = getter();
                if (axis == 0) current.x = v.x;
                else if (axis == 1) current.y = v.y;
                else current.z = v.z;
                v = current;
            }
            setter(v);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<Tween> children = new List<Tween>();
        float lastInsertPosition;
        float cursor;

        internal Sequence() { }

        public Sequence Append(Tween t) { return Insert(duration, t); }

        public Sequence Join(Tween t) { return Insert(lastInsertPosition, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            if (Locked || t.Locked || t == this) return this;
            DOTween.Unplay(t);
            t.sequenceParent = this;
            t.sequencePosition = atPosition;
            if (t.loops < 0) t.loops = 1;
            int i = children.FindLastIndex(c => c.sequencePosition <= atPosition) + 1;
            children.Insert(i, t);
            lastInsertPosition = atPosition;
            duration = Math.Max(duration, atPosition + t.Duration());
            return this;
        }

        internal override void Startup() { }

        // Children the move from the last time to this one passes through are brought to it,
        // in playing order; a child starts (takes its start value) when first reached.
        internal override void Render(float time)
        {
            float from = cursor;
            cursor = time;
            float lo = Math.Min(from, time), hi = Math.Max(from, time);
            for (int k = 0; k < children.Count; k++)
            {
                Tween c = children[time >= from ? k : children.Count - 1 - k];
                float length = c.Duration();
                if (hi < c.sequencePosition || lo > c.sequencePosition + length) continue;
                c.GoTo(Math.Clamp(time - c.sequencePosition, 0, length));
            }
        }
    }
}
