/*
 * Gives named C# access to the localized terms under the Segments, SelectionSegments and Settings
 * key roots. Each nested static class stands for one key path, with underscores where the key has
 * slashes, and each property passes its full key to I2's LocalizationManager.GetTranslation. Every
 * getter uses the same fixed option arguments, so all these terms get identical right-to-left
 * handling, parameter filling and language choice. No field or cache is kept, so each read does a
 * fresh lookup, and the properties can be read in any order and as often as wanted.
 */
using System;
using UnityEngine;
using I2.Loc;

namespace I2.Loc {
     public static partial class ScriptLocalization {
          /// <summary>
          /// Class and property names are never read at runtime; only the string literal is the
          /// lookup key. For example, Segments_OnBoardDuplicate.Single resolves the term
          /// "Segments/OnBoardDuplicate/Single", so renaming either identifier leaves the looked-up
          /// text unchanged.
          /// </summary>
          public static class Segments_OnBoardDuplicate
          {
               /// <summary>
               /// The literal arguments follow GetTranslation's parameter order: fix text for
               /// right-to-left languages, no maximum line length for that fix (0), leave numbers
               /// unreversed, apply parameter placeholders, no local parameter root object, no
               /// language override so the current language is used, and allow parameters that are
               /// themselves localized.
               /// </summary>
               public static string  Single => LocalizationManager.GetTranslation ("Segments/OnBoardDuplicate/Single", true, 0, true, true, null, null, true);
          }
          /// <summary>
          /// Every class here is a direct member of ScriptLocalization, including the
          /// Segments_OnBoardTrigger_* classes that follow. They are siblings of this one, not
          /// nested inside it, so Segments_OnBoardTrigger exposes only ReinfuseExhaustedRunes.
          /// </summary>
          public static class Segments_OnBoardTrigger
          {
               /// <summary>
               /// An expression-bodied property has no backing field, so this lookup runs on every
               /// read. Two reads with a language change between them return two different strings,
               /// and code that stores the result keeps the old language's text until it reads
               /// again.
               /// </summary>
               public static string  ReinfuseExhaustedRunes => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/ReinfuseExhaustedRunes", true, 0, true, true, null, null, true);
          }
          public static class Segments_OnBoardTrigger_AttackEffect_AdditionalCardDrawn
          {
               /// <summary>
               /// The key has five slash-separated parts. The class name joins the first four with
               /// underscores, and the property supplies the fifth.
               /// </summary>
               public static string  Universal => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/AttackEffect/AdditionalCardDrawn/Universal", true, 0, true, true, null, null, true);
          }
          public static class Segments_OnBoardTrigger_AttackEffect_CardDrawn
          {
               /// <summary>
               /// LowHealth and Universal in the same class are independent keys. A language can
               /// translate one and not the other, and nothing here falls back from one to the
               /// other.
               /// </summary>
               public static string  LowHealth => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/AttackEffect/CardDrawn/LowHealth", true, 0, true, true, null, null, true);
               public static string  Universal => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/AttackEffect/CardDrawn/Universal", true, 0, true, true, null, null, true);
          }
          public static class Segments_OnBoardTrigger_AttackEffect_CardLeftPile
          {
               public static string  Universal => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/AttackEffect/CardLeftPile/Universal", true, 0, true, true, null, null, true);
          }
          public static class Segments_OnBoardTrigger_AttackEffect_SmallSigilPlayed
          {
               /// <summary>
               /// The name LowHealth also appears under CardDrawn above. The two properties share a
               /// name but carry different key strings, so each resolves its own term.
               /// </summary>
               public static string  LowHealth => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/AttackEffect/SmallSigilPlayed/LowHealth", true, 0, true, true, null, null, true);
          }
          public static class Segments_OnBoardTrigger_ChangeSigilPropertiesEffect_CardExhausted
          {
               /// <summary>
               /// Self is one leaf under the ChangeSigilPropertiesEffect/CardExhausted path; the
               /// key is matched as a whole string, not part by part.
               /// </summary>
               public static string  Self => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/ChangeSigilPropertiesEffect/CardExhausted/Self", true, 0, true, true, null, null, true);
          }
          public static class Segments_OnBoardTrigger_DrawEffect
          {
               public static string  StatusApplied => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/DrawEffect/StatusApplied", true, 0, true, true, null, null, true);
          }
          public static class Segments_OnBoardTrigger_RemoveEffect
          {
               /// <summary>
               /// FirstSigilPlayed is the only term this class exposes under the RemoveEffect path.
               /// </summary>
               public static string  FirstSigilPlayed => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/RemoveEffect/FirstSigilPlayed", true, 0, true, true, null, null, true);
          }
          public static class Segments_OnBoardTrigger_SpawnSpiral_WhenSigilPlayed
          {
               /// <summary>
               /// Multiple and Single are separate terms. Nothing in this class picks between them;
               /// whoever reads these properties chooses which wording it needs.
               /// </summary>
               public static string  Multiple => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/SpawnSpiral/WhenSigilPlayed/Multiple", true, 0, true, true, null, null, true);
               public static string  Single => LocalizationManager.GetTranslation ("Segments/OnBoardTrigger/SpawnSpiral/WhenSigilPlayed/Single", true, 0, true, true, null, null, true);
          }
          public static class Segments_RemoveAttributesOnBoard_Self
          {
               /// <summary>
               /// NoRestriction here and in Segments_RemoveAttributesOnBoard_Targeted below differ
               /// only in the Self or Targeted part of the key, so they can be worded differently
               /// per language.
               /// </summary>
               public static string  NoRestriction => LocalizationManager.GetTranslation ("Segments/RemoveAttributesOnBoard/Self/NoRestriction", true, 0, true, true, null, null, true);
          }
          public static class Segments_RemoveAttributesOnBoard_Targeted
          {
               public static string  NoRestriction => LocalizationManager.GetTranslation ("Segments/RemoveAttributesOnBoard/Targeted/NoRestriction", true, 0, true, true, null, null, true);
          }
          public static class Segments_RemoveSigil_WithinRange
          {
               /// <summary>
               /// WithName is a leaf here but a path part in Segments_RemoveSigil_WithName below.
               /// Because every class sits flat, the two never collide.
               /// </summary>
               public static string  WithName => LocalizationManager.GetTranslation ("Segments/RemoveSigil/WithinRange/WithName", true, 0, true, true, null, null, true);
          }
          public static class Segments_RemoveSigil_WithName
          {
               public static string  Multiple => LocalizationManager.GetTranslation ("Segments/RemoveSigil/WithName/Multiple", true, 0, true, true, null, null, true);
          }
          /// <summary>
          /// Single here is a term and also the start of the longer key
          /// "Segments/RepeatEffectsAdjacent/Single/Small". A class cannot hold a nested type and a
          /// property with the same name, so the underscore-joined sibling class lets both be
          /// reached.
          /// </summary>
          public static class Segments_RepeatEffectsAdjacent
          {
               public static string  Multiple => LocalizationManager.GetTranslation ("Segments/RepeatEffectsAdjacent/Multiple", true, 0, true, true, null, null, true);
               public static string  Single => LocalizationManager.GetTranslation ("Segments/RepeatEffectsAdjacent/Single", true, 0, true, true, null, null, true);
          }
          public static class Segments_RepeatEffectsAdjacent_Single
          {
               /// <summary>
               /// Small is reached as Segments_RepeatEffectsAdjacent_Single.Small, not through the
               /// Single string above, which is a plain string property.
               /// </summary>
               public static string  Small => LocalizationManager.GetTranslation ("Segments/RepeatEffectsAdjacent/Single/Small", true, 0, true, true, null, null, true);
          }
          public static class Segments_RuneEffect
          {
               /// <summary>
               /// AttackRune and AttackRuneRange are distinct full keys. The lookup matches the
               /// exact string and never treats one key as a prefix of another.
               /// </summary>
               public static string  AttackRune => LocalizationManager.GetTranslation ("Segments/RuneEffect/AttackRune", true, 0, true, true, null, null, true);
               public static string  AttackRuneRange => LocalizationManager.GetTranslation ("Segments/RuneEffect/AttackRuneRange", true, 0, true, true, null, null, true);
               public static string  ShieldRune => LocalizationManager.GetTranslation ("Segments/RuneEffect/ShieldRune", true, 0, true, true, null, null, true);
          }
          public static class Segments_RuneEffect_ApplyRunes
          {
               /// <summary>
               /// Double, Multiple and Single are three separate terms under ApplyRunes; the choice
               /// among them is made by the caller, not here.
               /// </summary>
               public static string  Double => LocalizationManager.GetTranslation ("Segments/RuneEffect/ApplyRunes/Double", true, 0, true, true, null, null, true);
               public static string  Multiple => LocalizationManager.GetTranslation ("Segments/RuneEffect/ApplyRunes/Multiple", true, 0, true, true, null, null, true);
               public static string  Single => LocalizationManager.GetTranslation ("Segments/RuneEffect/ApplyRunes/Single", true, 0, true, true, null, null, true);
          }
          public static class Segments_SelfClearBoardSigil
          {
               /// <summary>
               /// Each of these three terms is fetched on its own, and reading one never triggers
               /// the lookup of another.
               /// </summary>
               public static string  GreaterThanSize => LocalizationManager.GetTranslation ("Segments/SelfClearBoardSigil/GreaterThanSize", true, 0, true, true, null, null, true);
               public static string  Unconditional => LocalizationManager.GetTranslation ("Segments/SelfClearBoardSigil/Unconditional", true, 0, true, true, null, null, true);
               public static string  WithSingleKeyword => LocalizationManager.GetTranslation ("Segments/SelfClearBoardSigil/WithSingleKeyword", true, 0, true, true, null, null, true);
          }
          public static class Segments_ShapeSwap_InHand
          {
               /// <summary>
               /// Two is the only term this class exposes under the ShapeSwap/InHand path.
               /// </summary>
               public static string  Two => LocalizationManager.GetTranslation ("Segments/ShapeSwap/InHand/Two", true, 0, true, true, null, null, true);
          }
          public static class Segments_ShufflePile
          {
               public static string  Pile => LocalizationManager.GetTranslation ("Segments/ShufflePile/Pile", true, 0, true, true, null, null, true);
          }
          public static class Segments_SpinMoon
          {
               /// <summary>
               /// Only the Clockwise term exists under SpinMoon in this class.
               /// </summary>
               public static string  Clockwise => LocalizationManager.GetTranslation ("Segments/SpinMoon/Clockwise", true, 0, true, true, null, null, true);
          }
          public static class Segments_Spreading
          {
               /// <summary>
               /// Seven terms sit under Spreading. BoardTargetedSingle and SelfSpreadSingle are
               /// also the start of deeper keys, which the next two sibling classes expose.
               /// </summary>
               public static string  BoardTargetedMany => LocalizationManager.GetTranslation ("Segments/Spreading/BoardTargetedMany", true, 0, true, true, null, null, true);
               public static string  BoardTargetedSingle => LocalizationManager.GetTranslation ("Segments/Spreading/BoardTargetedSingle", true, 0, true, true, null, null, true);
               public static string  SelfSpreadMany => LocalizationManager.GetTranslation ("Segments/Spreading/SelfSpreadMany", true, 0, true, true, null, null, true);
               public static string  SelfSpreadMax => LocalizationManager.GetTranslation ("Segments/Spreading/SelfSpreadMax", true, 0, true, true, null, null, true);
               public static string  SelfSpreadSingle => LocalizationManager.GetTranslation ("Segments/Spreading/SelfSpreadSingle", true, 0, true, true, null, null, true);
               public static string  TargetedMany => LocalizationManager.GetTranslation ("Segments/Spreading/TargetedMany", true, 0, true, true, null, null, true);
               public static string  TargetedSingle => LocalizationManager.GetTranslation ("Segments/Spreading/TargetedSingle", true, 0, true, true, null, null, true);
          }
          public static class Segments_Spreading_BoardTargetedSingle
          {
               /// <summary>
               /// Full key "Segments/Spreading/BoardTargetedSingle/ActivateEffects"; it shares only
               /// a prefix with Segments_Spreading.BoardTargetedSingle and is looked up
               /// independently.
               /// </summary>
               public static string  ActivateEffects => LocalizationManager.GetTranslation ("Segments/Spreading/BoardTargetedSingle/ActivateEffects", true, 0, true, true, null, null, true);
          }
          public static class Segments_Spreading_SelfSpreadSingle
          {
               /// <summary>
               /// Full key "Segments/Spreading/SelfSpreadSingle/ThenRemoveIfSize", the deeper
               /// counterpart of Segments_Spreading.SelfSpreadSingle.
               /// </summary>
               public static string  ThenRemoveIfSize => LocalizationManager.GetTranslation ("Segments/Spreading/SelfSpreadSingle/ThenRemoveIfSize", true, 0, true, true, null, null, true);
          }
          public static class Segments_SwapRunes
          {
               /// <summary>
               /// Self is the only term under SwapRunes in the Segments root;
               /// SelectionSegments_SwapRunes below uses a different root and so a different key.
               /// </summary>
               public static string  Self => LocalizationManager.GetTranslation ("Segments/SwapRunes/Self", true, 0, true, true, null, null, true);
          }
          public static class Segments_TakeDamage
          {
               /// <summary>
               /// PlayerDamage is both a term and the parent path of
               /// Segments_TakeDamage_PlayerDamage.Ghost below. Changing this string does not move
               /// Ghost, whose key is written out in full.
               /// </summary>
               public static string  PlayerDamage => LocalizationManager.GetTranslation ("Segments/TakeDamage/PlayerDamage", true, 0, true, true, null, null, true);
          }
          public static class Segments_TakeDamage_PlayerDamage
          {
               public static string  Ghost => LocalizationManager.GetTranslation ("Segments/TakeDamage/PlayerDamage/Ghost", true, 0, true, true, null, null, true);
          }
          public static class Segments_TakeDamage_PlayerDamageSmart
          {
               /// <summary>
               /// PlayerDamageSmart is its own path part; it is not "PlayerDamage" with a suffix as
               /// far as the lookup is concerned.
               /// </summary>
               public static string  SelfSigilSize => LocalizationManager.GetTranslation ("Segments/TakeDamage/PlayerDamageSmart/SelfSigilSize", true, 0, true, true, null, null, true);
          }
          public static class Segments_TakeDamageIfSigilExists
          {
               /// <summary>
               /// TakeDamageIfSigilExists is a separate root part from TakeDamage, so the
               /// PlayerDamage terms under each are unrelated.
               /// </summary>
               public static string  PlayerDamage => LocalizationManager.GetTranslation ("Segments/TakeDamageIfSigilExists/PlayerDamage", true, 0, true, true, null, null, true);
          }
          public static class Segments_TargetedClearBoardSigil
          {
               /// <summary>
               /// Five terms split by count and by the NonHostile or WithKeyword qualifiers; each
               /// is a separate key, so adding a variant means adding both a property and a term.
               /// </summary>
               public static string  Many => LocalizationManager.GetTranslation ("Segments/TargetedClearBoardSigil/Many", true, 0, true, true, null, null, true);
               public static string  ManyNonHostile => LocalizationManager.GetTranslation ("Segments/TargetedClearBoardSigil/ManyNonHostile", true, 0, true, true, null, null, true);
               public static string  Single => LocalizationManager.GetTranslation ("Segments/TargetedClearBoardSigil/Single", true, 0, true, true, null, null, true);
               public static string  SingleNonHostile => LocalizationManager.GetTranslation ("Segments/TargetedClearBoardSigil/SingleNonHostile", true, 0, true, true, null, null, true);
               public static string  SingleWithKeyword => LocalizationManager.GetTranslation ("Segments/TargetedClearBoardSigil/SingleWithKeyword", true, 0, true, true, null, null, true);
          }
          public static class Segments_TriggerFromSetEffects_SingleCharacter_TwoEffects
          {
               /// <summary>
               /// The key has six parts, the deepest in this class set. The class name carries five
               /// of them joined with underscores.
               /// </summary>
               public static string  ThreeCards => LocalizationManager.GetTranslation ("Segments/TriggerFromSetEffects/SingleCharacter/TwoEffects/ThreeCards", true, 0, true, true, null, null, true);
          }
          public static class Segments_TriggerInPileEffects
          {
               /// <summary>
               /// SingleTarget here is also the start of the key exposed by
               /// Segments_TriggerInPileEffects_SingleTarget.Small below, while SingleSmallTarget
               /// is a separate term altogether.
               /// </summary>
               public static string  SingleSmallTarget => LocalizationManager.GetTranslation ("Segments/TriggerInPileEffects/SingleSmallTarget", true, 0, true, true, null, null, true);
               public static string  SingleTarget => LocalizationManager.GetTranslation ("Segments/TriggerInPileEffects/SingleTarget", true, 0, true, true, null, null, true);
          }
          public static class Segments_TriggerInPileEffects_Hand
          {
               /// <summary>
               /// The Hand part makes this a different key from
               /// Segments_TriggerInPileEffects.SingleTarget even though the property name is the
               /// same.
               /// </summary>
               public static string  SingleTarget => LocalizationManager.GetTranslation ("Segments/TriggerInPileEffects/Hand/SingleTarget", true, 0, true, true, null, null, true);
          }
          public static class Segments_TriggerInPileEffects_SingleTarget
          {
               public static string  Small => LocalizationManager.GetTranslation ("Segments/TriggerInPileEffects/SingleTarget/Small", true, 0, true, true, null, null, true);
          }
          public static class Segments_TriggerOnBoardEffects
          {
               /// <summary>
               /// AllSigils and SingleTarget are independent terms; the RuneAndTwoTriggers class
               /// below reuses the SingleTarget leaf under a longer path.
               /// </summary>
               public static string  AllSigils => LocalizationManager.GetTranslation ("Segments/TriggerOnBoardEffects/AllSigils", true, 0, true, true, null, null, true);
               public static string  SingleTarget => LocalizationManager.GetTranslation ("Segments/TriggerOnBoardEffects/SingleTarget", true, 0, true, true, null, null, true);
          }
          public static class Segments_TriggerOnBoardEffects_RuneAndTwoTriggers
          {
               public static string  SingleTarget => LocalizationManager.GetTranslation ("Segments/TriggerOnBoardEffects/RuneAndTwoTriggers/SingleTarget", true, 0, true, true, null, null, true);
          }
          public static class Segments_TurnEndInHand
          {
               /// <summary>
               /// Three separate end-of-turn terms, each looked up on its own read.
               /// </summary>
               public static string  CreateCard => LocalizationManager.GetTranslation ("Segments/TurnEndInHand/CreateCard", true, 0, true, true, null, null, true);
               public static string  PlayerDamage => LocalizationManager.GetTranslation ("Segments/TurnEndInHand/PlayerDamage", true, 0, true, true, null, null, true);
               public static string  PlayerHeal => LocalizationManager.GetTranslation ("Segments/TurnEndInHand/PlayerHeal", true, 0, true, true, null, null, true);
          }
          public static class Segments_TutorOnEvent_OnAdditionalDraw
          {
               /// <summary>
               /// PileToHand appears under OnAdditionalDraw, OnCardDraw and OnCardExhaust. Each of
               /// the three classes carries its own full key, so the three texts are translated
               /// separately.
               /// </summary>
               public static string  PileToHand => LocalizationManager.GetTranslation ("Segments/TutorOnEvent/OnAdditionalDraw/PileToHand", true, 0, true, true, null, null, true);
          }
          public static class Segments_TutorOnEvent_OnCardDraw
          {
               public static string  PileToHand => LocalizationManager.GetTranslation ("Segments/TutorOnEvent/OnCardDraw/PileToHand", true, 0, true, true, null, null, true);
          }
          public static class Segments_TutorOnEvent_OnCardExhaust
          {
               public static string  PileToHand => LocalizationManager.GetTranslation ("Segments/TutorOnEvent/OnCardExhaust/PileToHand", true, 0, true, true, null, null, true);
          }
          public static class Segments_UniversalClearBoardSigil
          {
               /// <summary>
               /// WithRune is a term here and the start of the key read by
               /// Segments_UniversalClearBoardSigil_WithRune.InfuseKeyword below.
               /// </summary>
               public static string  WithKeyword => LocalizationManager.GetTranslation ("Segments/UniversalClearBoardSigil/WithKeyword", true, 0, true, true, null, null, true);
               public static string  WithRune => LocalizationManager.GetTranslation ("Segments/UniversalClearBoardSigil/WithRune", true, 0, true, true, null, null, true);
          }
          public static class Segments_UniversalClearBoardSigil_WithRune
          {
               public static string  InfuseKeyword => LocalizationManager.GetTranslation ("Segments/UniversalClearBoardSigil/WithRune/InfuseKeyword", true, 0, true, true, null, null, true);
          }
          /// <summary>
          /// From here the keys start with the SelectionSegments root. Class names such as
          /// SelectionSegments_RemoveSigil and Segments_RemoveSigil differ in their root part and
          /// resolve to unrelated terms.
          /// </summary>
          public static class SelectionSegments_ActivateCard
          {
               public static string  StandardSingle => LocalizationManager.GetTranslation ("SelectionSegments/ActivateCard/StandardSingle", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_ActivateSigil
          {
               public static string  StandardSingle => LocalizationManager.GetTranslation ("SelectionSegments/ActivateSigil/StandardSingle", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_AddAttribute
          {
               public static string  Targeted => LocalizationManager.GetTranslation ("SelectionSegments/AddAttribute/Targeted", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_AddAttributeOnBoard
          {
               /// <summary>
               /// AddAny and RequireExisting are two separate terms under AddAttributeOnBoard; the
               /// property name alone tells the caller which is read.
               /// </summary>
               public static string  AddAny => LocalizationManager.GetTranslation ("SelectionSegments/AddAttributeOnBoard/AddAny", true, 0, true, true, null, null, true);
               public static string  RequireExisting => LocalizationManager.GetTranslation ("SelectionSegments/AddAttributeOnBoard/RequireExisting", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_AttackEnemy
          {
               public static string  Standard => LocalizationManager.GetTranslation ("SelectionSegments/AttackEnemy/Standard", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_BurnSigil
          {
               public static string  Single => LocalizationManager.GetTranslation ("SelectionSegments/BurnSigil/Single", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_DiscardCard
          {
               /// <summary>
               /// Exile, Standard and TopDeck are three independent DiscardCard terms, each fetched
               /// fresh on every read.
               /// </summary>
               public static string  Exile => LocalizationManager.GetTranslation ("SelectionSegments/DiscardCard/Exile", true, 0, true, true, null, null, true);
               public static string  Standard => LocalizationManager.GetTranslation ("SelectionSegments/DiscardCard/Standard", true, 0, true, true, null, null, true);
               public static string  TopDeck => LocalizationManager.GetTranslation ("SelectionSegments/DiscardCard/TopDeck", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_EditDeck
          {
               /// <summary>
               /// EditDeck offers eight terms split by action and by Single or Many;
               /// SelectionSegments_EditDeck_Generic below adds one more under a deeper path.
               /// </summary>
               public static string  AddCardMany => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/AddCardMany", true, 0, true, true, null, null, true);
               public static string  AddCardSingle => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/AddCardSingle", true, 0, true, true, null, null, true);
               public static string  DuplicateCard => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/DuplicateCard", true, 0, true, true, null, null, true);
               public static string  RemoveCardMany => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/RemoveCardMany", true, 0, true, true, null, null, true);
               public static string  RemoveCardSingle => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/RemoveCardSingle", true, 0, true, true, null, null, true);
               public static string  SwapShapes => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/SwapShapes", true, 0, true, true, null, null, true);
               public static string  TransformCardMany => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/TransformCardMany", true, 0, true, true, null, null, true);
               public static string  TransformCardSingle => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/TransformCardSingle", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_EditDeck_Generic
          {
               public static string  Single => LocalizationManager.GetTranslation ("SelectionSegments/EditDeck/Generic/Single", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_EditSigil
          {
               /// <summary>
               /// Rune and tile edits each come as a Many and a Single term, six keys in all, each
               /// looked up separately.
               /// </summary>
               public static string  AddAttackRuneMany => LocalizationManager.GetTranslation ("SelectionSegments/EditSigil/AddAttackRuneMany", true, 0, true, true, null, null, true);
               public static string  AddAttackRuneSingle => LocalizationManager.GetTranslation ("SelectionSegments/EditSigil/AddAttackRuneSingle", true, 0, true, true, null, null, true);
               public static string  AddShieldRuneMany => LocalizationManager.GetTranslation ("SelectionSegments/EditSigil/AddShieldRuneMany", true, 0, true, true, null, null, true);
               public static string  AddShieldRuneSingle => LocalizationManager.GetTranslation ("SelectionSegments/EditSigil/AddShieldRuneSingle", true, 0, true, true, null, null, true);
               public static string  RemoveTileMany => LocalizationManager.GetTranslation ("SelectionSegments/EditSigil/RemoveTileMany", true, 0, true, true, null, null, true);
               public static string  RemoveTileSingle => LocalizationManager.GetTranslation ("SelectionSegments/EditSigil/RemoveTileSingle", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_GenericSelect
          {
               public static string  SigilSingle => LocalizationManager.GetTranslation ("SelectionSegments/GenericSelect/SigilSingle", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_InfuseCard
          {
               /// <summary>
               /// InfuseCard holds nine terms. AttributeSingle is also the parent path of
               /// SelectionSegments_InfuseCard_AttributeSingle.ThenDiscard below, which is looked
               /// up by its own full key.
               /// </summary>
               public static string  AttackRuneMany => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/AttackRuneMany", true, 0, true, true, null, null, true);
               public static string  AttackRuneSingle => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/AttackRuneSingle", true, 0, true, true, null, null, true);
               public static string  AttributeMany => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/AttributeMany", true, 0, true, true, null, null, true);
               public static string  AttributeSingle => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/AttributeSingle", true, 0, true, true, null, null, true);
               public static string  RunesGeneric => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/RunesGeneric", true, 0, true, true, null, null, true);
               public static string  Shape => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/Shape", true, 0, true, true, null, null, true);
               public static string  ShapeOnBoard => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/ShapeOnBoard", true, 0, true, true, null, null, true);
               public static string  ShieldRuneMany => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/ShieldRuneMany", true, 0, true, true, null, null, true);
               public static string  ShieldRuneSingle => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/ShieldRuneSingle", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_InfuseCard_AttributeSingle
          {
               /// <summary>
               /// Full key "SelectionSegments/InfuseCard/AttributeSingle/ThenDiscard"; it stays
               /// correct even if the AttributeSingle property above is renamed, since only string
               /// literals are matched.
               /// </summary>
               public static string  ThenDiscard => LocalizationManager.GetTranslation ("SelectionSegments/InfuseCard/AttributeSingle/ThenDiscard", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_RemoveAttribute
          {
               public static string  Targeted => LocalizationManager.GetTranslation ("SelectionSegments/RemoveAttribute/Targeted", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_RemoveSigil
          {
               public static string  StandardMany => LocalizationManager.GetTranslation ("SelectionSegments/RemoveSigil/StandardMany", true, 0, true, true, null, null, true);
               public static string  StandardSingle => LocalizationManager.GetTranslation ("SelectionSegments/RemoveSigil/StandardSingle", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_SpreadOnce
          {
               public static string  OnBoard => LocalizationManager.GetTranslation ("SelectionSegments/SpreadOnce/OnBoard", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_SwapRunes
          {
               public static string  Standard => LocalizationManager.GetTranslation ("SelectionSegments/SwapRunes/Standard", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_TopOfPile
          {
               public static string  DiscardSingle => LocalizationManager.GetTranslation ("SelectionSegments/TopOfPile/DiscardSingle", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_TutorMany
          {
               /// <summary>
               /// The property names and key strings here are spelled alike, but only the string
               /// matters: renaming the property keeps the same text, while editing the string
               /// needs the same edit in the term table, or the lookup no longer matches.
               /// </summary>
               public static string  StandardDiscard => LocalizationManager.GetTranslation ("SelectionSegments/TutorMany/StandardDiscard", true, 0, true, true, null, null, true);
               public static string  StandardExhile => LocalizationManager.GetTranslation ("SelectionSegments/TutorMany/StandardExhile", true, 0, true, true, null, null, true);
          }
          public static class SelectionSegments_TutorSingle
          {
               /// <summary>
               /// Six TutorSingle terms; ExhileTopOfDraw, FilterExhile and StandardExhile use the
               /// same spelling in key and name, and the lookup matches that spelling exactly.
               /// </summary>
               public static string  ExhileTopOfDraw => LocalizationManager.GetTranslation ("SelectionSegments/TutorSingle/ExhileTopOfDraw", true, 0, true, true, null, null, true);
               public static string  FilterDiscard => LocalizationManager.GetTranslation ("SelectionSegments/TutorSingle/FilterDiscard", true, 0, true, true, null, null, true);
               public static string  FilterExhile => LocalizationManager.GetTranslation ("SelectionSegments/TutorSingle/FilterExhile", true, 0, true, true, null, null, true);
               public static string  StandardDiscard => LocalizationManager.GetTranslation ("SelectionSegments/TutorSingle/StandardDiscard", true, 0, true, true, null, null, true);
               public static string  StandardDraw => LocalizationManager.GetTranslation ("SelectionSegments/TutorSingle/StandardDraw", true, 0, true, true, null, null, true);
               public static string  StandardExhile => LocalizationManager.GetTranslation ("SelectionSegments/TutorSingle/StandardExhile", true, 0, true, true, null, null, true);
          }
          public static class Settings_Category
          {
               /// <summary>
               /// The Settings root starts here. These four category labels are read through the
               /// same getter pattern and options as the card terms above.
               /// </summary>
               public static string  Audio => LocalizationManager.GetTranslation ("Settings/Category/Audio", true, 0, true, true, null, null, true);
               public static string  Controls => LocalizationManager.GetTranslation ("Settings/Category/Controls", true, 0, true, true, null, null, true);
               public static string  Gameplay => LocalizationManager.GetTranslation ("Settings/Category/Gameplay", true, 0, true, true, null, null, true);
               public static string  Graphics => LocalizationManager.GetTranslation ("Settings/Category/Graphics", true, 0, true, true, null, null, true);
          }
          public static class Settings_Option
          {
               public static string  AmbienceVolume => LocalizationManager.GetTranslation ("Settings/Option/AmbienceVolume", true, 0, true, true, null, null, true);
               public static string  Analytics => LocalizationManager.GetTranslation ("Settings/Option/Analytics", true, 0, true, true, null, null, true);
               public static string  BlueprintReordering => LocalizationManager.GetTranslation ("Settings/Option/BlueprintReordering", true, 0, true, true, null, null, true);
               /// <summary>
               /// BlueprintReorderingDesc is its own term, not derived from BlueprintReordering, so
               /// the label and its description can be changed separately.
               /// </summary>
               public static string  BlueprintReorderingDesc => LocalizationManager.GetTranslation ("Settings/Option/BlueprintReorderingDesc", true, 0, true, true, null, null, true);
               public static string  EndRun => LocalizationManager.GetTranslation ("Settings/Option/EndRun", true, 0, true, true, null, null, true);
               public static string  FastMode => LocalizationManager.GetTranslation ("Settings/Option/FastMode", true, 0, true, true, null, null, true);
               public static string  Haptics => LocalizationManager.GetTranslation ("Settings/Option/Haptics", true, 0, true, true, null, null, true);
               public static string  LargeTextMode => LocalizationManager.GetTranslation ("Settings/Option/LargeTextMode", true, 0, true, true, null, null, true);
               public static string  MasterVolume => LocalizationManager.GetTranslation ("Settings/Option/MasterVolume", true, 0, true, true, null, null, true);
               public static string  MusicVolume => LocalizationManager.GetTranslation ("Settings/Option/MusicVolume", true, 0, true, true, null, null, true);
               public static string  MuteAudioUnfocused => LocalizationManager.GetTranslation ("Settings/Option/MuteAudioUnfocused", true, 0, true, true, null, null, true);
               public static string  QuitGame => LocalizationManager.GetTranslation ("Settings/Option/QuitGame", true, 0, true, true, null, null, true);
               public static string  ReduceMotion => LocalizationManager.GetTranslation ("Settings/Option/ReduceMotion", true, 0, true, true, null, null, true);
               public static string  ReplayTutorialButton => LocalizationManager.GetTranslation ("Settings/Option/ReplayTutorialButton", true, 0, true, true, null, null, true);
               public static string  Resolution => LocalizationManager.GetTranslation ("Settings/Option/Resolution", true, 0, true, true, null, null, true);
               public static string  SFXVolume => LocalizationManager.GetTranslation ("Settings/Option/SFXVolume", true, 0, true, true, null, null, true);
               public static string  Screenshake => LocalizationManager.GetTranslation ("Settings/Option/Screenshake", true, 0, true, true, null, null, true);
               public static string  SettingsPreset => LocalizationManager.GetTranslation ("Settings/Option/SettingsPreset", true, 0, true, true, null, null, true);
               /// <summary>
               /// SettingsPreset0 to SettingsPreset3 are four separate properties with no indexer,
               /// so code holding a preset number has to map each value to the matching property
               /// itself.
               /// </summary>
               public static string  SettingsPreset0 => LocalizationManager.GetTranslation ("Settings/Option/SettingsPreset0", true, 0, true, true, null, null, true);
               public static string  SettingsPreset1 => LocalizationManager.GetTranslation ("Settings/Option/SettingsPreset1", true, 0, true, true, null, null, true);
               public static string  SettingsPreset2 => LocalizationManager.GetTranslation ("Settings/Option/SettingsPreset2", true, 0, true, true, null, null, true);
               public static string  SettingsPreset3 => LocalizationManager.GetTranslation ("Settings/Option/SettingsPreset3", true, 0, true, true, null, null, true);
               public static string  WindowMode => LocalizationManager.GetTranslation ("Settings/Option/WindowMode", true, 0, true, true, null, null, true);
          }
          public static class Settings_WindowMode
          {
               /// <summary>
               /// Borderless, Fullscreen and Windowed are three independent terms; nothing in this
               /// class links them to any window setting.
               /// </summary>
               public static string  Borderless => LocalizationManager.GetTranslation ("Settings/WindowMode/Borderless", true, 0, true, true, null, null, true);
               public static string  Fullscreen => LocalizationManager.GetTranslation ("Settings/WindowMode/Fullscreen", true, 0, true, true, null, null, true);
               public static string  Windowed => LocalizationManager.GetTranslation ("Settings/WindowMode/Windowed", true, 0, true, true, null, null, true);
          }
     }
}
