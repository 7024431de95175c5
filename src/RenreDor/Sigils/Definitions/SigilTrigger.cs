/*
 * Describes an event that can set a sigil off: the kind of event, the combat pile that gives it
 * context, and optional extra data. Data subclasses carry details, such as the source and
 * destination piles of a move or an amount of damage.
 */
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Geometry;
using RenreDor.Sigils.Effects;

namespace RenreDor.Sigils.Definitions
{
    public class SigilTrigger
    {
        public enum SigilTriggerType
        {
            OnPlayed,
            OnPileMoved,
            OnAdjacency,
            OnExpire,
            OnShuffle,
            OnEncounterStart,
            OnEncounterEnd,
            OnFirstTurnStart,
            OnTurnStart,
            OnTurnEnd,
            OnEnemyTurnStart,
            OnEnemyTurnEnd,
            OnPlayerTakeDamage,
            OnSpread,
            OnPlayed_OverAsh,
            OnBoardFilled,
            OnFirstBoardFillEncounter,
            OnAfterDrawFirstStartingHand,
            OnCardDiscarded,
            OnAfterDeckLoaded,
            OnSigilTrigger_Base
        }

        public SigilTriggerType type;

        public CombatPileType context;

        public SigilTriggerData data;

        /// <summary>
        /// This base class is abstract and empty, so readers must cast data to a concrete subclass
        /// to get any fields.
        /// </summary>
        public abstract class SigilTriggerData
        {
        }

        public class PileMovedData : SigilTriggerData
        {
            public CombatPileType fromPile;

            public CombatPileType toPile;
        }

        public class DamageDealtData : SigilTriggerData
        {
            public int amount;
        }
    }
}
