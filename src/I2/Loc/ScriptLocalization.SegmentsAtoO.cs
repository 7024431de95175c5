/*
 * Turns fixed term keys into localized strings through the I2 Localization `LocalizationManager`,
 * exposed as static read-only properties grouped in nested static classes. Each getter passes one
 * string literal key to `LocalizationManager.GetTranslation` and returns the result, along with
 * the same trailing argument list every time. The code keeps no state, so the properties can be
 * read in any order. A nested class name is the key's path with slashes turned to underscores, and
 * the property name is the key's last segment.
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        /// <summary>
        /// The class name plus the property name rebuilds the key: `Segments_AddCardRandom_Rare`
        /// with `ManyToPile` gives Segments/AddCardRandom/Rare/ManyToPile. A term added under a new
        /// path needs a class named the same way for the pattern to hold.
        /// </summary>
        public static class Segments_AddCardRandom_Rare
        {
            /// <summary>
            /// The arguments after the key are the same literal list, true, 0, true, true, null,
            /// null, true, in every property here. Changing how lookups behave means editing every
            /// call, since no shared helper holds them.
            /// </summary>
            public static string ManyToPile => LocalizationManager.GetTranslation("Segments/AddCardRandom/Rare/ManyToPile", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The key path for this class has three segments between Segments and the property name,
        /// so all three appear in the class name, joined by underscores.
        /// </summary>
        public static class Segments_AddCardRandom_WithKeyword_CommonOrUncommon
        {
            /// <summary>
            /// The key is a string literal, so renaming this property or its class leaves the
            /// lookup unchanged. Editing the literal changes which term is fetched, and the new
            /// text must match a term defined in the I2 language source.
            /// </summary>
            public static string Single => LocalizationManager.GetTranslation("Segments/AddCardRandom/WithKeyword/CommonOrUncommon/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The Hand and Pile versions are separate classes with separate keys. Each one holds its
        /// own `Many` and `Single` pair.
        /// </summary>
        public static class Segments_AddCardSelfCloneHand
        {
            /// <summary>
            /// This is an expression-bodied getter, so `GetTranslation` runs on every read and
            /// nothing is cached here. A read after a language change looks up the term again,
            /// while a string a caller stored earlier keeps its old text.
            /// </summary>
            public static string Many => LocalizationManager.GetTranslation("Segments/AddCardSelfCloneHand/Many", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/AddCardSelfCloneHand/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class mirrors `Segments_AddCardSelfCloneHand` member for member. Only the path
        /// segment AddCardSelfClonePile differs, so the two classes fetch different terms.
        /// </summary>
        public static class Segments_AddCardSelfClonePile
        {
            public static string Many => LocalizationManager.GetTranslation("Segments/AddCardSelfClonePile/Many", true, 0, true, true, null, null, true);

            /// <summary>
            /// Its key differs from the `Single` in the Hand class only in that path segment, for
            /// example Segments/AddCardSelfClonePile/Single against
            /// Segments/AddCardSelfCloneHand/Single.
            /// </summary>
            public static string Single => LocalizationManager.GetTranslation("Segments/AddCardSelfClonePile/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// These four target properties also appear by the same names in
        /// `Segments_ApplyEffectSingle`, but under a different top-level path. Choosing the wrong
        /// class fetches the other term with no compile error.
        /// </summary>
        public static class Segments_ApplyEffect
        {
            public static string HighHealthTarget => LocalizationManager.GetTranslation("Segments/ApplyEffect/HighHealthTarget", true, 0, true, true, null, null, true);

            /// <summary>
            /// `LowHealthTarget` and `HighHealthTarget` are sibling terms under
            /// Segments/ApplyEffect, each with its own entry.
            /// </summary>
            public static string LowHealthTarget => LocalizationManager.GetTranslation("Segments/ApplyEffect/LowHealthTarget", true, 0, true, true, null, null, true);

            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/ApplyEffect/SingleTarget", true, 0, true, true, null, null, true);

            public static string UniversalTarget => LocalizationManager.GetTranslation("Segments/ApplyEffect/UniversalTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Despite the similar name, this key sits under the nested path
        /// Segments/ApplyEffect/SmartValueSingle. It is not under the top-level
        /// Segments/ApplyEffectSingle used by `Segments_ApplyEffectSingle`.
        /// </summary>
        public static class Segments_ApplyEffect_SmartValueSingle
        {
            public static string SelfSigilSize => LocalizationManager.GetTranslation("Segments/ApplyEffect/SmartValueSingle/SelfSigilSize", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `Segments_ApplyEffectAndDouble` and `Segments_ApplyEffectSingleAndDouble` both expose
        /// `SingleTarget` and `UniversalTarget`. Their keys differ only in the second path segment.
        /// </summary>
        public static class Segments_ApplyEffectAndDouble
        {
            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/ApplyEffectAndDouble/SingleTarget", true, 0, true, true, null, null, true);

            public static string UniversalTarget => LocalizationManager.GetTranslation("Segments/ApplyEffectAndDouble/UniversalTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This is a top-level path, Segments/ApplyEffectSingle, with the same four property names
        /// as `Segments_ApplyEffect`.
        /// </summary>
        public static class Segments_ApplyEffectSingle
        {
            public static string HighHealthTarget => LocalizationManager.GetTranslation("Segments/ApplyEffectSingle/HighHealthTarget", true, 0, true, true, null, null, true);

            public static string LowHealthTarget => LocalizationManager.GetTranslation("Segments/ApplyEffectSingle/LowHealthTarget", true, 0, true, true, null, null, true);

            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/ApplyEffectSingle/SingleTarget", true, 0, true, true, null, null, true);

            /// <summary>
            /// The key ends in UniversalTarget here as in `Segments_ApplyEffect`, but the whole
            /// paths differ, so the two can hold different text.
            /// </summary>
            public static string UniversalTarget => LocalizationManager.GetTranslation("Segments/ApplyEffectSingle/UniversalTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its key paths start with Segments/ApplyEffectSingleAndDouble, distinct from
        /// Segments/ApplyEffectAndDouble used two classes above.
        /// </summary>
        public static class Segments_ApplyEffectSingleAndDouble
        {
            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/ApplyEffectSingleAndDouble/SingleTarget", true, 0, true, true, null, null, true);

            public static string UniversalTarget => LocalizationManager.GetTranslation("Segments/ApplyEffectSingleAndDouble/UniversalTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class uses `Multiple` rather than `Many`. The key follows the property name, so it
        /// is Segments/ApplyEffectToBoss/Multiple, and a term named Many under this path would not
        /// be found.
        /// </summary>
        public static class Segments_ApplyEffectToBoss
        {
            public static string Multiple => LocalizationManager.GetTranslation("Segments/ApplyEffectToBoss/Multiple", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/ApplyEffectToBoss/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Any and NonHostile are the final segments under Segments/Burn/TargetedSingle. The path
        /// has two levels below Segments, hence the two-part suffix in the class name.
        /// </summary>
        public static class Segments_Burn_TargetedSingle
        {
            public static string Any => LocalizationManager.GetTranslation("Segments/Burn/TargetedSingle/Any", true, 0, true, true, null, null, true);

            public static string NonHostile => LocalizationManager.GetTranslation("Segments/Burn/TargetedSingle/NonHostile", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The four `ChangeShape` properties are siblings under one path, each mapped to its own
        /// term.
        /// </summary>
        public static class Segments_ChangeShape
        {
            public static string BoardToHand => LocalizationManager.GetTranslation("Segments/ChangeShape/BoardToHand", true, 0, true, true, null, null, true);

            public static string HandToHand => LocalizationManager.GetTranslation("Segments/ChangeShape/HandToHand", true, 0, true, true, null, null, true);

            /// <summary>
            /// `SelfGrowSpiral` is read the same way as its siblings, one literal key per call.
            /// </summary>
            public static string SelfGrowSpiral => LocalizationManager.GetTranslation("Segments/ChangeShape/SelfGrowSpiral", true, 0, true, true, null, null, true);

            public static string SelfToHand => LocalizationManager.GetTranslation("Segments/ChangeShape/SelfToHand", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class holds a single property whose key is
        /// Segments/ConvertAttributesOnBoard/Universal.
        /// </summary>
        public static class Segments_ConvertAttributesOnBoard
        {
            public static string Universal => LocalizationManager.GetTranslation("Segments/ConvertAttributesOnBoard/Universal", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `BossTarget` and `BossTargetRemovalSpecial` are sibling terms. Their keys share leading
        /// text but not a path level, so each needs its own entry.
        /// </summary>
        public static class Segments_DealDamage
        {
            public static string BossTarget => LocalizationManager.GetTranslation("Segments/DealDamage/BossTarget", true, 0, true, true, null, null, true);

            public static string BossTargetRemovalSpecial => LocalizationManager.GetTranslation("Segments/DealDamage/BossTargetRemovalSpecial", true, 0, true, true, null, null, true);

            /// <summary>
            /// The longest key in this class is still one segment below Segments/DealDamage, so it
            /// stays a property here rather than getting a nested class.
            /// </summary>
            public static string EachEnemyNotAttackingOrBlocked => LocalizationManager.GetTranslation("Segments/DealDamage/EachEnemyNotAttackingOrBlocked", true, 0, true, true, null, null, true);

            public static string HighHealthTarget => LocalizationManager.GetTranslation("Segments/DealDamage/HighHealthTarget", true, 0, true, true, null, null, true);

            public static string LowHealthTarget => LocalizationManager.GetTranslation("Segments/DealDamage/LowHealthTarget", true, 0, true, true, null, null, true);

            public static string NotAttacking => LocalizationManager.GetTranslation("Segments/DealDamage/NotAttacking", true, 0, true, true, null, null, true);

            /// <summary>
            /// This `SingleTarget` and the `SingleTarget` in the DealDamage variants below are
            /// separate terms, distinguished by the second path segment.
            /// </summary>
            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/DealDamage/SingleTarget", true, 0, true, true, null, null, true);

            public static string UniversalTarget => LocalizationManager.GetTranslation("Segments/DealDamage/UniversalTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// ShieldAmount adds a level under Segments/DealDamage, so its term sits in its own
        /// flattened class rather than as a member of `Segments_DealDamage`.
        /// </summary>
        public static class Segments_DealDamage_ShieldAmount
        {
            public static string Universal => LocalizationManager.GetTranslation("Segments/DealDamage/ShieldAmount/Universal", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class holds 11 properties under Segments/DealDamage/SmartValue. Near-identical
        /// names such as `CardsInPile` and `CardsInPiles`, or `CardsDrawnTurn` and
        /// `CardsDrawnTurnExtra`, are distinct keys.
        /// </summary>
        public static class Segments_DealDamage_SmartValue
        {
            public static string CardsCreatedEncounter => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/CardsCreatedEncounter", true, 0, true, true, null, null, true);

            public static string CardsDrawnTurn => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/CardsDrawnTurn", true, 0, true, true, null, null, true);

            public static string CardsDrawnTurnExtra => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/CardsDrawnTurnExtra", true, 0, true, true, null, null, true);

            public static string CardsInPile => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/CardsInPile", true, 0, true, true, null, null, true);

            /// <summary>
            /// This differs from `CardsInPile` two lines up only by a trailing s, and it fetches a
            /// different term.
            /// </summary>
            public static string CardsInPiles => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/CardsInPiles", true, 0, true, true, null, null, true);

            public static string CardsTrashedEncounter => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/CardsTrashedEncounter", true, 0, true, true, null, null, true);

            public static string GemCount => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/GemCount", true, 0, true, true, null, null, true);

            public static string KeywordCardsInAllZones => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/KeywordCardsInAllZones", true, 0, true, true, null, null, true);

            public static string RunesInAllCards => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/RunesInAllCards", true, 0, true, true, null, null, true);

            /// <summary>
            /// A `SelfSigilSize` also exists in `Segments_ApplyEffect_SmartValueSingle`. The two
            /// keys share only the last segment.
            /// </summary>
            public static string SelfSigilSize => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/SelfSigilSize", true, 0, true, true, null, null, true);

            public static string SigilsPlayedTurn => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValue/SigilsPlayedTurn", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `Segments_DealDamage_SmartValueUniversal` also has a `CardsInPile`, but its key is
        /// Segments/DealDamage/SmartValueUniversal/CardsInPile, not the SmartValue one. Callers
        /// must pick the class whose path they mean.
        /// </summary>
        public static class Segments_DealDamage_SmartValueUniversal
        {
            public static string AshTilesInPlay => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValueUniversal/AshTilesInPlay", true, 0, true, true, null, null, true);

            public static string CardsInPile => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValueUniversal/CardsInPile", true, 0, true, true, null, null, true);

            public static string RememberedSigilSize => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValueUniversal/RememberedSigilSize", true, 0, true, true, null, null, true);

            /// <summary>
            /// This is the last of four terms under Segments/DealDamage/SmartValueUniversal, read
            /// like the others with a fresh lookup per access.
            /// </summary>
            public static string TriggerTypeInPlay => LocalizationManager.GetTranslation("Segments/DealDamage/SmartValueUniversal/TriggerTypeInPlay", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class and `Segments_DealDamageApplyStatusSingle` below have the same two property
        /// names and differ only in the second path segment of their keys.
        /// </summary>
        public static class Segments_DealDamageApplyStatus
        {
            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/DealDamageApplyStatus/SingleTarget", true, 0, true, true, null, null, true);

            public static string UniversalTarget => LocalizationManager.GetTranslation("Segments/DealDamageApplyStatus/UniversalTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The keys here begin with Segments/DealDamageApplyStatusSingle. Editing one class's
        /// literal does not affect the other.
        /// </summary>
        public static class Segments_DealDamageApplyStatusSingle
        {
            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/DealDamageApplyStatusSingle/SingleTarget", true, 0, true, true, null, null, true);

            public static string UniversalTarget => LocalizationManager.GetTranslation("Segments/DealDamageApplyStatusSingle/UniversalTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The plain ConditionalExtra terms live here. The CardsInPile form adds a path level, so
        /// it gets its own class next.
        /// </summary>
        public static class Segments_DealDamageConditionalExtra
        {
            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/DealDamageConditionalExtra/SingleTarget", true, 0, true, true, null, null, true);

            public static string UniversalTarget => LocalizationManager.GetTranslation("Segments/DealDamageConditionalExtra/UniversalTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its key is Segments/DealDamageConditionalExtra/CardsInPile/SingleTarget, which has one
        /// more level than the `SingleTarget` in the class above.
        /// </summary>
        public static class Segments_DealDamageConditionalExtra_CardsInPile
        {
            public static string SingleTarget => LocalizationManager.GetTranslation("Segments/DealDamageConditionalExtra/CardsInPile/SingleTarget", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class holds a single term, Segments/DealDamageRemoveStatus/Multiple, named with
        /// `Multiple` rather than `Many`.
        /// </summary>
        public static class Segments_DealDamageRemoveStatus
        {
            public static string Multiple => LocalizationManager.GetTranslation("Segments/DealDamageRemoveStatus/Multiple", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The Diminish terms are split by the third path segment into All, Other and Self classes,
        /// each with a `Multiple` and `Single` pair.
        /// </summary>
        public static class Segments_Diminish_All
        {
            public static string Multiple => LocalizationManager.GetTranslation("Segments/Diminish/All/Multiple", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/Diminish/All/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// WithoutKeyword nests one level below Segments/Diminish/All, so it cannot be a member of
        /// `Segments_Diminish_All` under the naming scheme.
        /// </summary>
        public static class Segments_Diminish_All_WithoutKeyword
        {
            public static string Single => LocalizationManager.GetTranslation("Segments/Diminish/All/WithoutKeyword/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class has the same pair of property names as `Segments_Diminish_All` and
        /// `Segments_Diminish_Self`, with keys that differ only in the third segment.
        /// </summary>
        public static class Segments_Diminish_Other
        {
            public static string Multiple => LocalizationManager.GetTranslation("Segments/Diminish/Other/Multiple", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/Diminish/Other/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its keys are Segments/Diminish/Self/Multiple and Segments/Diminish/Self/Single.
        /// </summary>
        public static class Segments_Diminish_Self
        {
            public static string Multiple => LocalizationManager.GetTranslation("Segments/Diminish/Self/Multiple", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/Diminish/Self/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `Dynamic` and `Fixed` are sibling terms under Segments/DiscardAllCardsAndDraw.
        /// </summary>
        public static class Segments_DiscardAllCardsAndDraw
        {
            public static string Dynamic => LocalizationManager.GetTranslation("Segments/DiscardAllCardsAndDraw/Dynamic", true, 0, true, true, null, null, true);

            public static string Fixed => LocalizationManager.GetTranslation("Segments/DiscardAllCardsAndDraw/Fixed", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This is a `Many` and `Single` pair under Segments/DiscardCard. `Segments_DiscardToPile`
        /// below uses the same names under its own path.
        /// </summary>
        public static class Segments_DiscardCard
        {
            public static string Many => LocalizationManager.GetTranslation("Segments/DiscardCard/Many", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/DiscardCard/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its keys begin with Segments/DiscardToPile, distinct from Segments/DiscardCard above.
        /// </summary>
        public static class Segments_DiscardToPile
        {
            public static string Many => LocalizationManager.GetTranslation("Segments/DiscardToPile/Many", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/DiscardToPile/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The four DrawAndDrawConditionally classes cover each combination of SingleCard and
        /// MultipleCards in the two segments after DrawAndDrawConditionally. For example,
        /// MultipleCards then SingleCard gives
        /// Segments/DrawAndDrawConditionally/MultipleCards/SingleCard/SingleKeyword.
        /// </summary>
        public static class Segments_DrawAndDrawConditionally_MultipleCards_MultipleCards
        {
            public static string SingleKeyword => LocalizationManager.GetTranslation("Segments/DrawAndDrawConditionally/MultipleCards/MultipleCards/SingleKeyword", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The first count segment here is MultipleCards and the second is SingleCard. Swapping
        /// them in the literal would fetch the SingleCard_MultipleCards term instead.
        /// </summary>
        public static class Segments_DrawAndDrawConditionally_MultipleCards_SingleCard
        {
            public static string SingleKeyword => LocalizationManager.GetTranslation("Segments/DrawAndDrawConditionally/MultipleCards/SingleCard/SingleKeyword", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The order is reversed from the class above: SingleCard first, then MultipleCards.
        /// </summary>
        public static class Segments_DrawAndDrawConditionally_SingleCard_MultipleCards
        {
            public static string SingleKeyword => LocalizationManager.GetTranslation("Segments/DrawAndDrawConditionally/SingleCard/MultipleCards/SingleKeyword", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Both count segments are SingleCard. Like the other three classes, it exposes only
        /// `SingleKeyword`.
        /// </summary>
        public static class Segments_DrawAndDrawConditionally_SingleCard_SingleCard
        {
            public static string SingleKeyword => LocalizationManager.GetTranslation("Segments/DrawAndDrawConditionally/SingleCard/SingleCard/SingleKeyword", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Here the card and keyword counts are folded into the property names rather than into
        /// path levels. The keys therefore have only one segment below
        /// Segments/DrawAndInfuseDrawnCards.
        /// </summary>
        public static class Segments_DrawAndInfuseDrawnCards
        {
            public static string MultipleCardsSingleKeyword => LocalizationManager.GetTranslation("Segments/DrawAndInfuseDrawnCards/MultipleCardsSingleKeyword", true, 0, true, true, null, null, true);

            public static string SingleCardSingleKeyword => LocalizationManager.GetTranslation("Segments/DrawAndInfuseDrawnCards/SingleCardSingleKeyword", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `UntilThreshold` sits beside `Many` and `Single` as a third sibling term under
        /// Segments/DrawCard.
        /// </summary>
        public static class Segments_DrawCard
        {
            public static string Many => LocalizationManager.GetTranslation("Segments/DrawCard/Many", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/DrawCard/Single", true, 0, true, true, null, null, true);

            public static string UntilThreshold => LocalizationManager.GetTranslation("Segments/DrawCard/UntilThreshold", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// AndActivateEffects adds a level under Segments/DrawCard, so it lives in a flattened
        /// class of its own.
        /// </summary>
        public static class Segments_DrawCard_AndActivateEffects
        {
            public static string Single => LocalizationManager.GetTranslation("Segments/DrawCard/AndActivateEffects/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// It is built the same way as the class above, with AndCreateCopy as the extra level.
        /// </summary>
        public static class Segments_DrawCard_AndCreateCopy
        {
            public static string Single => LocalizationManager.GetTranslation("Segments/DrawCard/AndCreateCopy/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its key is Segments/DrawCard/SmartNumber/SelfRunes. The segment is SmartNumber here, not
        /// SmartValue as in the DealDamage classes.
        /// </summary>
        public static class Segments_DrawCard_SmartNumber
        {
            public static string SelfRunes => LocalizationManager.GetTranslation("Segments/DrawCard/SmartNumber/SelfRunes", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The plural DrawCards is a separate top-level path from DrawCard, so this term is not
        /// reached through `Segments_DrawCard`.
        /// </summary>
        public static class Segments_DrawCards
        {
            public static string EachTileInExhausted => LocalizationManager.GetTranslation("Segments/DrawCards/EachTileInExhausted", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The term Segments/ExileCard/Single is also the prefix of
        /// Segments/ExileCard/Single/MakeSplitCopies. A C# type cannot hold both a property and a
        /// nested type named `Single`, and the flat underscore class names avoid that clash.
        /// </summary>
        public static class Segments_ExileCard
        {
            public static string Many => LocalizationManager.GetTranslation("Segments/ExileCard/Many", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/ExileCard/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// It holds the deeper ExileCard/Single term. The `Single` property in `Segments_ExileCard`
        /// and this class name refer to the same path level.
        /// </summary>
        public static class Segments_ExileCard_Single
        {
            public static string MakeSplitCopies => LocalizationManager.GetTranslation("Segments/ExileCard/Single/MakeSplitCopies", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class holds 11 properties under Segments/GainAttribute. Three of their keys, Hand,
        /// Self and SelfInfuse, are also prefixes of deeper terms, which live in the
        /// `Segments_GainAttribute_Hand`, `_Self` and `_SelfInfuse` classes.
        /// </summary>
        public static class Segments_GainAttribute
        {
            public static string AllCards => LocalizationManager.GetTranslation("Segments/GainAttribute/AllCards", true, 0, true, true, null, null, true);

            public static string AllCardsInHand => LocalizationManager.GetTranslation("Segments/GainAttribute/AllCardsInHand", true, 0, true, true, null, null, true);

            public static string AllCardsInPile => LocalizationManager.GetTranslation("Segments/GainAttribute/AllCardsInPile", true, 0, true, true, null, null, true);

            public static string AllCopiesOfCard => LocalizationManager.GetTranslation("Segments/GainAttribute/AllCopiesOfCard", true, 0, true, true, null, null, true);

            public static string AllWithThisSize => LocalizationManager.GetTranslation("Segments/GainAttribute/AllWithThisSize", true, 0, true, true, null, null, true);

            /// <summary>
            /// Segments/GainAttribute/Hand is both a term here and the parent path of the terms in
            /// `Segments_GainAttribute_Hand`.
            /// </summary>
            public static string Hand => LocalizationManager.GetTranslation("Segments/GainAttribute/Hand", true, 0, true, true, null, null, true);

            public static string Pile => LocalizationManager.GetTranslation("Segments/GainAttribute/Pile", true, 0, true, true, null, null, true);

            public static string Self => LocalizationManager.GetTranslation("Segments/GainAttribute/Self", true, 0, true, true, null, null, true);

            /// <summary>
            /// `SelfInfuse` is a term here and also the parent path of the three terms in
            /// `Segments_GainAttribute_SelfInfuse`.
            /// </summary>
            public static string SelfInfuse => LocalizationManager.GetTranslation("Segments/GainAttribute/SelfInfuse", true, 0, true, true, null, null, true);

            public static string SelfMultiline => LocalizationManager.GetTranslation("Segments/GainAttribute/SelfMultiline", true, 0, true, true, null, null, true);

            /// <summary>
            /// This is the last of the 11 sibling terms directly under Segments/GainAttribute.
            /// </summary>
            public static string TargetedSingle => LocalizationManager.GetTranslation("Segments/GainAttribute/TargetedSingle", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its only property, `Two`, keys to Segments/GainAttribute/AllWithoutKeyword/Two.
        /// </summary>
        public static class Segments_GainAttribute_AllWithoutKeyword
        {
            public static string Two => LocalizationManager.GetTranslation("Segments/GainAttribute/AllWithoutKeyword/Two", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `Attack` and `Shield` are sibling terms under Segments/GainAttribute/AllWithRune, the
        /// same two final names used by the InfuseCardInHandWithRune classes further down.
        /// </summary>
        public static class Segments_GainAttribute_AllWithRune
        {
            public static string Attack => LocalizationManager.GetTranslation("Segments/GainAttribute/AllWithRune/Attack", true, 0, true, true, null, null, true);

            public static string Shield => LocalizationManager.GetTranslation("Segments/GainAttribute/AllWithRune/Shield", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// The path segment is AllWithSize, which differs from the `AllWithThisSize` property in
        /// `Segments_GainAttribute`. The two fetch unrelated terms.
        /// </summary>
        public static class Segments_GainAttribute_AllWithSize
        {
            public static string Single => LocalizationManager.GetTranslation("Segments/GainAttribute/AllWithSize/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// These terms sit one level below Segments/GainAttribute/Hand, which is itself a term in
        /// `Segments_GainAttribute`.
        /// </summary>
        public static class Segments_GainAttribute_Hand
        {
            public static string AllOnThisCard => LocalizationManager.GetTranslation("Segments/GainAttribute/Hand/AllOnThisCard", true, 0, true, true, null, null, true);

            public static string ThenDiscard => LocalizationManager.GetTranslation("Segments/GainAttribute/Hand/ThenDiscard", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its only term, `IfSmall`, hangs below the Self term of `Segments_GainAttribute`.
        /// </summary>
        public static class Segments_GainAttribute_Self
        {
            public static string IfSmall => LocalizationManager.GetTranslation("Segments/GainAttribute/Self/IfSmall", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Three terms hang below Segments/GainAttribute/SelfInfuse. `Two` appears here and in
        /// `Segments_GainAttribute_AllWithoutKeyword`, under different paths.
        /// </summary>
        public static class Segments_GainAttribute_SelfInfuse
        {
            public static string PerRemovedStack => LocalizationManager.GetTranslation("Segments/GainAttribute/SelfInfuse/PerRemovedStack", true, 0, true, true, null, null, true);

            public static string Two => LocalizationManager.GetTranslation("Segments/GainAttribute/SelfInfuse/Two", true, 0, true, true, null, null, true);

            public static string WithReminder => LocalizationManager.GetTranslation("Segments/GainAttribute/SelfInfuse/WithReminder", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// GainAttribute2 is its own top-level path. Its `Hand` term and the `Hand` in
        /// `Segments_GainAttribute` are separate entries.
        /// </summary>
        public static class Segments_GainAttribute2
        {
            public static string Hand => LocalizationManager.GetTranslation("Segments/GainAttribute2/Hand", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This mirrors `Segments_GainAttribute_Hand.ThenDiscard` under the GainAttribute2 path
        /// instead.
        /// </summary>
        public static class Segments_GainAttribute2_Hand
        {
            public static string ThenDiscard => LocalizationManager.GetTranslation("Segments/GainAttribute2/Hand/ThenDiscard", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `Empty` is just the last segment of its key, like any other property name here, and
        /// reading it still performs a lookup.
        /// </summary>
        public static class Segments_GeneratedEffect
        {
            public static string Empty => LocalizationManager.GetTranslation("Segments/GeneratedEffect/Empty", true, 0, true, true, null, null, true);

            public static string Exhaust => LocalizationManager.GetTranslation("Segments/GeneratedEffect/Exhaust", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class holds a single term, Segments/Heal/Player.
        /// </summary>
        public static class Segments_Heal
        {
            public static string Player => LocalizationManager.GetTranslation("Segments/Heal/Player", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Attack and Shield form the third path segment, giving two classes with the same
        /// `Multiple` and `Single` pair.
        /// </summary>
        public static class Segments_InfuseCardInHandWithRune_Attack
        {
            public static string Multiple => LocalizationManager.GetTranslation("Segments/InfuseCardInHandWithRune/Attack/Multiple", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/InfuseCardInHandWithRune/Attack/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its keys differ from the Attack class only in the Shield segment.
        /// </summary>
        public static class Segments_InfuseCardInHandWithRune_Shield
        {
            public static string Multiple => LocalizationManager.GetTranslation("Segments/InfuseCardInHandWithRune/Shield/Multiple", true, 0, true, true, null, null, true);

            public static string Single => LocalizationManager.GetTranslation("Segments/InfuseCardInHandWithRune/Shield/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Only the Attack form has a term under InfuseThisCardWithRune, and it holds `Single`
        /// alone.
        /// </summary>
        public static class Segments_InfuseThisCardWithRune_Attack
        {
            public static string Single => LocalizationManager.GetTranslation("Segments/InfuseThisCardWithRune/Attack/Single", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This class holds a single term, Segments/InstantKill/NonBoss.
        /// </summary>
        public static class Segments_InstantKill
        {
            public static string NonBoss => LocalizationManager.GetTranslation("Segments/InstantKill/NonBoss", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `AttributeFilter` and `NoFilter` are sibling terms under Segments/MoveAllCardsToHand.
        /// </summary>
        public static class Segments_MoveAllCardsToHand
        {
            public static string AttributeFilter => LocalizationManager.GetTranslation("Segments/MoveAllCardsToHand/AttributeFilter", true, 0, true, true, null, null, true);

            public static string NoFilter => LocalizationManager.GetTranslation("Segments/MoveAllCardsToHand/NoFilter", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This Pile counterpart has only the `NoFilter` term.
        /// </summary>
        public static class Segments_MoveAllCardsToPile
        {
            public static string NoFilter => LocalizationManager.GetTranslation("Segments/MoveAllCardsToPile/NoFilter", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Five sibling terms sit under Segments/MoveCardToHand. Both `AttributeFilterRand` and
        /// `NoFilter` also prefix deeper terms, which are held in the two classes that follow.
        /// </summary>
        public static class Segments_MoveCardToHand
        {
            public static string AttributeFilter => LocalizationManager.GetTranslation("Segments/MoveCardToHand/AttributeFilter", true, 0, true, true, null, null, true);

            public static string AttributeFilterRand => LocalizationManager.GetTranslation("Segments/MoveCardToHand/AttributeFilterRand", true, 0, true, true, null, null, true);

            public static string NoFilter => LocalizationManager.GetTranslation("Segments/MoveCardToHand/NoFilter", true, 0, true, true, null, null, true);

            /// <summary>
            /// `NoFilterAndInfuseWithShape` is a single segment here, while the keyword form is
            /// nested as NoFilter/AndInfuseWithKeyword in `Segments_MoveCardToHand_NoFilter`.
            /// </summary>
            public static string NoFilterAndInfuseWithShape => LocalizationManager.GetTranslation("Segments/MoveCardToHand/NoFilterAndInfuseWithShape", true, 0, true, true, null, null, true);

            public static string NoFilterRand => LocalizationManager.GetTranslation("Segments/MoveCardToHand/NoFilterRand", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// `MultiDraw` and `SingleDraw` hang below the `AttributeFilterRand` term of
        /// `Segments_MoveCardToHand`.
        /// </summary>
        public static class Segments_MoveCardToHand_AttributeFilterRand
        {
            public static string MultiDraw => LocalizationManager.GetTranslation("Segments/MoveCardToHand/AttributeFilterRand/MultiDraw", true, 0, true, true, null, null, true);

            public static string SingleDraw => LocalizationManager.GetTranslation("Segments/MoveCardToHand/AttributeFilterRand/SingleDraw", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its key is Segments/MoveCardToHand/NoFilter/AndInfuseWithKeyword, one level below the
        /// `NoFilter` term.
        /// </summary>
        public static class Segments_MoveCardToHand_NoFilter
        {
            public static string AndInfuseWithKeyword => LocalizationManager.GetTranslation("Segments/MoveCardToHand/NoFilter/AndInfuseWithKeyword", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// MoveCardToHandMany is a separate top-level path, not a child of MoveCardToHand, and it
        /// repeats four of that class's property names.
        /// </summary>
        public static class Segments_MoveCardToHandMany
        {
            public static string AttributeFilter => LocalizationManager.GetTranslation("Segments/MoveCardToHandMany/AttributeFilter", true, 0, true, true, null, null, true);

            public static string AttributeFilterRand => LocalizationManager.GetTranslation("Segments/MoveCardToHandMany/AttributeFilterRand", true, 0, true, true, null, null, true);

            public static string NoFilter => LocalizationManager.GetTranslation("Segments/MoveCardToHandMany/NoFilter", true, 0, true, true, null, null, true);

            public static string NoFilterRand => LocalizationManager.GetTranslation("Segments/MoveCardToHandMany/NoFilterRand", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// These five terms parallel `Segments_MoveCardToHand`, with `NoFilterTop` in place of
        /// `NoFilterAndInfuseWithShape`.
        /// </summary>
        public static class Segments_MoveCardToPile
        {
            public static string AttributeFilter => LocalizationManager.GetTranslation("Segments/MoveCardToPile/AttributeFilter", true, 0, true, true, null, null, true);

            public static string AttributeFilterRand => LocalizationManager.GetTranslation("Segments/MoveCardToPile/AttributeFilterRand", true, 0, true, true, null, null, true);

            public static string NoFilter => LocalizationManager.GetTranslation("Segments/MoveCardToPile/NoFilter", true, 0, true, true, null, null, true);

            public static string NoFilterRand => LocalizationManager.GetTranslation("Segments/MoveCardToPile/NoFilterRand", true, 0, true, true, null, null, true);

            public static string NoFilterTop => LocalizationManager.GetTranslation("Segments/MoveCardToPile/NoFilterTop", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// This is the Pile counterpart of `Segments_MoveCardToHand_NoFilter`, a deeper term below
        /// Segments/MoveCardToPile/NoFilter.
        /// </summary>
        public static class Segments_MoveCardToPile_NoFilter
        {
            public static string AndInfuseWithKeyword => LocalizationManager.GetTranslation("Segments/MoveCardToPile/NoFilter/AndInfuseWithKeyword", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// MoveCardToPileMany is its own top-level path with the same four property names as
        /// `Segments_MoveCardToHandMany`.
        /// </summary>
        public static class Segments_MoveCardToPileMany
        {
            public static string AttributeFilter => LocalizationManager.GetTranslation("Segments/MoveCardToPileMany/AttributeFilter", true, 0, true, true, null, null, true);

            public static string AttributeFilterRand => LocalizationManager.GetTranslation("Segments/MoveCardToPileMany/AttributeFilterRand", true, 0, true, true, null, null, true);

            public static string NoFilter => LocalizationManager.GetTranslation("Segments/MoveCardToPileMany/NoFilter", true, 0, true, true, null, null, true);

            public static string NoFilterRand => LocalizationManager.GetTranslation("Segments/MoveCardToPileMany/NoFilterRand", true, 0, true, true, null, null, true);
        }

        /// <summary>
        /// Its only property keys to Segments/Obliterate/ThisCard and, like every getter here,
        /// looks the term up again on each read.
        /// </summary>
        public static class Segments_Obliterate
        {
            public static string ThisCard => LocalizationManager.GetTranslation("Segments/Obliterate/ThisCard", true, 0, true, true, null, null, true);
        }
    }
}
