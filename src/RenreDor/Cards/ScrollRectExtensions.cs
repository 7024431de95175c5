/*
 * Positions a ScrollRect's content so that a child lines up with the viewport, either at once or
 * over 0.15 seconds of unscaled time. The target keeps the viewport's x and sets y to -(viewport y
 * + child y); with viewport y 0 and child y -300, the content moves to y 300. A static counter
 * lets each new smooth scroll cancel any older one.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Cards {
    public static class ScrollRectExtensions {    
        public static void ScrollTo(this ScrollRect instance, RectTransform child) {
            // Forces layout to update first so the child's localPosition is current.
            Canvas.ForceUpdateCanvases();

            Vector2 viewportLocalPosition = instance.viewport.localPosition;
            Vector2 childLocalPosition = child.localPosition;
            Vector2 result = new Vector2(
                viewportLocalPosition.x,
                0 - (viewportLocalPosition.y + childLocalPosition.y)
            );

            instance.content.localPosition = result;
        }

        private static ulong latestScroll = 0;
        public static void SmoothScrollTo(this ScrollRect instance, RectTransform child) {
            Canvas.ForceUpdateCanvases();

            Vector2 viewportLocalPosition = instance.viewport.localPosition;
            Vector2 childLocalPosition = child.localPosition;
            Vector2 result = new Vector2(
                viewportLocalPosition.x,
                0 - (viewportLocalPosition.y + childLocalPosition.y)
            );

            // Each call takes a new ID; older tasks see a smaller ID than latestScroll and stop.
            latestScroll++;

            SmoothScrollToTask(latestScroll, instance, instance.content.localPosition, result).Forget();
        }

        private static async UniTask SmoothScrollToTask(ulong scrollID, ScrollRect instance, Vector2 initial, Vector2 final, float interval = .15f) {
            float progress = 0;
            while(progress < 1f) {
                await UniTask.NextFrame();

                if(instance == null || instance.content == null || scrollID < latestScroll) {
                    return;
                }

                // Elasticity is turned off while animating; 0.15 seconds at about 60 frames per
                // second takes roughly nine steps.
                instance.movementType = ScrollRect.MovementType.Clamped;

                progress += Time.unscaledDeltaTime / interval;
                if(progress > 1f) {
                    progress = 1f;
                }

                instance.content.localPosition = Vector2.Lerp(initial, final, progress);
            }

            // Elastic movement comes back one second after the scroll ends, unless a newer scroll
            // has started or the ScrollRect is gone.
            await UniTask.WaitForSeconds(1f, ignoreTimeScale: true);

            if(instance == null || instance.content == null || scrollID < latestScroll) {
                return;
            }

            instance.movementType = ScrollRect.MovementType.Elastic;
        }
    }
}
