/*
 * Holds the keys of localization terms as string constants, grouped into static classes nested in
 * ScriptTerms, so callers can write ScriptTerms.Settings_Option.MasterVolume instead of typing the
 * path by hand. Each key is a slash-separated path. The nested class name is that path minus its
 * last segment, with slashes turned into underscores, and the constant's name is the last segment:
 * Segments_GainAttribute_Self.IfSmall holds "Segments/GainAttribute/Self/IfSmall". There is no
 * state and no call order; every member is a const field that C# copies into each place that uses
 * it when that code is compiled.
 */
using I2.Loc;
namespace I2.Loc
{
	public static partial class ScriptTerms
	{
		/// <summary>
		/// ScriptTerms is partial, so other parts may add classes to it. No nested class name may
		/// repeat across the parts, because two non-partial nested types with the same name in one
		/// class will not compile.
		/// </summary>
		public static class Segments_DrawCard_AndCreateCopy
		{
			/// <summary>
			/// A const value is baked into each caller at compile time. If this string is edited,
			/// only code rebuilt against the new value reads the new key.
			/// </summary>
			public const string Single = "Segments/DrawCard/AndCreateCopy/Single";
		}
		public static class Segments_DrawCard_SmartNumber
		{
			public const string SelfRunes = "Segments/DrawCard/SmartNumber/SelfRunes";
		}
		/// <summary>
		/// Segments_DrawCards and Segments_DrawCard are separate prefixes that differ by one
		/// letter, so "Segments/DrawCards/..." and "Segments/DrawCard/..." name unrelated terms. A
		/// caller that picks the wrong class still compiles but gets a different key.
		/// </summary>
		public static class Segments_DrawCards
		{
			public const string EachTileInExhausted = "Segments/DrawCards/EachTileInExhausted";
		}
		public static class Segments_ExileCard
		{
			/// <summary>
			/// Many and Single are two distinct keys. Nothing here chooses between them, so the
			/// caller must take the one that matches its count, for example Single for one card and
			/// Many for three.
			/// </summary>
			public const string Many = "Segments/ExileCard/Many";
			public const string Single = "Segments/ExileCard/Single";
		}
		/// <summary>
		/// This class sits beside Segments_ExileCard rather than inside it.
		/// "Segments/ExileCard/Single" is a full key there and also the prefix of this longer key.
		/// C# will not allow a nested class named Single beside a constant named Single, so the
		/// prefix is flattened into an underscore-joined sibling class.
		/// </summary>
		public static class Segments_ExileCard_Single
		{
			public const string MakeSplitCopies = "Segments/ExileCard/Single/MakeSplitCopies";
		}
		/// <summary>
		/// Hand, Self and SelfInfuse are each both a key here and the prefix of longer keys held in
		/// Segments_GainAttribute_Hand, _Self and _SelfInfuse. AllWithRune, AllWithSize and
		/// AllWithoutKeyword never appear here as keys, only as prefixes in their own classes.
		/// </summary>
		public static class Segments_GainAttribute
		{
			public const string AllCards = "Segments/GainAttribute/AllCards";
			public const string AllCardsInHand = "Segments/GainAttribute/AllCardsInHand";
			public const string AllCardsInPile = "Segments/GainAttribute/AllCardsInPile";
			public const string AllCopiesOfCard = "Segments/GainAttribute/AllCopiesOfCard";
			/// <summary>
			/// AllWithThisSize is a key in this class, while AllWithSize is a different segment
			/// used only as a prefix in Segments_GainAttribute_AllWithSize. The two are not
			/// interchangeable.
			/// </summary>
			public const string AllWithThisSize = "Segments/GainAttribute/AllWithThisSize";
			public const string Hand = "Segments/GainAttribute/Hand";
			public const string Pile = "Segments/GainAttribute/Pile";
			public const string Self = "Segments/GainAttribute/Self";
			public const string SelfInfuse = "Segments/GainAttribute/SelfInfuse";
			public const string SelfMultiline = "Segments/GainAttribute/SelfMultiline";
			public const string TargetedSingle = "Segments/GainAttribute/TargetedSingle";
		}
		/// <summary>
		/// GainAttribute2 is its own path root under Segments. Its Hand key,
		/// "Segments/GainAttribute2/Hand", differs from Segments_GainAttribute.Hand even though the
		/// constants share a name.
		/// </summary>
		public static class Segments_GainAttribute2
		{
			public const string Hand = "Segments/GainAttribute2/Hand";
		}
		public static class Segments_GainAttribute2_Hand
		{
			/// <summary>
			/// ThenDiscard exists under both GainAttribute2/Hand and GainAttribute/Hand. The two
			/// constants have the same name but different values, so the enclosing class decides
			/// which term is read.
			/// </summary>
			public const string ThenDiscard = "Segments/GainAttribute2/Hand/ThenDiscard";
		}
		/// <summary>
		/// The rune kind is picked by the member (Attack or Shield), not by a parameter. A caller
		/// switching on rune type maps each case to one of these two keys.
		/// </summary>
		public static class Segments_GainAttribute_AllWithRune
		{
			public const string Attack = "Segments/GainAttribute/AllWithRune/Attack";
			public const string Shield = "Segments/GainAttribute/AllWithRune/Shield";
		}
		public static class Segments_GainAttribute_AllWithSize
		{
			public const string Single = "Segments/GainAttribute/AllWithSize/Single";
		}
		public static class Segments_GainAttribute_AllWithoutKeyword
		{
			public const string Two = "Segments/GainAttribute/AllWithoutKeyword/Two";
		}
		public static class Segments_GainAttribute_Hand
		{
			public const string AllOnThisCard = "Segments/GainAttribute/Hand/AllOnThisCard";
			public const string ThenDiscard = "Segments/GainAttribute/Hand/ThenDiscard";
		}
		public static class Segments_GainAttribute_Self
		{
			public const string IfSmall = "Segments/GainAttribute/Self/IfSmall";
		}
		/// <summary>
		/// PerRemovedStack, Two and WithReminder are three separate keys under one prefix.
		/// Segments_GainAttribute.SelfInfuse holds the shorter key that ends at SelfInfuse.
		/// </summary>
		public static class Segments_GainAttribute_SelfInfuse
		{
			public const string PerRemovedStack = "Segments/GainAttribute/SelfInfuse/PerRemovedStack";
			public const string Two = "Segments/GainAttribute/SelfInfuse/Two";
			public const string WithReminder = "Segments/GainAttribute/SelfInfuse/WithReminder";
		}
		public static class Segments_GeneratedEffect
		{
			/// <summary>
			/// The name Empty is only the last path segment. The key is the full path, like every
			/// other constant in this file.
			/// </summary>
			public const string Empty = "Segments/GeneratedEffect/Empty";
			public const string Exhaust = "Segments/GeneratedEffect/Exhaust";
		}
		public static class Segments_Heal
		{
			public const string Player = "Segments/Heal/Player";
		}
		public static class Segments_InfuseCardInHandWithRune_Attack
		{
			public const string Multiple = "Segments/InfuseCardInHandWithRune/Attack/Multiple";
			public const string Single = "Segments/InfuseCardInHandWithRune/Attack/Single";
		}
		public static class Segments_InfuseCardInHandWithRune_Shield
		{
			public const string Multiple = "Segments/InfuseCardInHandWithRune/Shield/Multiple";
			public const string Single = "Segments/InfuseCardInHandWithRune/Shield/Single";
		}
		public static class Segments_InfuseThisCardWithRune_Attack
		{
			public const string Single = "Segments/InfuseThisCardWithRune/Attack/Single";
		}
		public static class Segments_InstantKill
		{
			public const string NonBoss = "Segments/InstantKill/NonBoss";
		}
		/// <summary>
		/// MoveAllCardsToHand, MoveCardToHand and MoveCardToHandMany are three separate roots. Each
		/// takes its own set of suffixes, and a suffix present in one is not guaranteed in another.
		/// </summary>
		public static class Segments_MoveAllCardsToHand
		{
			public const string AttributeFilter = "Segments/MoveAllCardsToHand/AttributeFilter";
			public const string NoFilter = "Segments/MoveAllCardsToHand/NoFilter";
		}
		public static class Segments_MoveAllCardsToPile
		{
			public const string NoFilter = "Segments/MoveAllCardsToPile/NoFilter";
		}
		public static class Segments_MoveCardToHand
		{
			public const string AttributeFilter = "Segments/MoveCardToHand/AttributeFilter";
			/// <summary>
			/// Each Rand suffix is a distinct key next to its plain form, so NoFilter and
			/// NoFilterRand lead to different terms.
			/// </summary>
			public const string AttributeFilterRand = "Segments/MoveCardToHand/AttributeFilterRand";
			public const string NoFilter = "Segments/MoveCardToHand/NoFilter";
			/// <summary>
			/// NoFilterAndInfuseWithShape exists only for the single-card form.
			/// Segments_MoveCardToHandMany has no constant with that name.
			/// </summary>
			public const string NoFilterAndInfuseWithShape = "Segments/MoveCardToHand/NoFilterAndInfuseWithShape";
			public const string NoFilterRand = "Segments/MoveCardToHand/NoFilterRand";
		}
		public static class Segments_MoveCardToHandMany
		{
			public const string AttributeFilter = "Segments/MoveCardToHandMany/AttributeFilter";
			public const string AttributeFilterRand = "Segments/MoveCardToHandMany/AttributeFilterRand";
			public const string NoFilter = "Segments/MoveCardToHandMany/NoFilter";
			public const string NoFilterRand = "Segments/MoveCardToHandMany/NoFilterRand";
		}
		/// <summary>
		/// AttributeFilterRand is both a key in Segments_MoveCardToHand and the prefix of these two
		/// keys. SingleDraw gives "Segments/MoveCardToHand/AttributeFilterRand/SingleDraw".
		/// </summary>
		public static class Segments_MoveCardToHand_AttributeFilterRand
		{
			public const string MultiDraw = "Segments/MoveCardToHand/AttributeFilterRand/MultiDraw";
			public const string SingleDraw = "Segments/MoveCardToHand/AttributeFilterRand/SingleDraw";
		}
		public static class Segments_MoveCardToHand_NoFilter
		{
			public const string AndInfuseWithKeyword = "Segments/MoveCardToHand/NoFilter/AndInfuseWithKeyword";
		}
		/// <summary>
		/// This class has five keys, while Segments_MoveCardToPileMany has four. NoFilterTop has no
		/// Many counterpart, so code that swaps between the single and many classes cannot assume
		/// the same members exist.
		/// </summary>
		public static class Segments_MoveCardToPile
		{
			public const string AttributeFilter = "Segments/MoveCardToPile/AttributeFilter";
			public const string AttributeFilterRand = "Segments/MoveCardToPile/AttributeFilterRand";
			public const string NoFilter = "Segments/MoveCardToPile/NoFilter";
			public const string NoFilterRand = "Segments/MoveCardToPile/NoFilterRand";
			public const string NoFilterTop = "Segments/MoveCardToPile/NoFilterTop";
		}
		public static class Segments_MoveCardToPileMany
		{
			public const string AttributeFilter = "Segments/MoveCardToPileMany/AttributeFilter";
			public const string AttributeFilterRand = "Segments/MoveCardToPileMany/AttributeFilterRand";
			public const string NoFilter = "Segments/MoveCardToPileMany/NoFilter";
			public const string NoFilterRand = "Segments/MoveCardToPileMany/NoFilterRand";
		}
		/// <summary>
		/// AndInfuseWithKeyword extends the NoFilter key of Segments_MoveCardToPile, mirroring
		/// Segments_MoveCardToHand_NoFilter, but the two values differ in their Pile and Hand
		/// segments.
		/// </summary>
		public static class Segments_MoveCardToPile_NoFilter
		{
			public const string AndInfuseWithKeyword = "Segments/MoveCardToPile/NoFilter/AndInfuseWithKeyword";
		}
		public static class Segments_Obliterate
		{
			public const string ThisCard = "Segments/Obliterate/ThisCard";
		}
		public static class Segments_OnBoardDuplicate
		{
			public const string Single = "Segments/OnBoardDuplicate/Single";
		}
		public static class Segments_OnBoardTrigger
		{
			public const string ReinfuseExhaustedRunes = "Segments/OnBoardTrigger/ReinfuseExhaustedRunes";
		}
		/// <summary>
		/// OnBoardTrigger keys nest up to five segments. This class's Universal is
		/// "Segments/OnBoardTrigger/AttackEffect/AdditionalCardDrawn/Universal", and each level
		/// before the last becomes part of the class name.
		/// </summary>
		public static class Segments_OnBoardTrigger_AttackEffect_AdditionalCardDrawn
		{
			public const string Universal = "Segments/OnBoardTrigger/AttackEffect/AdditionalCardDrawn/Universal";
		}
		/// <summary>
		/// LowHealth and Universal are the two keys under CardDrawn.
		/// Segments_OnBoardTrigger_AttackEffect_SmallSigilPlayed offers only LowHealth, so not
		/// every trigger has both.
		/// </summary>
		public static class Segments_OnBoardTrigger_AttackEffect_CardDrawn
		{
			public const string LowHealth = "Segments/OnBoardTrigger/AttackEffect/CardDrawn/LowHealth";
			public const string Universal = "Segments/OnBoardTrigger/AttackEffect/CardDrawn/Universal";
		}
		public static class Segments_OnBoardTrigger_AttackEffect_CardLeftPile
		{
			public const string Universal = "Segments/OnBoardTrigger/AttackEffect/CardLeftPile/Universal";
		}
		public static class Segments_OnBoardTrigger_AttackEffect_SmallSigilPlayed
		{
			public const string LowHealth = "Segments/OnBoardTrigger/AttackEffect/SmallSigilPlayed/LowHealth";
		}
		public static class Segments_OnBoardTrigger_ChangeSigilPropertiesEffect_CardExhausted
		{
			public const string Self = "Segments/OnBoardTrigger/ChangeSigilPropertiesEffect/CardExhausted/Self";
		}
		public static class Segments_OnBoardTrigger_DrawEffect
		{
			public const string StatusApplied = "Segments/OnBoardTrigger/DrawEffect/StatusApplied";
		}
		public static class Segments_OnBoardTrigger_RemoveEffect
		{
			public const string FirstSigilPlayed = "Segments/OnBoardTrigger/RemoveEffect/FirstSigilPlayed";
		}
		/// <summary>
		/// Multiple and Single here are keys one level below WhenSigilPlayed, which appears only as
		/// a prefix and never as a key of its own.
		/// </summary>
		public static class Segments_OnBoardTrigger_SpawnSpiral_WhenSigilPlayed
		{
			public const string Multiple = "Segments/OnBoardTrigger/SpawnSpiral/WhenSigilPlayed/Multiple";
			public const string Single = "Segments/OnBoardTrigger/SpawnSpiral/WhenSigilPlayed/Single";
		}
		public static class Segments_RemoveAttributesOnBoard_Self
		{
			public const string NoRestriction = "Segments/RemoveAttributesOnBoard/Self/NoRestriction";
		}
		public static class Segments_RemoveAttributesOnBoard_Targeted
		{
			public const string NoRestriction = "Segments/RemoveAttributesOnBoard/Targeted/NoRestriction";
		}
		public static class Segments_RemoveSigil_WithName
		{
			public const string Multiple = "Segments/RemoveSigil/WithName/Multiple";
		}
		public static class Segments_RemoveSigil_WithinRange
		{
			public const string WithName = "Segments/RemoveSigil/WithinRange/WithName";
		}
		/// <summary>
		/// Single is both a key here and the prefix of Segments_RepeatEffectsAdjacent_Single.Small,
		/// which holds "Segments/RepeatEffectsAdjacent/Single/Small".
		/// </summary>
		public static class Segments_RepeatEffectsAdjacent
		{
			public const string Multiple = "Segments/RepeatEffectsAdjacent/Multiple";
			public const string Single = "Segments/RepeatEffectsAdjacent/Single";
		}
		public static class Segments_RepeatEffectsAdjacent_Single
		{
			public const string Small = "Segments/RepeatEffectsAdjacent/Single/Small";
		}
		public static class Segments_RuneEffect
		{
			public const string AttackRune = "Segments/RuneEffect/AttackRune";
			public const string AttackRuneRange = "Segments/RuneEffect/AttackRuneRange";
			public const string ShieldRune = "Segments/RuneEffect/ShieldRune";
		}
		/// <summary>
		/// ApplyRunes has three count forms, Single, Double and Multiple. Each is its own key, so a
		/// count of two can have its own term rather than sharing the Multiple one.
		/// </summary>
		public static class Segments_RuneEffect_ApplyRunes
		{
			public const string Double = "Segments/RuneEffect/ApplyRunes/Double";
			public const string Multiple = "Segments/RuneEffect/ApplyRunes/Multiple";
			public const string Single = "Segments/RuneEffect/ApplyRunes/Single";
		}
		/// <summary>
		/// SelfClearBoardSigil, TargetedClearBoardSigil and UniversalClearBoardSigil are separate
		/// roots with different suffix sets. Only the Universal root carries WithRune, and only the
		/// Targeted root has NonHostile variants.
		/// </summary>
		public static class Segments_SelfClearBoardSigil
		{
			public const string GreaterThanSize = "Segments/SelfClearBoardSigil/GreaterThanSize";
			public const string Unconditional = "Segments/SelfClearBoardSigil/Unconditional";
			public const string WithSingleKeyword = "Segments/SelfClearBoardSigil/WithSingleKeyword";
		}
		public static class Segments_ShapeSwap_InHand
		{
			public const string Two = "Segments/ShapeSwap/InHand/Two";
		}
		public static class Segments_ShufflePile
		{
			public const string Pile = "Segments/ShufflePile/Pile";
		}
		public static class Segments_SpinMoon
		{
			public const string Clockwise = "Segments/SpinMoon/Clockwise";
		}
		/// <summary>
		/// Seven keys sit under Spreading. BoardTargetedSingle and SelfSpreadSingle are also
		/// prefixes, of ActivateEffects and ThenRemoveIfSize respectively, in the two classes that
		/// follow.
		/// </summary>
		public static class Segments_Spreading
		{
			public const string BoardTargetedMany = "Segments/Spreading/BoardTargetedMany";
			public const string BoardTargetedSingle = "Segments/Spreading/BoardTargetedSingle";
			public const string SelfSpreadMany = "Segments/Spreading/SelfSpreadMany";
			public const string SelfSpreadMax = "Segments/Spreading/SelfSpreadMax";
			public const string SelfSpreadSingle = "Segments/Spreading/SelfSpreadSingle";
			public const string TargetedMany = "Segments/Spreading/TargetedMany";
			public const string TargetedSingle = "Segments/Spreading/TargetedSingle";
		}
		public static class Segments_Spreading_BoardTargetedSingle
		{
			public const string ActivateEffects = "Segments/Spreading/BoardTargetedSingle/ActivateEffects";
		}
		public static class Segments_Spreading_SelfSpreadSingle
		{
			public const string ThenRemoveIfSize = "Segments/Spreading/SelfSpreadSingle/ThenRemoveIfSize";
		}
		public static class Segments_SwapRunes
		{
			public const string Self = "Segments/SwapRunes/Self";
		}
		public static class Segments_TakeDamage
		{
			public const string PlayerDamage = "Segments/TakeDamage/PlayerDamage";
		}
		public static class Segments_TakeDamageIfSigilExists
		{
			public const string PlayerDamage = "Segments/TakeDamageIfSigilExists/PlayerDamage";
		}
		/// <summary>
		/// PlayerDamage is a key in Segments_TakeDamage and also the prefix of Ghost.
		/// PlayerDamageSmart appears only as the prefix of SelfSigilSize, giving
		/// "Segments/TakeDamage/PlayerDamageSmart/SelfSigilSize".
		/// </summary>
		public static class Segments_TakeDamage_PlayerDamage
		{
			public const string Ghost = "Segments/TakeDamage/PlayerDamage/Ghost";
		}
		public static class Segments_TakeDamage_PlayerDamageSmart
		{
			public const string SelfSigilSize = "Segments/TakeDamage/PlayerDamageSmart/SelfSigilSize";
		}
		public static class Segments_TargetedClearBoardSigil
		{
			public const string Many = "Segments/TargetedClearBoardSigil/Many";
			public const string ManyNonHostile = "Segments/TargetedClearBoardSigil/ManyNonHostile";
			public const string Single = "Segments/TargetedClearBoardSigil/Single";
			public const string SingleNonHostile = "Segments/TargetedClearBoardSigil/SingleNonHostile";
			public const string SingleWithKeyword = "Segments/TargetedClearBoardSigil/SingleWithKeyword";
		}
		/// <summary>
		/// Each of the four middle segments, TriggerFromSetEffects, SingleCharacter, TwoEffects and
		/// ThreeCards, is folded into this one class name, since none of the shorter paths is a key
		/// here.
		/// </summary>
		public static class Segments_TriggerFromSetEffects_SingleCharacter_TwoEffects
		{
			public const string ThreeCards = "Segments/TriggerFromSetEffects/SingleCharacter/TwoEffects/ThreeCards";
		}
		public static class Segments_TriggerInPileEffects
		{
			public const string SingleSmallTarget = "Segments/TriggerInPileEffects/SingleSmallTarget";
			public const string SingleTarget = "Segments/TriggerInPileEffects/SingleTarget";
		}
		/// <summary>
		/// Hand appears only as a prefix. Its SingleTarget,
		/// "Segments/TriggerInPileEffects/Hand/SingleTarget", differs from
		/// Segments_TriggerInPileEffects.SingleTarget.
		/// </summary>
		public static class Segments_TriggerInPileEffects_Hand
		{
			public const string SingleTarget = "Segments/TriggerInPileEffects/Hand/SingleTarget";
		}
		public static class Segments_TriggerInPileEffects_SingleTarget
		{
			public const string Small = "Segments/TriggerInPileEffects/SingleTarget/Small";
		}
		public static class Segments_TriggerOnBoardEffects
		{
			public const string AllSigils = "Segments/TriggerOnBoardEffects/AllSigils";
			public const string SingleTarget = "Segments/TriggerOnBoardEffects/SingleTarget";
		}
		public static class Segments_TriggerOnBoardEffects_RuneAndTwoTriggers
		{
			public const string SingleTarget = "Segments/TriggerOnBoardEffects/RuneAndTwoTriggers/SingleTarget";
		}
		public static class Segments_TurnEndInHand
		{
			public const string CreateCard = "Segments/TurnEndInHand/CreateCard";
			public const string PlayerDamage = "Segments/TurnEndInHand/PlayerDamage";
			public const string PlayerHeal = "Segments/TurnEndInHand/PlayerHeal";
		}
		/// <summary>
		/// The three TutorOnEvent classes each hold a PileToHand key. The event segment
		/// (OnAdditionalDraw, OnCardDraw, OnCardExhaust) is what tells them apart, so the class a
		/// caller picks must match the event it handles.
		/// </summary>
		public static class Segments_TutorOnEvent_OnAdditionalDraw
		{
			public const string PileToHand = "Segments/TutorOnEvent/OnAdditionalDraw/PileToHand";
		}
		public static class Segments_TutorOnEvent_OnCardDraw
		{
			public const string PileToHand = "Segments/TutorOnEvent/OnCardDraw/PileToHand";
		}
		public static class Segments_TutorOnEvent_OnCardExhaust
		{
			public const string PileToHand = "Segments/TutorOnEvent/OnCardExhaust/PileToHand";
		}
		public static class Segments_UniversalClearBoardSigil
		{
			public const string WithKeyword = "Segments/UniversalClearBoardSigil/WithKeyword";
			public const string WithRune = "Segments/UniversalClearBoardSigil/WithRune";
		}
		public static class Segments_UniversalClearBoardSigil_WithRune
		{
			public const string InfuseKeyword = "Segments/UniversalClearBoardSigil/WithRune/InfuseKeyword";
		}
		/// <summary>
		/// SelectionSegments is a second root beside Segments. Its keys start with
		/// "SelectionSegments/", so a segment name shared with the Segments root, such as
		/// SwapRunes, still leads to a different term.
		/// </summary>
		public static class SelectionSegments_ActivateCard
		{
			public const string StandardSingle = "SelectionSegments/ActivateCard/StandardSingle";
		}
		public static class SelectionSegments_ActivateSigil
		{
			public const string StandardSingle = "SelectionSegments/ActivateSigil/StandardSingle";
		}
		public static class SelectionSegments_AddAttribute
		{
			public const string Targeted = "SelectionSegments/AddAttribute/Targeted";
		}
		public static class SelectionSegments_AddAttributeOnBoard
		{
			public const string AddAny = "SelectionSegments/AddAttributeOnBoard/AddAny";
			public const string RequireExisting = "SelectionSegments/AddAttributeOnBoard/RequireExisting";
		}
		public static class SelectionSegments_AttackEnemy
		{
			public const string Standard = "SelectionSegments/AttackEnemy/Standard";
		}
		public static class SelectionSegments_BurnSigil
		{
			public const string Single = "SelectionSegments/BurnSigil/Single";
		}
		public static class SelectionSegments_DiscardCard
		{
			public const string Exile = "SelectionSegments/DiscardCard/Exile";
			public const string Standard = "SelectionSegments/DiscardCard/Standard";
			public const string TopDeck = "SelectionSegments/DiscardCard/TopDeck";
		}
		/// <summary>
		/// The EditDeck keys come in Single and Many pairs for add, remove and transform.
		/// DuplicateCard and SwapShapes have no pair, and Generic.Single lives in the next class.
		/// </summary>
		public static class SelectionSegments_EditDeck
		{
			public const string AddCardMany = "SelectionSegments/EditDeck/AddCardMany";
			public const string AddCardSingle = "SelectionSegments/EditDeck/AddCardSingle";
			public const string DuplicateCard = "SelectionSegments/EditDeck/DuplicateCard";
			public const string RemoveCardMany = "SelectionSegments/EditDeck/RemoveCardMany";
			public const string RemoveCardSingle = "SelectionSegments/EditDeck/RemoveCardSingle";
			public const string SwapShapes = "SelectionSegments/EditDeck/SwapShapes";
			public const string TransformCardMany = "SelectionSegments/EditDeck/TransformCardMany";
			public const string TransformCardSingle = "SelectionSegments/EditDeck/TransformCardSingle";
		}
		public static class SelectionSegments_EditDeck_Generic
		{
			public const string Single = "SelectionSegments/EditDeck/Generic/Single";
		}
		public static class SelectionSegments_EditSigil
		{
			public const string AddAttackRuneMany = "SelectionSegments/EditSigil/AddAttackRuneMany";
			public const string AddAttackRuneSingle = "SelectionSegments/EditSigil/AddAttackRuneSingle";
			public const string AddShieldRuneMany = "SelectionSegments/EditSigil/AddShieldRuneMany";
			public const string AddShieldRuneSingle = "SelectionSegments/EditSigil/AddShieldRuneSingle";
			public const string RemoveTileMany = "SelectionSegments/EditSigil/RemoveTileMany";
			public const string RemoveTileSingle = "SelectionSegments/EditSigil/RemoveTileSingle";
		}
		public static class SelectionSegments_GenericSelect
		{
			public const string SigilSingle = "SelectionSegments/GenericSelect/SigilSingle";
		}
		/// <summary>
		/// Nine keys under InfuseCard. AttributeSingle is also the prefix of ThenDiscard in
		/// SelectionSegments_InfuseCard_AttributeSingle.
		/// </summary>
		public static class SelectionSegments_InfuseCard
		{
			public const string AttackRuneMany = "SelectionSegments/InfuseCard/AttackRuneMany";
			public const string AttackRuneSingle = "SelectionSegments/InfuseCard/AttackRuneSingle";
			public const string AttributeMany = "SelectionSegments/InfuseCard/AttributeMany";
			public const string AttributeSingle = "SelectionSegments/InfuseCard/AttributeSingle";
			public const string RunesGeneric = "SelectionSegments/InfuseCard/RunesGeneric";
			public const string Shape = "SelectionSegments/InfuseCard/Shape";
			public const string ShapeOnBoard = "SelectionSegments/InfuseCard/ShapeOnBoard";
			public const string ShieldRuneMany = "SelectionSegments/InfuseCard/ShieldRuneMany";
			public const string ShieldRuneSingle = "SelectionSegments/InfuseCard/ShieldRuneSingle";
		}
		public static class SelectionSegments_InfuseCard_AttributeSingle
		{
			public const string ThenDiscard = "SelectionSegments/InfuseCard/AttributeSingle/ThenDiscard";
		}
		public static class SelectionSegments_RemoveAttribute
		{
			public const string Targeted = "SelectionSegments/RemoveAttribute/Targeted";
		}
		public static class SelectionSegments_RemoveSigil
		{
			public const string StandardMany = "SelectionSegments/RemoveSigil/StandardMany";
			public const string StandardSingle = "SelectionSegments/RemoveSigil/StandardSingle";
		}
		public static class SelectionSegments_SpreadOnce
		{
			public const string OnBoard = "SelectionSegments/SpreadOnce/OnBoard";
		}
		public static class SelectionSegments_SwapRunes
		{
			public const string Standard = "SelectionSegments/SwapRunes/Standard";
		}
		public static class SelectionSegments_TopOfPile
		{
			public const string DiscardSingle = "SelectionSegments/TopOfPile/DiscardSingle";
		}
		/// <summary>
		/// TutorMany has only the two Standard keys, while TutorSingle adds Filter and TopOfDraw
		/// variants, so the single and many classes are not symmetric.
		/// </summary>
		public static class SelectionSegments_TutorMany
		{
			public const string StandardDiscard = "SelectionSegments/TutorMany/StandardDiscard";
			public const string StandardExhile = "SelectionSegments/TutorMany/StandardExhile";
		}
		public static class SelectionSegments_TutorSingle
		{
			public const string ExhileTopOfDraw = "SelectionSegments/TutorSingle/ExhileTopOfDraw";
			public const string FilterDiscard = "SelectionSegments/TutorSingle/FilterDiscard";
			public const string FilterExhile = "SelectionSegments/TutorSingle/FilterExhile";
			public const string StandardDiscard = "SelectionSegments/TutorSingle/StandardDiscard";
			public const string StandardDraw = "SelectionSegments/TutorSingle/StandardDraw";
			public const string StandardExhile = "SelectionSegments/TutorSingle/StandardExhile";
		}
		/// <summary>
		/// Settings is a third root. These four keys name categories, and the options themselves
		/// are keyed in Settings_Option.
		/// </summary>
		public static class Settings_Category
		{
			public const string Audio = "Settings/Category/Audio";
			public const string Controls = "Settings/Category/Controls";
			public const string Gameplay = "Settings/Category/Gameplay";
			public const string Graphics = "Settings/Category/Graphics";
		}
		public static class Settings_Option
		{
			public const string AmbienceVolume = "Settings/Option/AmbienceVolume";
			public const string Analytics = "Settings/Option/Analytics";
			/// <summary>
			/// BlueprintReordering and BlueprintReorderingDesc are separate keys, and they are the
			/// only pair in this class with a Desc suffix.
			/// </summary>
			public const string BlueprintReordering = "Settings/Option/BlueprintReordering";
			public const string BlueprintReorderingDesc = "Settings/Option/BlueprintReorderingDesc";
			public const string EndRun = "Settings/Option/EndRun";
			public const string FastMode = "Settings/Option/FastMode";
			public const string Haptics = "Settings/Option/Haptics";
			public const string LargeTextMode = "Settings/Option/LargeTextMode";
			public const string MasterVolume = "Settings/Option/MasterVolume";
			public const string MusicVolume = "Settings/Option/MusicVolume";
			public const string MuteAudioUnfocused = "Settings/Option/MuteAudioUnfocused";
			public const string QuitGame = "Settings/Option/QuitGame";
			public const string ReduceMotion = "Settings/Option/ReduceMotion";
			public const string ReplayTutorialButton = "Settings/Option/ReplayTutorialButton";
			public const string Resolution = "Settings/Option/Resolution";
			public const string SFXVolume = "Settings/Option/SFXVolume";
			public const string Screenshake = "Settings/Option/Screenshake";
			/// <summary>
			/// SettingsPreset is its own key, apart from the numbered ones. If an index is appended
			/// to it to build a key, constants exist only for 0 through 3; index 2 gives
			/// "Settings/Option/SettingsPreset2".
			/// </summary>
			public const string SettingsPreset = "Settings/Option/SettingsPreset";
			public const string SettingsPreset0 = "Settings/Option/SettingsPreset0";
			public const string SettingsPreset1 = "Settings/Option/SettingsPreset1";
			public const string SettingsPreset2 = "Settings/Option/SettingsPreset2";
			public const string SettingsPreset3 = "Settings/Option/SettingsPreset3";
			public const string WindowMode = "Settings/Option/WindowMode";
		}
		/// <summary>
		/// Settings_Option.WindowMode holds "Settings/Option/WindowMode", while the three keys here
		/// start with "Settings/WindowMode/". The label and its choices are therefore keyed under
		/// different prefixes.
		/// </summary>
		public static class Settings_WindowMode
		{
			public const string Borderless = "Settings/WindowMode/Borderless";
			public const string Fullscreen = "Settings/WindowMode/Fullscreen";
			public const string Windowed = "Settings/WindowMode/Windowed";
		}
	}
}
