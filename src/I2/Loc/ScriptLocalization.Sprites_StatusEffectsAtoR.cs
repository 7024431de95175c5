/*
 * Exposes localized strings as static read-only properties, each of which passes one fixed term
 * key to the I2 Localization LocalizationManager and returns the translation it resolves. The
 * nested Sprites class covers keys under the Sprites category. Each StatusEffects_ class groups
 * the Name and Description keys of one status effect under StatusEffects/<effect>/. Nothing is
 * cached or stored here, so every read is a fresh lookup that reflects the language
 * LocalizationManager holds at that moment. A caller that keeps a returned string keeps only the
 * text of the language that was current when it read it.
 */
using UnityEngine;

namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        #region Automatic Scripts

        public static partial class Sprites
        {

            /// <summary>
            /// The string literal, not the property name, decides what is looked up. Renaming
            /// AttCursed still asks for Sprites/AttCursed, while editing the literal makes the
            /// getter request a different term. The result for a term absent from the loaded
            /// sources is whatever GetTranslation returns for an unknown key.
            /// </summary>
            public static string AttCursed {
            	// The getter body runs on every access. Reading AttCursed twice calls
            	// GetTranslation twice, and the two results can differ if the language was
            	// switched between the reads.
            	get { return LocalizationManager.GetTranslation("Sprites/AttCursed" ); }
            }

            /// <summary>
            /// Every key in Sprites is the literal prefix Sprites/ followed by the exact property
            /// name, as AttDecay reads Sprites/AttDecay. Keeping that pairing lets a maintainer go
            /// from a property to its term and back without searching.
            /// </summary>
            public static string AttDecay {
            	get { return LocalizationManager.GetTranslation("Sprites/AttDecay" ); }
            }

            public static string AttDepleted {
            	get { return LocalizationManager.GetTranslation("Sprites/AttDepleted" ); }
            }

            public static string AttDurable {
            	get { return LocalizationManager.GetTranslation("Sprites/AttDurable" ); }
            }

            public static string AttEager {
            	get { return LocalizationManager.GetTranslation("Sprites/AttEager" ); }
            }

            public static string AttEternal {
            	get { return LocalizationManager.GetTranslation("Sprites/AttEternal" ); }
            }

            public static string AttEverbound {
            	get { return LocalizationManager.GetTranslation("Sprites/AttEverbound" ); }
            }

            public static string AttExhalted {
            	get { return LocalizationManager.GetTranslation("Sprites/AttExhalted" ); }
            }

            public static string AttFragile {
            	get { return LocalizationManager.GetTranslation("Sprites/AttFragile" ); }
            }

            public static string AttGhost {
            	get { return LocalizationManager.GetTranslation("Sprites/AttGhost" ); }
            }

            public static string AttHostile {
            	get { return LocalizationManager.GetTranslation("Sprites/AttHostile" ); }
            }

            public static string AttImmutable {
            	get { return LocalizationManager.GetTranslation("Sprites/AttImmutable" ); }
            }

            public static string AttInherent {
            	get { return LocalizationManager.GetTranslation("Sprites/AttInherent" ); }
            }

            public static string AttLocked {
            	get { return LocalizationManager.GetTranslation("Sprites/AttLocked" ); }
            }

            public static string AttMultistrike {
            	get { return LocalizationManager.GetTranslation("Sprites/AttMultistrike" ); }
            }

            public static string AttMutating {
            	get { return LocalizationManager.GetTranslation("Sprites/AttMutating" ); }
            }

            public static string AttNoRemoval {
            	get { return LocalizationManager.GetTranslation("Sprites/AttNoRemoval" ); }
            }

            public static string AttOvereager {
            	get { return LocalizationManager.GetTranslation("Sprites/AttOvereager" ); }
            }

            public static string AttOverprepared {
            	get { return LocalizationManager.GetTranslation("Sprites/AttOverprepared" ); }
            }

            public static string AttPersist {
            	get { return LocalizationManager.GetTranslation("Sprites/AttPersist" ); }
            }

            public static string AttPower {
            	get { return LocalizationManager.GetTranslation("Sprites/AttPower" ); }
            }

            public static string AttPriority {
            	get { return LocalizationManager.GetTranslation("Sprites/AttPriority" ); }
            }

            public static string AttResonate {
            	get { return LocalizationManager.GetTranslation("Sprites/AttResonate" ); }
            }

            public static string AttRetain {
            	get { return LocalizationManager.GetTranslation("Sprites/AttRetain" ); }
            }

            public static string AttRunefade {
            	get { return LocalizationManager.GetTranslation("Sprites/AttRunefade" ); }
            }

            public static string AttRunestorm {
            	get { return LocalizationManager.GetTranslation("Sprites/AttRunestorm" ); }
            }

            public static string AttShieldBoost {
            	get { return LocalizationManager.GetTranslation("Sprites/AttShieldBoost" ); }
            }

            public static string AttStatusFocus {
            	get { return LocalizationManager.GetTranslation("Sprites/AttStatusFocus" ); }
            }

            public static string AttSteadfast {
            	get { return LocalizationManager.GetTranslation("Sprites/AttSteadfast" ); }
            }

            /// <summary>
            /// Like every member of Sprites, this returns the translated string stored for its
            /// term, not an image or asset. Turning that string into something drawn is left to
            /// whatever code reads the property.
            /// </summary>
            public static string CardIcon {
            	get { return LocalizationManager.GetTranslation("Sprites/CardIcon" ); }
            }

            /// <summary>
            /// The key keeps the upper-case, underscored form of the property name exactly,
            /// following the same prefix-plus-name rule as the other Sprites entries.
            /// </summary>
            public static string DISCORD_LOGO {
            	get { return LocalizationManager.GetTranslation("Sprites/DISCORD_LOGO" ); }
            }

            public static string IconInfinity {
            	get { return LocalizationManager.GetTranslation("Sprites/IconInfinity" ); }
            }

            /// <summary>
            /// The Intent keys run from IntentAddCardSymbol to IntentUnknownSymbol, nine entries in
            /// all, each a separate term. Reading a new intent through this class therefore needs
            /// both a term in the localization source and a matching property here carrying its
            /// key.
            /// </summary>
            public static string IntentAddCardSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentAddCardSymbol" ); }
            }

            public static string IntentAttackSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentAttackSymbol" ); }
            }

            public static string IntentBuffSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentBuffSymbol" ); }
            }

            public static string IntentCastSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentCastSymbol" ); }
            }

            public static string IntentHealSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentHealSymbol" ); }
            }

            public static string IntentMoonSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentMoonSymbol" ); }
            }

            public static string IntentStunnedSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentStunnedSymbol" ); }
            }

            public static string IntentSummonSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentSummonSymbol" ); }
            }

            public static string IntentUnknownSymbol {
            	get { return LocalizationManager.GetTranslation("Sprites/IntentUnknownSymbol" ); }
            }

            /// <summary>
            /// The Map keys form a group of eight, from MapAddCards to MapUnknown. As with the
            /// intents, each entry is looked up on its own, and none is derived from another.
            /// </summary>
            public static string MapAddCards {
            	get { return LocalizationManager.GetTranslation("Sprites/MapAddCards" ); }
            }

            public static string MapBoss {
            	get { return LocalizationManager.GetTranslation("Sprites/MapBoss" ); }
            }

            public static string MapCombat {
            	get { return LocalizationManager.GetTranslation("Sprites/MapCombat" ); }
            }

            public static string MapHardCombat {
            	get { return LocalizationManager.GetTranslation("Sprites/MapHardCombat" ); }
            }

            public static string MapHeal {
            	get { return LocalizationManager.GetTranslation("Sprites/MapHeal" ); }
            }

            public static string MapRune {
            	get { return LocalizationManager.GetTranslation("Sprites/MapRune" ); }
            }

            public static string MapTrashCards {
            	get { return LocalizationManager.GetTranslation("Sprites/MapTrashCards" ); }
            }

            public static string MapUnknown {
            	get { return LocalizationManager.GetTranslation("Sprites/MapUnknown" ); }
            }

            public static string RuneAttack {
            	get { return LocalizationManager.GetTranslation("Sprites/RuneAttack" ); }
            }

            public static string RuneShield {
            	get { return LocalizationManager.GetTranslation("Sprites/RuneShield" ); }
            }

            /// <summary>
            /// Entries follow ordinal string order of their names, where upper-case letters compare
            /// lower than lower-case ones. That is why STEAM_LOGO, with 'T' after "S", comes before
            /// SkipIcon, with 'k' after "S", and SkipIcon before StatusAdditionalSigils.
            /// </summary>
            public static string STEAM_LOGO {
            	get { return LocalizationManager.GetTranslation("Sprites/STEAM_LOGO" ); }
            }

            public static string SkipIcon {
            	get { return LocalizationManager.GetTranslation("Sprites/SkipIcon" ); }
            }

            /// <summary>
            /// Status sprite keys are separate terms from the StatusEffects keys further down.
            /// StatusBleed reads Sprites/StatusBleed, while StatusEffects_Bleed.Name reads
            /// StatusEffects/Bleed/Name, so changing one translation leaves the other untouched.
            /// </summary>
            public static string StatusAdditionalSigils {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusAdditionalSigils" ); }
            }

            /// <summary>
            /// Many status sprite keys equal "Status" plus the segment used by a StatusEffects_
            /// class. StatusB3Summoned here pairs with the B3Summoned segment in
            /// StatusEffects/B3Summoned/Name, but that pairing exists only in the literals and is
            /// not enforced anywhere.
            /// </summary>
            public static string StatusB3Summoned {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusB3Summoned" ); }
            }

            public static string StatusB4HandBlockingBoard {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusB4HandBlockingBoard" ); }
            }

            public static string StatusB4Invincible {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusB4Invincible" ); }
            }

            public static string StatusB4RevivingHand {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusB4RevivingHand" ); }
            }

            public static string StatusBleed {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusBleed" ); }
            }

            public static string StatusBleedOverTime {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusBleedOverTime" ); }
            }

            public static string StatusBuffAttackCount {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusBuffAttackCount" ); }
            }

            public static string StatusBuffAttackPower {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusBuffAttackPower" ); }
            }

            public static string StatusBuffAttackPowerShared {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusBuffAttackPowerShared" ); }
            }

            public static string StatusBuffDefense {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusBuffDefense" ); }
            }

            public static string StatusBuffRunes {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusBuffRunes" ); }
            }

            public static string StatusCardOnDamage {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusCardOnDamage" ); }
            }

            public static string StatusDeath {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusDeath" ); }
            }

            public static string StatusDebuffDefense {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusDebuffDefense" ); }
            }

            public static string StatusExposedOverTime {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusExposedOverTime" ); }
            }

            public static string StatusExtraSigilSize {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusExtraSigilSize" ); }
            }

            public static string StatusGapingWound {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusGapingWound" ); }
            }

            public static string StatusHasSummonedMoon {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusHasSummonedMoon" ); }
            }

            public static string StatusImpervious {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusImpervious" ); }
            }

            public static string StatusKillNotRequired {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusKillNotRequired" ); }
            }

            public static string StatusLifeStealer {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusLifeStealer" ); }
            }

            public static string StatusLockedCards {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusLockedCards" ); }
            }

            public static string StatusMending {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusMending" ); }
            }

            public static string StatusMimic {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusMimic" ); }
            }

            public static string StatusMoonshatter {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusMoonshatter" ); }
            }

            public static string StatusOldBleed {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusOldBleed" ); }
            }

            public static string StatusOmen {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusOmen" ); }
            }

            public static string StatusRegen {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusRegen" ); }
            }

            public static string StatusRunefadeCards {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusRunefadeCards" ); }
            }

            public static string StatusRupture {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusRupture" ); }
            }

            public static string StatusShapeRandomization {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusShapeRandomization" ); }
            }

            public static string StatusSlimeSplit {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusSlimeSplit" ); }
            }

            public static string StatusStolenCard {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusStolenCard" ); }
            }

            public static string StatusStolenMaxHealth {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusStolenMaxHealth" ); }
            }

            public static string StatusStrengthOverTime {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusStrengthOverTime" ); }
            }

            /// <summary>
            /// StatusSummonedMoon, StatusHasSummonedMoon and IntentMoonSymbol are three independent
            /// keys. Each resolves on its own, so a caller that needs more than one of them reads
            /// each property separately.
            /// </summary>
            public static string StatusSummonedMoon {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusSummonedMoon" ); }
            }

            public static string StatusTakeDoubleDamage {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusTakeDoubleDamage" ); }
            }

            public static string StatusTempBuffDamage {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusTempBuffDamage" ); }
            }

            public static string StatusTempBuffDefense {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusTempBuffDefense" ); }
            }

            public static string StatusTempDebuffDefense {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusTempDebuffDefense" ); }
            }

            public static string StatusTemporaryWeak {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusTemporaryWeak" ); }
            }

            public static string StatusUnknown {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusUnknown" ); }
            }

            public static string StatusWeak {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusWeak" ); }
            }

            public static string StatusWeakOnDamage {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusWeakOnDamage" ); }
            }

            public static string StatusWound {
            	get { return LocalizationManager.GetTranslation("Sprites/StatusWound" ); }
            }

            public static string TimerIcon {
            	get { return LocalizationManager.GetTranslation("Sprites/TimerIcon" ); }
            }

            /// <summary>
            /// The Trigger keys are twelve entries, from TriggerAdjacent to TriggerTurnStart. They
            /// end the Sprites class, and their position follows the same ordinal ordering noted
            /// above.
            /// </summary>
            public static string TriggerAdjacent {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerAdjacent" ); }
            }

            public static string TriggerAshen {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerAshen" ); }
            }

            public static string TriggerBoardFilled {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerBoardFilled" ); }
            }

            public static string TriggerCast {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerCast" ); }
            }

            public static string TriggerDiscard {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerDiscard" ); }
            }

            public static string TriggerOnBoard {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerOnBoard" ); }
            }

            public static string TriggerOnExpire {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerOnExpire" ); }
            }

            public static string TriggerOnSpread {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerOnSpread" ); }
            }

            public static string TriggerOverlap {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerOverlap" ); }
            }

            public static string TriggerTakeDamage {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerTakeDamage" ); }
            }

            public static string TriggerTurnEnd {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerTurnEnd" ); }
            }

            /// <summary>
            /// As with the other Sprites members, this getter only forwards its literal; the
            /// property has no setter, so a translation can change only through the localization
            /// source, never through this class.
            /// </summary>
            public static string TriggerTurnStart {
            	get { return LocalizationManager.GetTranslation("Sprites/TriggerTurnStart" ); }
            }
        }

        /// <summary>
        /// Each StatusEffects_ class flattens a two-level key into a class name. The part after
        /// StatusEffects_ is the middle segment, so B3Summoned gives
        /// StatusEffects/B3Summoned/Description and StatusEffects/B3Summoned/Name. These classes
        /// are not partial and sit directly inside ScriptLocalization, so they are reached as
        /// ScriptLocalization.StatusEffects_B3Summoned.Name rather than through a StatusEffects
        /// parent.
        /// </summary>
        public static class StatusEffects_B3Summoned
        {

            /// <summary>
            /// Description and Name are fetched independently. Showing both costs two lookups, and
            /// if one of the two terms is absent, the other still resolves on its own.
            /// </summary>
            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/B3Summoned/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/B3Summoned/Name" ); }
            }
        }

        /// <summary>
        /// The matching sprite key is Sprites/StatusB4HandBlockingBoard, which again is a separate
        /// term from the two keys under StatusEffects/B4HandBlockingBoard/.
        /// </summary>
        public static class StatusEffects_B4HandBlockingBoard
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/B4HandBlockingBoard/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/B4HandBlockingBoard/Name" ); }
            }
        }

        public static class StatusEffects_B4Invincible
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/B4Invincible/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/B4Invincible/Name" ); }
            }
        }

        public static class StatusEffects_B4RevivingHand
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/B4RevivingHand/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/B4RevivingHand/Name" ); }
            }
        }

        /// <summary>
        /// Here the underscore belongs to the effect segment itself: the key is
        /// StatusEffects/B4RevivingHand_Updated/Description, not a deeper level. The class name
        /// alone therefore cannot show where a segment boundary falls, and the literal is what
        /// counts.
        /// </summary>
        public static class StatusEffects_B4RevivingHand_Updated
        {

            public static string Description {
            	// This class exposes only Description. Any name shown beside this text has to come
            	// from another key, such as StatusEffects/B4RevivingHand/Name.
            	get { return LocalizationManager.GetTranslation("StatusEffects/B4RevivingHand_Updated/Description" ); }
            }
        }

        public static class StatusEffects_Bleed
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Bleed/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Bleed/Name" ); }
            }
        }

        public static class StatusEffects_BleedOverTime
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BleedOverTime/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BleedOverTime/Name" ); }
            }
        }

        /// <summary>
        /// The effect segment is BuffAttack, while the closest sprite key is
        /// Sprites/StatusBuffAttackPower. The two categories are keyed independently, so neither
        /// key can be built from the other by adding or removing "Status".
        /// </summary>
        public static class StatusEffects_BuffAttack
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffAttack/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffAttack/Name" ); }
            }
        }

        /// <summary>
        /// This segment and the sprite key Sprites/StatusBuffAttackCount do follow the "Status"
        /// plus segment pattern, unlike BuffAttack above.
        /// </summary>
        public static class StatusEffects_BuffAttackCount
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffAttackCount/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffAttackCount/Name" ); }
            }
        }

        /// <summary>
        /// The effect segment BuffAttackShared corresponds by name to the sprite key
        /// Sprites/StatusBuffAttackPowerShared, which carries an extra "Power". A lookup built by
        /// string rules would miss it, so the literal keys must be used as written.
        /// </summary>
        public static class StatusEffects_BuffAttackShared
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffAttackShared/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffAttackShared/Name" ); }
            }
        }

        public static class StatusEffects_BuffDefense
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffDefense/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffDefense/Name" ); }
            }
        }

        public static class StatusEffects_BuffRunes
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffRunes/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/BuffRunes/Name" ); }
            }
        }

        public static class StatusEffects_CardOnDamage
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/CardOnDamage/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/CardOnDamage/Name" ); }
            }
        }

        public static class StatusEffects_Death
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Death/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Death/Name" ); }
            }
        }

        public static class StatusEffects_DebuffAttack
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/DebuffAttack/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/DebuffAttack/Name" ); }
            }
        }

        public static class StatusEffects_DebuffDefense
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/DebuffDefense/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/DebuffDefense/Name" ); }
            }
        }

        public static class StatusEffects_ExposedOverTime
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/ExposedOverTime/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/ExposedOverTime/Name" ); }
            }
        }

        /// <summary>
        /// The effect segment is ExtraSigils, while the sprite list holds
        /// Sprites/StatusAdditionalSigils and Sprites/StatusExtraSigilSize. Only the second of
        /// these follows the "Status" plus segment pattern, and it belongs to
        /// StatusEffects_ExtraSigilSize below.
        /// </summary>
        public static class StatusEffects_ExtraSigils
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/ExtraSigils/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/ExtraSigils/Name" ); }
            }
        }

        /// <summary>
        /// Both keys here and Sprites/StatusExtraSigilSize share the ExtraSigilSize segment, so
        /// this is one of the pairs where the sprite key can be read off the effect segment.
        /// </summary>
        public static class StatusEffects_ExtraSigilSize
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/ExtraSigilSize/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/ExtraSigilSize/Name" ); }
            }
        }

        /// <summary>
        /// This class holds only a Name key and no Description. Code that reads Description for
        /// every effect cannot treat FullyBlocked the same way through this class.
        /// </summary>
        public static class StatusEffects_FullyBlocked
        {

            /// <summary>
            /// Resolves StatusEffects/FullyBlocked/Name on each read, like the other Name getters.
            /// </summary>
            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/FullyBlocked/Name" ); }
            }
        }

        public static class StatusEffects_GapingWound
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/GapingWound/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/GapingWound/Name" ); }
            }
        }

        public static class StatusEffects_HasSummonedMoon
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/HasSummonedMoon/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/HasSummonedMoon/Name" ); }
            }
        }

        /// <summary>
        /// Sprites/StatusImpervious pairs by name with the Impervious segment used here, but the
        /// three terms are still separate entries that are translated and looked up one at a time.
        /// </summary>
        public static class StatusEffects_Impervious
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Impervious/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Impervious/Name" ); }
            }
        }

        public static class StatusEffects_KillNotRequired
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/KillNotRequired/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/KillNotRequired/Name" ); }
            }
        }

        public static class StatusEffects_LifeStealer
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/LifeStealer/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/LifeStealer/Name" ); }
            }
        }

        public static class StatusEffects_LockedCards
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/LockedCards/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/LockedCards/Name" ); }
            }
        }

        public static class StatusEffects_Mending
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Mending/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Mending/Name" ); }
            }
        }

        public static class StatusEffects_Mimic
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Mimic/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Mimic/Name" ); }
            }
        }

        /// <summary>
        /// The sprite key Sprites/StatusMoonshatter pairs with this Moonshatter segment.
        /// Sprites/StatusSummonedMoon and Sprites/StatusHasSummonedMoon are distinct terms and do
        /// not feed into these two keys.
        /// </summary>
        public static class StatusEffects_Moonshatter
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Moonshatter/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Moonshatter/Name" ); }
            }
        }

        public static class StatusEffects_Omen
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Omen/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Omen/Name" ); }
            }
        }

        public static class StatusEffects_Regen
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Regen/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Regen/Name" ); }
            }
        }

        /// <summary>
        /// Three keys carry Runefade in their names: Sprites/AttRunefade,
        /// Sprites/StatusRunefadeCards and the StatusEffects/RunefadeCards/ pair here. Each is
        /// looked up on its own, with no link between them in this code.
        /// </summary>
        public static class StatusEffects_RunefadeCards
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/RunefadeCards/Description" ); }
            }

            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/RunefadeCards/Name" ); }
            }
        }

        /// <summary>
        /// Rupture is keyed the same way as the other effects. Its sprite key is
        /// Sprites/StatusRupture, and its text keys are StatusEffects/Rupture/Description and
        /// StatusEffects/Rupture/Name.
        /// </summary>
        public static class StatusEffects_Rupture
        {

            public static string Description {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Rupture/Description" ); }
            }

            /// <summary>
            /// Like every getter in this class, it returns the lookup result unchanged, with no
            /// fallback text or trimming applied here.
            /// </summary>
            public static string Name {
            	get { return LocalizationManager.GetTranslation("StatusEffects/Rupture/Name" ); }
            }
        }

        #endregion
    }
}
