/*
 * Lets UI raycasts hit an Image only where its sprite is opaque. The screen point is mapped into
 * the rect and scaled into the sprite's texture rectangle, and that pixel's alpha decides the hit.
 */
using UnityEngine;
using UnityEngine.UI;

namespace BrivoTro.Utilities
{
    [RequireComponent(typeof(RectTransform))]
    [RequireComponent(typeof(Image))]
    public class RaycastMask : MonoBehaviour, ICanvasRaycastFilter
    {
        [SerializeField] private Image image;
        
        /// <summary>
        /// Cached once in Start, so a sprite placed on the image later is not the one tested.
        /// </summary>
        private Sprite _sprite;
        
        private void Start()
        {
            _sprite = image.sprite;
        }

        // Check if relative UVs of the sprite will collide with the texture mask
        public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
        {
            var t = (RectTransform) transform;
            RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform) transform, sp, eventCamera, out var localPositionInRectangle);
            // Shifts the pivot-relative local point to a bottom-left origin and divides by the
            // size. With width 200, pivot 0.5 and x -50, this gives (-50 + 100) / 200 = 0.25.
            var relativeUv = new Vector2((localPositionInRectangle.x + t.pivot.x * t.rect.width) / t.rect.width, (localPositionInRectangle.y + t.pivot.y * t.rect.height) / t.rect.height);
            var spriteUvRect = _sprite.textureRect;
            // Maps that fraction to texel coordinates inside the sprite's texture rect. For
            // example, rect x 64, width 128 and 0.25 give 64 + 32 = 96.
            var u = Mathf.FloorToInt(spriteUvRect.x + spriteUvRect.width * relativeUv.x);
            var v = Mathf.FloorToInt(spriteUvRect.y + spriteUvRect.height * relativeUv.y);
            
            try 
            {
                return _sprite.texture.GetPixel(u, v).a > 0f;
            } 
            catch (UnityException) 
            {
                // Reached when GetPixel throws because the texture lacks read access. The
                // component then removes itself, and this query counts as a miss.
                Debug.LogError("Mask texture not readable, set your sprite to Texture Type 'Advanced' and check 'Read/Write Enabled'");
                Destroy(this);
                return false;
            }
        }
    }
}
