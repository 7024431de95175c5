/*
 * Places a tile icon at a board position, scaled by Sigil.SCALE and rotated by whether the
 * position is a point-down coordinate, and drives its Animator between active and inactive states.
 * alreadyActivated records which of those states was last requested.
 */
using RenreDor.Geometry;
using UnityEngine;

namespace RenreDor.Sigils
{
    public class TileIcon : MonoBehaviour
    {
        public Tile.TileTypes type;
        public Position position;
        public bool alreadyActivated;

        [SerializeField] private Animator animator;

        public void Initialize(Position position, Tile.TileTypes type = Tile.TileTypes.Default, bool alreadyActivated = false)
        {
            this.type = type;

            // Point-down coordinates use Rotation.Six and all others use Rotation.Twelve.
            if (position.IsPointDownCoordinate())
            {
                gameObject.transform.localRotation = RenreDor.Geometry.Rotation.Six.ToQuaternion();
            }
            else
            {
                gameObject.transform.localRotation = RenreDor.Geometry.Rotation.Twelve.ToQuaternion();
            }


            var mathPos = position.ToXY();
            // Position and scale are both multiplied by Sigil.SCALE, the same factor sigil
            // outlines use.
            gameObject.transform.localPosition = new Vector2(mathPos.x, mathPos.y) * Sigil.SCALE;
            gameObject.transform.localScale = new Vector2(Sigil.SCALE, Sigil.SCALE);

            this.position = position;
            this.alreadyActivated = alreadyActivated;

            // Icons that were already activated open in the inactive animation state.
            if (alreadyActivated)
                StartInactive();
        }

        /// <summary>
        /// Animate into active state
        /// </summary>
        public void OnActivate()
        {
            if (animator != null)
            {
                // The animator calls are skipped when no Animator is assigned, but
                // alreadyActivated is still set to true.
                animator.SetTrigger("Activate");
                animator.SetBool("ForceActive", false);
            }
            alreadyActivated = true;
        }

        /// <summary>
        /// Animate into inactive state
        /// </summary>
        public void StartInactive()
        {
            if (animator != null)
            {
                animator.SetBool("StartInactive", true);
                animator.SetBool("ForceActive", false);

            }
        }

        public void ForceActive()
        {
            if (animator != null)
            {
                animator.SetBool("StartInactive", false);
                animator.SetBool("ForceActive", true);
            }
            // This leaves alreadyActivated false, the same value Initialize gives by default.
            alreadyActivated = false;
        }

        public void FlashInactiveRunes()
        {
            // Fires the Flash trigger. Unlike the other methods, this one has no check for a
            // missing Animator.
            animator.SetTrigger("Flash");
        }
    }
}
