// Stand-in for DOTween (DG.Tweening): with no clock, every tween puts its end value in place at once,
// and a shake ends where it started.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear }

    public class Tweener
    {
        public Tweener SetEase(Ease ease) => this;
    }

    public static class DOTween
    {
        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            setter(endValue);
            return new Tweener();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            target.position = new Vector3(endValue, target.position.y, target.position.z);
            return new Tweener();
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            target.position = new Vector3(target.position.x, endValue, target.position.z);
            return new Tweener();
        }

        public static Tweener DOShakePosition(this Transform target, float duration, float strength, int vibrato) => new Tweener();
    }
}
