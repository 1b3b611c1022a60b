// Stand-in for DOTween (DG.Tweening), which cannot be had here: DOAnchorPos moves anchoredPosition
// evenly to its target over the duration, a step each frame, on a host object of its own.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        class TweenHost : MonoBehaviour { }

        static TweenHost host;

        public static void DOAnchorPos(this RectTransform target, Vector2 endValue, float duration)
        {
            if (!host)
                host = new GameObject("DOTween").AddComponent<TweenHost>();
            host.StartCoroutine(Move(target, endValue, duration));
        }

        static IEnumerator Move(RectTransform target, Vector2 endValue, float duration)
        {
            var start = target.anchoredPosition;
            for (float time = 0; time < duration;)
            {
                yield return null;
                time += Time.deltaTime;
                target.anchoredPosition = time < duration ? Vector2.Lerp(start, endValue, time / duration) : endValue;
            }
        }
    }
}
