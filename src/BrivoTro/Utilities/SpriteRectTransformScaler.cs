/*
 * Keeps a SpriteRenderer's size equal to a target RectTransform's rect size, at Start and whenever
 * Unity reports a rect dimension change on this object, in edit mode too.
 */
using UnityEngine;

namespace BrivoTro.Utilities
{
    [RequireComponent(typeof(SpriteRenderer))]
    [ExecuteInEditMode]
    public class SpriteRectTransformScaler : MonoBehaviour
    {
        public RectTransform goalRectTransform;
        [SerializeField] private SpriteRenderer spriteRenderer;

        public void Start()
        {
            UpdateSprite();
        }

        public void UpdateSprite()
        {
            // SpriteRenderer.size only changes what is drawn in the Sliced or Tiled draw modes.
            spriteRenderer.size = goalRectTransform.rect.size;
        }

        private void OnRectTransformDimensionsChange()
        {
            UpdateSprite();
        }
    }
    
}
