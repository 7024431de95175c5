/*
 * Decides whether a sigil may be placed at a pose on the board. The checks run in order, and the
 * first one that fails returns false: cheat bypass, priority-card rule, Everbound stacks,
 * rotation, board bounds, then overlap with other sigils. DefaultPlacementRequirement adds
 * nothing, so it uses these checks unchanged.
 */
using System.Linq;
using RenreDor.Combat;
using RenreDor.Geometry;

namespace RenreDor.Sigils.Definitions
{
    public class DefaultPlacementRequirement : PlacementRequirement
    {
    }
    public abstract class PlacementRequirement
    {
        public virtual bool CanBePlacedAt(ShapeCollection<SigilDefinition> board, Pose location, bool ignoreSelf, SigilDefinition sourceSigil, bool ignorePriorityCard)
        {
            // When cheats are allowed, holding P skips every check below.
            if (CombatManager.allowCheats && UnityEngine.Input.GetKey(UnityEngine.KeyCode.P))
            {
                return true;
            }
            // While a priority card is in hand, only sigils with Hostile or Priority may be
            // placed, unless ignorePriorityCard is set; the rule is skipped when there is no
            // CombatManager.
            if (!ignorePriorityCard && CombatManager.Instance != null && CombatManager.Instance.PriorityCardIsInHand() && !sourceSigil.HasAttribute(SpecialAttribute.attributeType.Hostile, SpecialAttributeFilter.All) && !sourceSigil.HasAttribute(SpecialAttribute.attributeType.Priority, SpecialAttributeFilter.All))
            {
                return false;
            }
            if (sourceSigil.HasAttribute(SpecialAttribute.attributeType.Everbound, SpecialAttributeFilter.All))
            {
                // An Everbound sigil with zero stacks cannot be placed; SpecialAttribute allows
                // Everbound alone to sit at zero.
                int attributeStacks = sourceSigil.GetAttributeStacks(SpecialAttribute.attributeType.Everbound, true);
                if (attributeStacks == 0)
                {
                    return false;
                }
            }
            // Any rotation other than Twelve needs a sigil that can be rotated.
            if (location.Rotation != Rotation.Twelve && !sourceSigil.CanBeRotated())
            {
                return false;
            }
            // Collision is tested with the sigil's default shape, not its currentShape.
            CollisionResult<SigilDefinition> collisionResult = board.CheckCollision(sourceSigil._defaultShape.shape, location, true);
            if (collisionResult == null)
            {
                return false;
            }
            if (!collisionResult.WithinContainerBounds)
            {
                return false;
            }
            // Sigils that allow this one on top of them stop counting as blockers. With
            // ignoreSelf, the source sigil's own tiles are dropped as well.
            collisionResult.FilterBy((SigilDefinition sigil) => !sigil.AllowsPlacingOver(sourceSigil));
            if (ignoreSelf)
            {
                collisionResult.FilterBy((SigilDefinition sigil) => sigil != sourceSigil);
            }
            return collisionResult.CollidingObjects.Count == 0;
        }
        
        /// <summary>
        /// Overload that counts the source sigil's own tiles as blockers.
        /// </summary>
        public virtual bool CanBePlacedAt(ShapeCollection<SigilDefinition> board, Pose location, SigilDefinition sourceSigil, bool ignorePriorityCard)
        {
            return CanBePlacedAt(board, location, ignoreSelf: false, sourceSigil, ignorePriorityCard);
        }
    }
}
