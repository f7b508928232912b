// Stands in for DOTween's ShortcutExtensions (DG.Tweening): the Transform shortcuts the game calls.
// Each tween has the transform as its target, so DOTween.Kill(transform) stops it.
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// Unlike DOTween's DOMove and DOLocalMoveX, these take no snapping argument, so a call
        /// that passes one does not build against this stub.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.position, x => target.position = x, endValue, duration), target);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration), target);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.localPosition.x, x =>
            {
                Vector3 position = target.localPosition;
                position.x = x;
                target.localPosition = position;
            }, endValue, duration), target);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Targeted(DOTween.To(() => target.localPosition.y, y =>
            {
                Vector3 position = target.localPosition;
                position.y = y;
                target.localPosition = position;
            }, endValue, duration), target);
        }

        private static Tweener Targeted(Tweener tween, Transform target)
        {
            tween.target = target;
            return tween;
        }
    }
}
