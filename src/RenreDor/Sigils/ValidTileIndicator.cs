/*
 * Tints the tile sprite 75% opaque black when valid and 60% opaque white when not.
 */
using UnityEngine;

namespace RenreDor.Sigils
{
public class ValidTileIndicator : MonoBehaviour
{
        private bool valid = false;

        [SerializeField] SpriteRenderer sprite;

        public void SetValid(bool valid)
        {
            this.valid = valid;


            if (valid)
            {
                sprite.color = new Color(0, 0, 0, 0.75f);
            }
            else
            {
                sprite.color = new Color(1, 1, 1, 0.6f);
            }
        }
}
}
