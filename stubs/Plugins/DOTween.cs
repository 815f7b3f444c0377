// Stand-in for the DOTween tween library (not the library itself): the tweens, sequences and Transform
// shortcuts the game's scripts call, advanced by the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo }

    public enum LogBehaviour { Default, Verbose, ErrorsOnly }

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal int loops = 1;
        internal LoopType loopType;
        internal bool relative, begun;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        internal abstract void Begin();
        internal abstract void Apply(float t);

        /// <summary>Sets the tween to its local time; true once it is complete.</summary>
        internal bool Goto(float time)
        {
            if (!begun) { begun = true; Begin(); }
            bool done = time >= FullDuration;
            if (done) { time = FullDuration; }
            if (duration <= 0) { Apply(1); return true; }
            int loop = (int)(time / duration);
            float t = time / duration - loop;
            if (done && t == 0 && loop > 0) { loop--; t = 1; }
            Apply(loopType == LoopType.Yoyo && loop % 2 == 1 ? 1 - t : t);
            return done;
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Vector3> getter;
        readonly Action<Vector3> setter;
        readonly Vector3 end, mask;
        Vector3 from, to;

        internal Tweener(Func<Vector3> getter, Action<Vector3> setter, Vector3 end, Vector3 mask, float duration)
        {
            this.getter = getter;
            this.setter = setter;
            this.end = end;
            this.mask = mask;
            this.duration = duration;
            DOTween.Add(this);
        }

        internal override void Begin()
        {
            from = getter();
            to = relative ? from + end : new Vector3(Pick(from.x, end.x, mask.x), Pick(from.y, end.y, mask.y), Pick(from.z, end.z, mask.z));
        }

        static float Pick(float a, float b, float use) { return use == 0 ? a : b; }

        /// <summary>Sets only the axes this tween drives (DOMoveX leaves y and z to other tweens).</summary>
        internal override void Apply(float t)
        {
            Vector3 v = from + (to - from) * t, cur = getter();
            setter(new Vector3(Pick(cur.x, v.x, mask.x), Pick(cur.y, v.y, mask.y), Pick(cur.z, v.z, mask.z)));
        }
    }

    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();
        float lastStart;

        internal Sequence() { DOTween.Add(this); }

        public Sequence Append(Tween t) { lastStart = Duration(); return Insert(lastStart, t); }
        public Sequence Join(Tween t) { return Insert(lastStart, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            duration = Math.Max(duration, atPosition + t.FullDuration);
            return this;
        }

        public float Duration() { return duration; }

        internal override void Begin() { }

        internal override void Apply(float t)
        {
            foreach (var item in items) {
                if (t * duration >= item.Key) { item.Value.Goto(t * duration - item.Key); }
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> active = new List<Tween>();
        static bool hooked;

        internal static void Add(Tween t)
        {
            if (!hooked) { hooked = true; Player.OnFrame += Update; }
            active.Add(t);
        }

        internal static void Remove(Tween t) { active.Remove(t); }

        static void Update()
        {
            foreach (var t in active.ToArray()) {
                t.elapsed += Time.deltaTime;
                if (t.Goto(t.elapsed)) { active.Remove(t); }
            }
        }

        public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour) { }

        public static Sequence Sequence() { return new Sequence(); }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return new Tweener(getter, setter, endValue, new Vector3(1, 1, 1), duration);
        }

        /// <summary>Tweens a colour's alpha; a duration of 0 sets it at once.</summary>
        public static Tweener ToAlpha(Func<Color> getter, Action<Color> setter, float endValue, float duration)
        {
            var t = new Tweener(() => new Vector3(getter().a, 0), v => { var c = getter(); c.a = v.x; setter(c); },
                new Vector3(endValue, 0), new Vector3(1, 0, 0), duration);
            if (duration <= 0) { t.Goto(0); Remove(t); }
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetRelative<T>(this T t) where T : Tween { t.relative = true; return t; }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }
    }

    public static class ShortcutExtensions
    {
        static Tweener Move(Transform tr, Vector3 end, Vector3 mask, float duration)
        {
            return new Tweener(() => tr.position, v => tr.position = v, end, mask, duration);
        }

        public static Tweener DOMove(this Transform tr, Vector3 endValue, float duration) { return Move(tr, endValue, new Vector3(1, 1, 1), duration); }
        public static Tweener DOMoveX(this Transform tr, float endValue, float duration) { return Move(tr, new Vector3(endValue, 0), new Vector3(1, 0, 0), duration); }
        public static Tweener DOMoveY(this Transform tr, float endValue, float duration) { return Move(tr, new Vector3(0, endValue), new Vector3(0, 1, 0), duration); }

        public static Tweener DORotate(this Transform tr, Vector3 endValue, float duration)
        {
            return new Tweener(() => tr.eulerAngles, v => tr.eulerAngles = v, endValue, new Vector3(1, 1, 1), duration);
        }

        public static Tweener DOScaleY(this Transform tr, float endValue, float duration)
        {
            return new Tweener(() => tr.localScale, v => tr.localScale = v, new Vector3(0, endValue), new Vector3(0, 1, 0), duration);
        }
    }
}
