/*
 * Base class for sigil effects. It stores the owning sigil, an activation mask and a pose, and
 * supplies default answers that subclasses override. These cover selection, description, combat
 * parameters, defined terms and ordering. Setting Sigil calls SourceSigilUpdated, which gives
 * subclasses a hook for a new owner. By default an effect is reversible, needs no selection, adds
 * no terms or parameters, has an empty description and sorts in BaseGroup.
 */
using System;
using RenreDor.Interface;
using RenreDor.Combat;
using RenreDor.Geometry;
using RenreDor.GameState;
using UnityEngine;
using Sirenix.Serialization;
using System.Collections.Generic;
using RenreDor.Combat.Parameters;
using RenreDor.Sigils.Definitions;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Shared.RichText;
using RenreDor.Sigils.ActivationMasks;
using I2.Loc;

namespace RenreDor.Sigils.Effects
{
    public abstract class SigilEffect
    {
        /// <summary>
        /// Static list of concrete effect types. ExtendAdjacentEffect derives from SigilEffect but
        /// is not among them, so deriving from this class alone does not put a type on this list.
        /// </summary>
        public static readonly IEnumerable<Type> AuthorableTypes = new List<Type>(){
            typeof(AttackEffect),
            typeof(DamageFromShieldEffect),
            typeof(InstantKillEffect),
            typeof(TileTypeAdjacentEffect),
            typeof(BuffDamageWhileOnBoardEffect),
            typeof(ReduceShieldWhileOnBoardEffect),
            typeof(ChangeTargetedCardPropertiesEffect),
            typeof(RemoveSigilsWithinRangeEffect),
            typeof(GrowSigilShapeSpiralEffect),
            typeof(ChangeCardGroupPropertiesEffect),
            typeof(ChangeTargetedCardShapeEffect),
            typeof(ChangeThisCardPropertiesEffect),
            typeof(ConvertAttributesOnBoardEffect),
            typeof(CreateCardEffect),
            typeof(CreateRandomSigilEffect),
            typeof(SigilExhaustEffect),
            typeof(TransformEffect),
            typeof(DealPlayerDamageEffect),
            typeof(DealPlayerDamageIfSigilEffect),
            typeof(DiscardTargetedCardEffect),
            typeof(DrawCardEffect),
            typeof(DrawCardUntilThresholdEffect),
            typeof(ForceSigilExpireEffect),
            typeof(SigilChipEffect),
            typeof(SelfCardCloneEffect),
            typeof(ShufflePileEffect),
            typeof(SigilClearAdjacentEffect),
            typeof(SigilTargetedBurnEffect),
            typeof(SigilSpreadEffect),
            typeof(SigilMostRecentRemoveEffect),
            typeof(SigilTargetedRemoveEffect),
            typeof(SigilUniversalRemoveEffect),
            typeof(RemoveAllSigilsWithKeywordEffect),
            typeof(RemoveAllSigilsWithRuneEffect),
            typeof(RemoveSigilSpiralEffect),
            typeof(TutorEffect),
            typeof(TopOfDrawPileEffect),
            typeof(AddAttributesOnBoardEffect),
            typeof(AddTargetedAttributeOnBoardEffect),
            typeof(ChangeSigilOnBoardPropertiesEffect),
            typeof(TargetedCardSwapShapeEffect),
            typeof(TargetedCardSwapRunesEffect),
            typeof(TargetedCardAddRunesEffect),
            typeof(SelfCardAddRunesEffect),
            typeof(CardPileAddRunesEffect),
            typeof(RepeatEffectsAdjacentEffect),
            typeof(OnBoardTriggerEffect),
            typeof(BuffStatusWhileOnBoardEffect),
            typeof(ConvertStatusWhileOnBoardEffect),
            typeof(ActivateOnBoardTriggersEffect),
            typeof(ActivateInPileTriggerEffect),
            typeof(ActivateFromSetTriggerEffect),
            typeof(ApplyRunesEffect),
            typeof(SpawnSigilSpiralEffect),
            typeof(DiscardAllCardsThenDrawEffect),
            typeof(InfuseAllCardsWithNameEffect),
            typeof(InfuseAllCardsWithShapeEffect),
            typeof(InfuseAllCardsWithRuneEffect),
            typeof(TutorThisCardOnEventEffect),
            typeof(TurnEndInHandTriggerEffect),
            typeof(DuplicateTriggersWhileOnBoardEffect),
            typeof(OnBoardReinfuseRunesEffect),
            typeof(ExhaustCardAndSplitEffect),
            typeof(BuffBossDefenseWhileOnBoardEffect),
            typeof(RotateBoardEffect),
            typeof(SigilObliterateEffect),
            typeof(GainDustEffect)
        };

        /// <summary>
        /// Holds the ordering values that GetPriorityOrder returns. Neighbouring groups differ by
        /// at least 1000, so small offsets stay inside their group. Examples are the 0 to 2 added
        /// by TileTypeAdjacentEffect and the 1 added by AddTargetedAttributeOnBoardEffect. Urgent
        /// is the only negative value, and BoardRotation is far above all the others.
        /// </summary>
        public static class PriorityGroups
        {
            public static int Urgent = -10000;
            public static int Setup_Transforming = 1000;
            public static int Setup_DiscardAllThenDraw = 2000;
            public static int Setup_DrawUntil = 3000;
            public static int Setup_SelfTutoring = 4000;
            public static int Setup_CardGain = 5000;
            public static int Setup_StandardCardDraw = 6000;
            public static int Setup_TutoringNotHand = 7000;
            public static int Setup_TutoringToHand = 8000;
            public static int Setup_TopOfPile = 9000;
            public static int Setup_DrawWithTopCardRelevance = 10000;
            public static int Setup_DrawWithDiscard = 11000;

            public static int Buffing_InfusingShape = 51000;
            public static int Buffing_InfusingRune = 52000;
            public static int Buffing_InfusingAttribute = 53000;
            public static int Buffing_InfusingBoard = 54000;

            public static int Main_StatusesPure = 101000;
            public static int Main_StatusesAttacking = 102000;
            public static int Main_Attacking = 103000;
            public static int Main_RepeatRunes = 104000;

            /// <summary>
            /// Default value for any effect that does not override GetPriorityOrder. It sits
            /// between the Main groups and the SigilUpdates groups.
            /// </summary>
            public static int BaseGroup = 150000;

            public static int SigilUpdates_Spreading = 201000;
            public static int SigilUpdates_Removal = 202000;
            public static int SigilUpdates_Burning = 203000;

            public static int BadEffects_TutoringOutOfHand = 301000;
            public static int BadEffects_Discarding = 302000;
            public static int BadEffects_DealPlayerDamage = 303000;

            public static int BoardRotation = 1100000;
        }

        /// <summary>
        /// Assigning through this property stores the value and then calls SourceSigilUpdated.
        /// Writing _sigil directly, as ApplyRunesEffect reads it, skips that hook.
        /// </summary>
        public SigilDefinition Sigil
        {
            get
            {
                return _sigil;
            }
            set
            {
                _sigil = value;
                SourceSigilUpdated();
            }
        }
        /// <summary>
        /// ES3NonSerializable keeps the owning sigil out of ES3 saves.
        /// </summary>
        [ES3NonSerializable]protected SigilDefinition _sigil;
        /// <summary>
        /// Excluded from both .NET and ES3 serialization, so it is not persisted and keeps its
        /// default of false.
        /// </summary>
        [NonSerialized,ES3NonSerializable]public bool fromItem = false;
        /// <summary>
        /// HideInInspector only hides the mask in the Unity inspector and does not stop it from
        /// being serialized.
        /// </summary>
        [HideInInspector]public EffectActivationMask activationMask;

        public Pose sigilPose;

        /// <summary>
        /// Runs after every assignment through the Sigil setter, including an assignment of null.
        /// The base version does nothing.
        /// </summary>
        public virtual void SourceSigilUpdated(){}

        public virtual bool GetReversibility() => true;

        public virtual bool GetCanOccurBeforeTargetEffect() => false;

        /// <summary>
        /// The base version returns a new empty list on each call. selfSigil defaults to null and
        /// is not used here.
        /// </summary>
        public virtual List<CombatParameter> GetCombatParameters(SigilDefinition selfSigil = null) => new List<CombatParameter>();

        public virtual List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) => new List<DefinedTerm>();

        /// <summary>
        /// Null means no selection is needed. ActivateOnBoardTriggersEffect and ApplyRunesEffect
        /// also return null in some cases.
        /// </summary>
        public virtual SelectionTarget GetSelectionRequirement() => null;

        public virtual string GetLocalizedDescription(SigilStats appliedStats) => "";

        /// <summary>
        /// Effects that keep this default sort at 150000.
        /// </summary>
        public virtual int GetPriorityOrder() => PriorityGroups.BaseGroup;
    }
}
