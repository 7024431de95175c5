/*
 * Holds string keys that name localization terms, one nested static class per term category. Code
 * reads a constant and passes the string to a lookup in the I2.Loc namespace. Each class name is
 * its category path with every '/' written as '_', and each value is that path, a '/', and the
 * constant's own name: StatusEffects_Bleed.Name holds "StatusEffects/Bleed/Name". There are no
 * methods, no shared state and no required call order. The one rule is that each string matches a
 * term that exists in the localization data. The members are const, so their values are copied
 * into calling code at compile time, and changing a string means rebuilding those callers.
 */
namespace I2.Loc
{
    public static partial class ScriptTerms
    {
        /// <summary>
        /// Keys in the "Sprites" category. Each value is "Sprites/" followed by the field name
        /// exactly, case included, so Sprites.AttAshen looks up "Sprites/AttAshen". Nothing here
        /// ties a key to an image; a key only resolves if a term with that exact path exists in the
        /// data.
        /// </summary>
        public static class Sprites
        {
            /// <summary>
            /// The Att prefix on AttAshen through AttSteadfast is plain text inside each term name.
            /// No code here builds these keys from the prefix, so a new entry needs its own
            /// constant holding the full path.
            /// </summary>
            public const string AttAshen = "Sprites/AttAshen";
            public const string AttBurn = "Sprites/AttBurn";
            public const string AttCursed = "Sprites/AttCursed";
            public const string AttDecay = "Sprites/AttDecay";
            public const string AttDepleted = "Sprites/AttDepleted";
            public const string AttDurable = "Sprites/AttDurable";
            public const string AttEager = "Sprites/AttEager";
            public const string AttEternal = "Sprites/AttEternal";
            public const string AttEverbound = "Sprites/AttEverbound";
            public const string AttExhalted = "Sprites/AttExhalted";
            public const string AttFragile = "Sprites/AttFragile";
            public const string AttGhost = "Sprites/AttGhost";
            public const string AttHostile = "Sprites/AttHostile";
            public const string AttImmutable = "Sprites/AttImmutable";
            public const string AttInherent = "Sprites/AttInherent";
            public const string AttLocked = "Sprites/AttLocked";
            public const string AttMultistrike = "Sprites/AttMultistrike";
            public const string AttMutating = "Sprites/AttMutating";
            public const string AttNoRemoval = "Sprites/AttNoRemoval";
            public const string AttOvereager = "Sprites/AttOvereager";
            public const string AttOverprepared = "Sprites/AttOverprepared";
            public const string AttPersist = "Sprites/AttPersist";
            public const string AttPower = "Sprites/AttPower";
            public const string AttPriority = "Sprites/AttPriority";
            public const string AttResonate = "Sprites/AttResonate";
            public const string AttRetain = "Sprites/AttRetain";
            public const string AttRunefade = "Sprites/AttRunefade";
            public const string AttRunestorm = "Sprites/AttRunestorm";
            public const string AttShieldBoost = "Sprites/AttShieldBoost";
            public const string AttStatusFocus = "Sprites/AttStatusFocus";
            public const string AttSteadfast = "Sprites/AttSteadfast";
            /// <summary>
            /// CardIcon, IconInfinity, SkipIcon and TimerIcon put the word Icon in different
            /// places. Each key is spelled only by its own field name, so a search for one spelling
            /// pattern misses the others.
            /// </summary>
            public const string CardIcon = "Sprites/CardIcon";
            /// <summary>
            /// This key and STEAM_LOGO use upper case with underscores, and the string copies the
            /// field name exactly. Renaming the field changes nothing at run time, but editing the
            /// string changes which term is fetched.
            /// </summary>
            public const string DISCORD_LOGO = "Sprites/DISCORD_LOGO";
            public const string IconInfinity = "Sprites/IconInfinity";
            /// <summary>
            /// IntentUnknownSymbol is an ordinary constant like its neighbours. Nothing here puts
            /// it in place of another Intent key when that term is missing; any such choice is made
            /// by the caller.
            /// </summary>
            public const string IntentAddCardSymbol = "Sprites/IntentAddCardSymbol";
            public const string IntentAttackSymbol = "Sprites/IntentAttackSymbol";
            public const string IntentBuffSymbol = "Sprites/IntentBuffSymbol";
            public const string IntentCastSymbol = "Sprites/IntentCastSymbol";
            public const string IntentHealSymbol = "Sprites/IntentHealSymbol";
            public const string IntentMoonSymbol = "Sprites/IntentMoonSymbol";
            public const string IntentStunnedSymbol = "Sprites/IntentStunnedSymbol";
            public const string IntentSummonSymbol = "Sprites/IntentSummonSymbol";
            public const string IntentUnknownSymbol = "Sprites/IntentUnknownSymbol";
            /// <summary>
            /// MapUnknown, IntentUnknownSymbol and StatusUnknown are three separate term paths, and
            /// each must exist in the data on its own.
            /// </summary>
            public const string MapAddCards = "Sprites/MapAddCards";
            public const string MapBoss = "Sprites/MapBoss";
            public const string MapCombat = "Sprites/MapCombat";
            public const string MapHardCombat = "Sprites/MapHardCombat";
            public const string MapHeal = "Sprites/MapHeal";
            public const string MapRune = "Sprites/MapRune";
            public const string MapTrashCards = "Sprites/MapTrashCards";
            public const string MapUnknown = "Sprites/MapUnknown";
            /// <summary>
            /// These differ from Triggers.AttackRune and Triggers.ShieldRune further down in both
            /// category and word order. "Sprites/RuneAttack" and "Triggers/AttackRune" cannot be
            /// built from each other by swapping the category.
            /// </summary>
            public const string RuneAttack = "Sprites/RuneAttack";
            public const string RuneShield = "Sprites/RuneShield";
            public const string STEAM_LOGO = "Sprites/STEAM_LOGO";
            public const string SkipIcon = "Sprites/SkipIcon";
            /// <summary>
            /// The Status keys do not map one to one onto the StatusEffects_* classes below. This
            /// key says AdditionalSigils, while the matching-looking category is
            /// "StatusEffects/ExtraSigils". StatusBuffAttackPower sits beside the category
            /// BuffAttack. Code that pairs an effect's text with its sprite therefore has to hold
            /// both constants rather than derive one from the other.
            /// </summary>
            public const string StatusAdditionalSigils = "Sprites/StatusAdditionalSigils";
            /// <summary>
            /// Segments such as B3 and B4 go into the key verbatim; "Sprites/StatusB3Summoned"
            /// matches the field name character for character.
            /// </summary>
            public const string StatusB3Summoned = "Sprites/StatusB3Summoned";
            public const string StatusB4HandBlockingBoard = "Sprites/StatusB4HandBlockingBoard";
            public const string StatusB4Invincible = "Sprites/StatusB4Invincible";
            public const string StatusB4RevivingHand = "Sprites/StatusB4RevivingHand";
            /// <summary>
            /// StatusBleed, StatusBleedOverTime and StatusOldBleed are three distinct keys. The
            /// shared word in their names creates no link between them in this code.
            /// </summary>
            public const string StatusBleed = "Sprites/StatusBleed";
            public const string StatusBleedOverTime = "Sprites/StatusBleedOverTime";
            public const string StatusBuffAttackCount = "Sprites/StatusBuffAttackCount";
            public const string StatusBuffAttackPower = "Sprites/StatusBuffAttackPower";
            public const string StatusBuffAttackPowerShared = "Sprites/StatusBuffAttackPowerShared";
            public const string StatusBuffDefense = "Sprites/StatusBuffDefense";
            public const string StatusBuffRunes = "Sprites/StatusBuffRunes";
            public const string StatusCardOnDamage = "Sprites/StatusCardOnDamage";
            public const string StatusDeath = "Sprites/StatusDeath";
            public const string StatusDebuffDefense = "Sprites/StatusDebuffDefense";
            public const string StatusExposedOverTime = "Sprites/StatusExposedOverTime";
            public const string StatusExtraSigilSize = "Sprites/StatusExtraSigilSize";
            public const string StatusGapingWound = "Sprites/StatusGapingWound";
            public const string StatusHasSummonedMoon = "Sprites/StatusHasSummonedMoon";
            public const string StatusImpervious = "Sprites/StatusImpervious";
            public const string StatusKillNotRequired = "Sprites/StatusKillNotRequired";
            public const string StatusLifeStealer = "Sprites/StatusLifeStealer";
            public const string StatusLockedCards = "Sprites/StatusLockedCards";
            public const string StatusMending = "Sprites/StatusMending";
            public const string StatusMimic = "Sprites/StatusMimic";
            public const string StatusMoonshatter = "Sprites/StatusMoonshatter";
            public const string StatusOldBleed = "Sprites/StatusOldBleed";
            public const string StatusOmen = "Sprites/StatusOmen";
            public const string StatusRegen = "Sprites/StatusRegen";
            public const string StatusRunefadeCards = "Sprites/StatusRunefadeCards";
            public const string StatusRupture = "Sprites/StatusRupture";
            public const string StatusShapeRandomization = "Sprites/StatusShapeRandomization";
            public const string StatusSlimeSplit = "Sprites/StatusSlimeSplit";
            public const string StatusStolenCard = "Sprites/StatusStolenCard";
            public const string StatusStolenMaxHealth = "Sprites/StatusStolenMaxHealth";
            public const string StatusStrengthOverTime = "Sprites/StatusStrengthOverTime";
            public const string StatusSummonedMoon = "Sprites/StatusSummonedMoon";
            public const string StatusTakeDoubleDamage = "Sprites/StatusTakeDoubleDamage";
            public const string StatusTempBuffDamage = "Sprites/StatusTempBuffDamage";
            public const string StatusTempBuffDefense = "Sprites/StatusTempBuffDefense";
            public const string StatusTempDebuffDefense = "Sprites/StatusTempDebuffDefense";
            public const string StatusTemporaryWeak = "Sprites/StatusTemporaryWeak";
            /// <summary>
            /// StatusUnknown is a normal term key with no special handling here. Using it when no
            /// other sprite applies is left to the caller.
            /// </summary>
            public const string StatusUnknown = "Sprites/StatusUnknown";
            public const string StatusWeak = "Sprites/StatusWeak";
            public const string StatusWeakOnDamage = "Sprites/StatusWeakOnDamage";
            public const string StatusWound = "Sprites/StatusWound";
            public const string TimerIcon = "Sprites/TimerIcon";
            /// <summary>
            /// The Trigger sprite keys use different words from the Triggers category below.
            /// TriggerTurnEnd stands beside Triggers.PlayerTurnEnd, and TriggerBoardFilled beside
            /// Triggers.BoardFill. Any pairing of a trigger with its sprite lives outside these
            /// constants.
            /// </summary>
            public const string TriggerAdjacent = "Sprites/TriggerAdjacent";
            public const string TriggerAshen = "Sprites/TriggerAshen";
            public const string TriggerBoardFilled = "Sprites/TriggerBoardFilled";
            public const string TriggerCast = "Sprites/TriggerCast";
            public const string TriggerDiscard = "Sprites/TriggerDiscard";
            public const string TriggerOnBoard = "Sprites/TriggerOnBoard";
            public const string TriggerOnExpire = "Sprites/TriggerOnExpire";
            public const string TriggerOnSpread = "Sprites/TriggerOnSpread";
            public const string TriggerOverlap = "Sprites/TriggerOverlap";
            public const string TriggerTakeDamage = "Sprites/TriggerTakeDamage";
            public const string TriggerTurnEnd = "Sprites/TriggerTurnEnd";
            public const string TriggerTurnStart = "Sprites/TriggerTurnStart";
        }

        /// <summary>
        /// Each StatusEffects_* class holds the keys for one category path, here
        /// "StatusEffects/B3Summoned". Most of these classes have a Description and a Name that
        /// differ only in the last segment, for example "StatusEffects/B3Summoned/Name".
        /// </summary>
        public static class StatusEffects_B3Summoned
        {
            public const string Description = "StatusEffects/B3Summoned/Description";
            public const string Name = "StatusEffects/B3Summoned/Name";
        }

        public static class StatusEffects_B4HandBlockingBoard
        {
            public const string Description = "StatusEffects/B4HandBlockingBoard/Description";
            public const string Name = "StatusEffects/B4HandBlockingBoard/Name";
        }

        public static class StatusEffects_B4Invincible
        {
            public const string Description = "StatusEffects/B4Invincible/Description";
            public const string Name = "StatusEffects/B4Invincible/Name";
        }

        public static class StatusEffects_B4RevivingHand
        {
            public const string Description = "StatusEffects/B4RevivingHand/Description";
            public const string Name = "StatusEffects/B4RevivingHand/Name";
        }

        /// <summary>
        /// The underscore in this class name sits inside one path segment,
        /// "B4RevivingHand_Updated", and does not stand for '/'. The class name alone cannot show
        /// which underscores are separators, so read the string. The class has no Name key, so a
        /// reference to StatusEffects_B4RevivingHand_Updated.Name fails to compile.
        /// </summary>
        public static class StatusEffects_B4RevivingHand_Updated
        {
            public const string Description = "StatusEffects/B4RevivingHand_Updated/Description";
        }

        public static class StatusEffects_Bleed
        {
            public const string Description = "StatusEffects/Bleed/Description";
            public const string Name = "StatusEffects/Bleed/Name";
        }

        public static class StatusEffects_BleedOverTime
        {
            public const string Description = "StatusEffects/BleedOverTime/Description";
            public const string Name = "StatusEffects/BleedOverTime/Name";
        }

        /// <summary>
        /// The category word here is BuffAttack, while the nearest sprite keys are
        /// Sprites.StatusBuffAttackPower and, for the shared variant, StatusBuffAttackPowerShared.
        /// A caller must name both the text and the sprite constants explicitly.
        /// </summary>
        public static class StatusEffects_BuffAttack
        {
            public const string Description = "StatusEffects/BuffAttack/Description";
            public const string Name = "StatusEffects/BuffAttack/Name";
        }

        public static class StatusEffects_BuffAttackCount
        {
            public const string Description = "StatusEffects/BuffAttackCount/Description";
            public const string Name = "StatusEffects/BuffAttackCount/Name";
        }

        public static class StatusEffects_BuffAttackShared
        {
            public const string Description = "StatusEffects/BuffAttackShared/Description";
            public const string Name = "StatusEffects/BuffAttackShared/Name";
        }

        public static class StatusEffects_BuffDefense
        {
            public const string Description = "StatusEffects/BuffDefense/Description";
            public const string Name = "StatusEffects/BuffDefense/Name";
        }

        public static class StatusEffects_BuffRunes
        {
            public const string Description = "StatusEffects/BuffRunes/Description";
            public const string Name = "StatusEffects/BuffRunes/Name";
        }

        public static class StatusEffects_CardOnDamage
        {
            public const string Description = "StatusEffects/CardOnDamage/Description";
            public const string Name = "StatusEffects/CardOnDamage/Name";
        }

        public static class StatusEffects_Death
        {
            public const string Description = "StatusEffects/Death/Description";
            public const string Name = "StatusEffects/Death/Name";
        }

        public static class StatusEffects_DebuffAttack
        {
            public const string Description = "StatusEffects/DebuffAttack/Description";
            public const string Name = "StatusEffects/DebuffAttack/Name";
        }

        public static class StatusEffects_DebuffDefense
        {
            public const string Description = "StatusEffects/DebuffDefense/Description";
            public const string Name = "StatusEffects/DebuffDefense/Name";
        }

        public static class StatusEffects_ExposedOverTime
        {
            public const string Description = "StatusEffects/ExposedOverTime/Description";
            public const string Name = "StatusEffects/ExposedOverTime/Name";
        }

        public static class StatusEffects_ExtraSigilSize
        {
            public const string Description = "StatusEffects/ExtraSigilSize/Description";
            public const string Name = "StatusEffects/ExtraSigilSize/Name";
        }

        public static class StatusEffects_ExtraSigils
        {
            public const string Description = "StatusEffects/ExtraSigils/Description";
            public const string Name = "StatusEffects/ExtraSigils/Name";
        }

        /// <summary>
        /// Only a Name key exists for this category, "StatusEffects/FullyBlocked/Name". Asking for
        /// a Description here is a compile error, not a failed lookup at run time.
        /// </summary>
        public static class StatusEffects_FullyBlocked
        {
            public const string Name = "StatusEffects/FullyBlocked/Name";
        }

        public static class StatusEffects_GapingWound
        {
            public const string Description = "StatusEffects/GapingWound/Description";
            public const string Name = "StatusEffects/GapingWound/Name";
        }

        public static class StatusEffects_HasSummonedMoon
        {
            public const string Description = "StatusEffects/HasSummonedMoon/Description";
            public const string Name = "StatusEffects/HasSummonedMoon/Name";
        }

        public static class StatusEffects_Impervious
        {
            public const string Description = "StatusEffects/Impervious/Description";
            public const string Name = "StatusEffects/Impervious/Name";
        }

        public static class StatusEffects_KillNotRequired
        {
            public const string Description = "StatusEffects/KillNotRequired/Description";
            public const string Name = "StatusEffects/KillNotRequired/Name";
        }

        public static class StatusEffects_LifeStealer
        {
            public const string Description = "StatusEffects/LifeStealer/Description";
            public const string Name = "StatusEffects/LifeStealer/Name";
        }

        public static class StatusEffects_LockedCards
        {
            public const string Description = "StatusEffects/LockedCards/Description";
            public const string Name = "StatusEffects/LockedCards/Name";
        }

        public static class StatusEffects_Mending
        {
            public const string Description = "StatusEffects/Mending/Description";
            public const string Name = "StatusEffects/Mending/Name";
        }

        public static class StatusEffects_Mimic
        {
            public const string Description = "StatusEffects/Mimic/Description";
            public const string Name = "StatusEffects/Mimic/Name";
        }

        public static class StatusEffects_Moonshatter
        {
            public const string Description = "StatusEffects/Moonshatter/Description";
            public const string Name = "StatusEffects/Moonshatter/Name";
        }

        public static class StatusEffects_Omen
        {
            public const string Description = "StatusEffects/Omen/Description";
            public const string Name = "StatusEffects/Omen/Name";
        }

        public static class StatusEffects_Regen
        {
            public const string Description = "StatusEffects/Regen/Description";
            public const string Name = "StatusEffects/Regen/Name";
        }

        public static class StatusEffects_RunefadeCards
        {
            public const string Description = "StatusEffects/RunefadeCards/Description";
            public const string Name = "StatusEffects/RunefadeCards/Name";
        }

        public static class StatusEffects_Rupture
        {
            public const string Description = "StatusEffects/Rupture/Description";
            public const string Name = "StatusEffects/Rupture/Name";
        }

        public static class StatusEffects_ShapeRandomization
        {
            public const string Description = "StatusEffects/ShapeRandomization/Description";
            public const string Name = "StatusEffects/ShapeRandomization/Name";
        }

        public static class StatusEffects_ShieldApplied
        {
            public const string Description = "StatusEffects/ShieldApplied/Description";
            public const string Name = "StatusEffects/ShieldApplied/Name";
        }

        public static class StatusEffects_SlimeSplit
        {
            public const string Description = "StatusEffects/SlimeSplit/Description";
            public const string Name = "StatusEffects/SlimeSplit/Name";
        }

        public static class StatusEffects_StolenCard
        {
            public const string Description = "StatusEffects/StolenCard/Description";
            public const string Name = "StatusEffects/StolenCard/Name";
        }

        public static class StatusEffects_StolenMaxHealth
        {
            public const string Description = "StatusEffects/StolenMaxHealth/Description";
            public const string Name = "StatusEffects/StolenMaxHealth/Name";
        }

        public static class StatusEffects_StrengthOverTime
        {
            public const string Description = "StatusEffects/StrengthOverTime/Description";
            public const string Name = "StatusEffects/StrengthOverTime/Name";
        }

        public static class StatusEffects_Stun
        {
            public const string Description = "StatusEffects/Stun/Description";
            public const string Name = "StatusEffects/Stun/Name";
        }

        public static class StatusEffects_SummonedMoon
        {
            public const string Description = "StatusEffects/SummonedMoon/Description";
            public const string Name = "StatusEffects/SummonedMoon/Name";
        }

        public static class StatusEffects_TakeDoubleDamage
        {
            public const string Description = "StatusEffects/TakeDoubleDamage/Description";
            public const string Name = "StatusEffects/TakeDoubleDamage/Name";
        }

        public static class StatusEffects_TempAttackBuff
        {
            public const string Description = "StatusEffects/TempAttackBuff/Description";
            public const string Name = "StatusEffects/TempAttackBuff/Name";
        }

        public static class StatusEffects_TempDebuffDefense
        {
            public const string Description = "StatusEffects/TempDebuffDefense/Description";
            public const string Name = "StatusEffects/TempDebuffDefense/Name";
        }

        public static class StatusEffects_TempDefenseBuff
        {
            public const string Description = "StatusEffects/TempDefenseBuff/Description";
            public const string Name = "StatusEffects/TempDefenseBuff/Name";
        }

        public static class StatusEffects_TempWeak
        {
            public const string Description = "StatusEffects/TempWeak/Description";
            public const string Name = "StatusEffects/TempWeak/Name";
        }

        /// <summary>
        /// TrackedStolenCard and StolenCard are separate categories, so their Name and Description
        /// terms are looked up independently even though one name contains the other.
        /// </summary>
        public static class StatusEffects_TrackedStolenCard
        {
            public const string Description = "StatusEffects/TrackedStolenCard/Description";
            public const string Name = "StatusEffects/TrackedStolenCard/Name";
        }

        public static class StatusEffects_Undying
        {
            public const string Description = "StatusEffects/Undying/Description";
            public const string Name = "StatusEffects/Undying/Name";
        }

        public static class StatusEffects_WeakOnDamage
        {
            public const string Description = "StatusEffects/WeakOnDamage/Description";
            public const string Name = "StatusEffects/WeakOnDamage/Name";
        }

        public static class StatusEffects_Weakness
        {
            public const string Description = "StatusEffects/Weakness/Description";
            public const string Name = "StatusEffects/Weakness/Name";
        }

        public static class StatusEffects_Wound
        {
            public const string Description = "StatusEffects/Wound/Description";
            public const string Name = "StatusEffects/Wound/Name";
        }

        /// <summary>
        /// Keys under the two-level path "Subsegments/SmartValueResult". The class name turns both
        /// '/' into '_', and each constant adds one more segment, giving for example
        /// "Subsegments/SmartValueResult/Damage".
        /// </summary>
        public static class Subsegments_SmartValueResult
        {
            /// <summary>
            /// Cards and SingleCard are separate terms, so plural and singular wording each need
            /// their own entry in the data. Nothing here chooses between them by count.
            /// </summary>
            public const string Cards = "Subsegments/SmartValueResult/Cards";
            public const string Container = "Subsegments/SmartValueResult/Container";
            public const string Copies = "Subsegments/SmartValueResult/Copies";
            public const string Damage = "Subsegments/SmartValueResult/Damage";
            public const string Sigils = "Subsegments/SmartValueResult/Sigils";
            public const string SingleCard = "Subsegments/SmartValueResult/SingleCard";
            public const string Stacks = "Subsegments/SmartValueResult/Stacks";
            public const string StatusEffect = "Subsegments/SmartValueResult/StatusEffect";
        }

        /// <summary>
        /// This category has a single key. Any further term under "Subsegments/StatusEffectNotice"
        /// needs its own constant written with the full path.
        /// </summary>
        public static class Subsegments_StatusEffectNotice
        {
            public const string DamageReduction = "Subsegments/StatusEffectNotice/DamageReduction";
        }

        /// <summary>
        /// Term names in this category carry no Trigger prefix, because the category itself is
        /// "Triggers". The Sprites trigger keys above are named differently.
        /// </summary>
        public static class Triggers
        {
            /// <summary>
            /// Adjacency, AdjacencyAlternate and AdjacencyBonus, together with the three matching
            /// Overlap keys, are six distinct terms. Each suffix is part of its path, as in
            /// "Triggers/OverlapBonus", and nothing here chooses among them.
            /// </summary>
            public const string Adjacency = "Triggers/Adjacency";
            public const string AdjacencyAlternate = "Triggers/AdjacencyAlternate";
            public const string AdjacencyBonus = "Triggers/AdjacencyBonus";
            public const string Ashen = "Triggers/Ashen";
            public const string AttackRune = "Triggers/AttackRune";
            public const string BoardFill = "Triggers/BoardFill";
            /// <summary>
            /// None is a real key holding "Triggers/None", not a null or empty value. Like the
            /// rest, it only resolves if that term exists in the data.
            /// </summary>
            public const string None = "Triggers/None";
            public const string OnBoard = "Triggers/OnBoard";
            public const string OnCardDiscarded = "Triggers/OnCardDiscarded";
            public const string OnExpire = "Triggers/OnExpire";
            public const string OnPlay = "Triggers/OnPlay";
            public const string OnSpread = "Triggers/OnSpread";
            /// <summary>
            /// In this class the keys follow character-code order, so OngoingInPileEffect comes
            /// after OnSpread: upper-case 'S' sorts before lower-case 'g'. The order of constants
            /// has no effect on behaviour.
            /// </summary>
            public const string OngoingInPileEffect = "Triggers/OngoingInPileEffect";
            public const string Overlap = "Triggers/Overlap";
            public const string OverlapAlternate = "Triggers/OverlapAlternate";
            public const string OverlapBonus = "Triggers/OverlapBonus";
            public const string PlayerTakeDamage = "Triggers/PlayerTakeDamage";
            public const string PlayerTurnEnd = "Triggers/PlayerTurnEnd";
            public const string PlayerTurnStart = "Triggers/PlayerTurnStart";
            public const string ShieldRune = "Triggers/ShieldRune";
        }

        /// <summary>
        /// Holds the one key that sits directly under the "Tutorial" category. Deeper paths such as
        /// "Tutorial/BlockingDamage/Label" get their own flat Tutorial_* classes, not classes
        /// nested inside this one.
        /// </summary>
        public static class Tutorial
        {
            public const string RuneNotInRegionWarning = "Tutorial/RuneNotInRegionWarning";
        }

        /// <summary>
        /// The Tutorial_* sections below pair Description with Label, while the toast sections
        /// further down pair Body with Title. Member names follow the last path segment, so check
        /// each class rather than assume one section's pairing holds for another.
        /// </summary>
        public static class Tutorial_BlockingDamage
        {
            public const string Description = "Tutorial/BlockingDamage/Description";
            public const string Label = "Tutorial/BlockingDamage/Label";
        }

        public static class Tutorial_DiscardPile
        {
            public const string Description = "Tutorial/DiscardPile/Description";
            public const string Label = "Tutorial/DiscardPile/Label";
        }

        public static class Tutorial_DrawPile
        {
            public const string Description = "Tutorial/DrawPile/Description";
            public const string Label = "Tutorial/DrawPile/Label";
        }

        /// <summary>
        /// Description, UpdatedDescription and UpdatedDescriptionController are three separate
        /// terms. The caller decides which one is shown; nothing in these keys selects it.
        /// </summary>
        public static class Tutorial_PlayingCards
        {
            public const string Description = "Tutorial/PlayingCards/Description";
            public const string Label = "Tutorial/PlayingCards/Label";
            public const string UpdatedDescription = "Tutorial/PlayingCards/UpdatedDescription";
            public const string UpdatedDescriptionController = "Tutorial/PlayingCards/UpdatedDescriptionController";
        }

        public static class Tutorial_TutorialComplete
        {
            public const string Description = "Tutorial/TutorialComplete/Description";
            public const string Label = "Tutorial/TutorialComplete/Label";
        }

        /// <summary>
        /// Toast keys sit three levels deep, as in "Tutorial/TutorialToast/Blocking/Body". The word
        /// Tutorial appears twice because it is both the category and the start of the next
        /// segment, and every '/' becomes '_' in the class name.
        /// </summary>
        public static class Tutorial_TutorialToast_Blocking
        {
            public const string Body = "Tutorial/TutorialToast/Blocking/Body";
            public const string Title = "Tutorial/TutorialToast/Blocking/Title";
        }

        public static class Tutorial_TutorialToast_EndTurn
        {
            public const string Body = "Tutorial/TutorialToast/EndTurn/Body";
            public const string Title = "Tutorial/TutorialToast/EndTurn/Title";
        }

        public static class Tutorial_TutorialToast_Removing
        {
            public const string Body = "Tutorial/TutorialToast/Removing/Body";
            public const string Title = "Tutorial/TutorialToast/Removing/Title";
        }

        /// <summary>
        /// Rotating is the only toast section with a BodyController key beside Body. Asking for
        /// BodyController on any other toast class is a compile error, because no such constant
        /// exists there.
        /// </summary>
        public static class Tutorial_TutorialToast_Rotating
        {
            public const string Body = "Tutorial/TutorialToast/Rotating/Body";
            public const string BodyController = "Tutorial/TutorialToast/Rotating/BodyController";
            public const string Title = "Tutorial/TutorialToast/Rotating/Title";
        }

        public static class Tutorial_TutorialToast_Shuffling
        {
            public const string Body = "Tutorial/TutorialToast/Shuffling/Body";
            public const string Title = "Tutorial/TutorialToast/Shuffling/Title";
        }

        public static class Tutorial_UsingRunes
        {
            public const string Description = "Tutorial/UsingRunes/Description";
            public const string Label = "Tutorial/UsingRunes/Label";
        }

        /// <summary>
        /// Misc adds a fourth path level, giving keys such as
        /// "Tutorial/UsingRunes/Misc/InsideRegionLabel". Only the InsideRegion pair has a
        /// Description; the Enemy and Outside labels stand alone.
        /// </summary>
        public static class Tutorial_UsingRunes_Misc
        {
            public const string EnemyRegionLabel = "Tutorial/UsingRunes/Misc/EnemyRegionLabel";
            public const string InsideRegionDescription = "Tutorial/UsingRunes/Misc/InsideRegionDescription";
            public const string InsideRegionLabel = "Tutorial/UsingRunes/Misc/InsideRegionLabel";
            public const string OutsideRegionLabel = "Tutorial/UsingRunes/Misc/OutsideRegionLabel";
        }

        /// <summary>
        /// Keys directly under "UI". The UI_* classes below hold the deeper UI paths, each
        /// flattened the same way.
        /// </summary>
        public static class UI
        {
            public const string AvailableInFullGame = "UI/AvailableInFullGame";
            /// <summary>
            /// UI.Cancel holds "UI/Cancel", a different term from UI_AscensionSelect.Cancel, which
            /// holds "UI/AscensionSelect/Cancel". The same field name in two classes gives two
            /// terms, so the class qualifier decides which text is fetched.
            /// </summary>
            public const string Cancel = "UI/Cancel";
            public const string CardDemoLocked = "UI/CardDemoLocked";
            public const string DemoLocked = "UI/DemoLocked";
            public const string EclipseXPBonusNotice = "UI/EclipseXPBonusNotice";
            public const string EclipseXPBonusTooltip = "UI/EclipseXPBonusTooltip";
            public const string EndTurnButton = "UI/EndTurnButton";
            public const string HandSizeReached = "UI/HandSizeReached";
            public const string ReplayTutorial = "UI/ReplayTutorial";
            public const string SeeOriginalCard = "UI/SeeOriginalCard";
        }

        /// <summary>
        /// Settings labels under "UI/AdvancedGraphics". The strings keep abbreviations such as FPS,
        /// MSAA and VSync with exactly the capitalisation of the field names.
        /// </summary>
        public static class UI_AdvancedGraphics
        {
            public const string BackgroundRenderScale = "UI/AdvancedGraphics/BackgroundRenderScale";
            public const string FPS = "UI/AdvancedGraphics/FPS";
            public const string GraphicsPreset = "UI/AdvancedGraphics/GraphicsPreset";
            public const string MSAA = "UI/AdvancedGraphics/MSAA";
            public const string RenderScale = "UI/AdvancedGraphics/RenderScale";
            public const string ShaderQuality = "UI/AdvancedGraphics/ShaderQuality";
            public const string Title = "UI/AdvancedGraphics/Title";
            public const string UIRenderScale = "UI/AdvancedGraphics/UIRenderScale";
            public const string VSync = "UI/AdvancedGraphics/VSync";
        }

        public static class UI_AnalyticsNotice
        {
            public const string FullGameText = "UI/AnalyticsNotice/FullGameText";
            public const string MainText = "UI/AnalyticsNotice/MainText";
            public const string Title = "UI/AnalyticsNotice/Title";
        }

        /// <summary>
        /// The Level and Option keys come in several variants, such as plain, Demo, Playtest and
        /// Tooltip forms. Each variant is its own term, and the caller picks one per situation. A
        /// new kind of lock therefore needs both a new constant and a new term.
        /// </summary>
        public static class UI_AscensionSelect
        {
            public const string Apply = "UI/AscensionSelect/Apply";
            public const string AscensionDescription = "UI/AscensionSelect/AscensionDescription";
            public const string AscensionLevel = "UI/AscensionSelect/AscensionLevel";
            public const string Cancel = "UI/AscensionSelect/Cancel";
            public const string LevelDemoLocked = "UI/AscensionSelect/LevelDemoLocked";
            public const string LevelLocked = "UI/AscensionSelect/LevelLocked";
            public const string LevelPlaytestLocked = "UI/AscensionSelect/LevelPlaytestLocked";
            public const string NoAscension = "UI/AscensionSelect/NoAscension";
            public const string NoAscensionButton = "UI/AscensionSelect/NoAscensionButton";
            public const string OptionLocked = "UI/AscensionSelect/OptionLocked";
            public const string OptionLockedTooltip = "UI/AscensionSelect/OptionLockedTooltip";
            public const string OptionLockedTooltipDemo = "UI/AscensionSelect/OptionLockedTooltipDemo";
            public const string OptionNotInDemo = "UI/AscensionSelect/OptionNotInDemo";
            public const string OptionNotInDemoTooltip = "UI/AscensionSelect/OptionNotInDemoTooltip";
            public const string PointReader = "UI/AscensionSelect/PointReader";
        }

        /// <summary>
        /// GeneralFormatting, GeneralFormattingDisplay and GeneralFormattingTop are three separate
        /// terms under "UI/AttributeMod". None is built from another, so each needs its own entry
        /// in the data.
        /// </summary>
        public static class UI_AttributeMod
        {
            public const string GeneralFormatting = "UI/AttributeMod/GeneralFormatting";
            public const string GeneralFormattingDisplay = "UI/AttributeMod/GeneralFormattingDisplay";
            public const string GeneralFormattingTop = "UI/AttributeMod/GeneralFormattingTop";
        }

        /// <summary>
        /// These two keys apply at the "UI/CardBrowser" level. Per-pile text sits one level deeper
        /// in the Deck, DiscardPile, DrawPile and ExhaustPile classes that follow, and only the
        /// Deck class also has a Title.
        /// </summary>
        public static class UI_CardBrowser
        {
            public const string BackButton = "UI/CardBrowser/BackButton";
            public const string PileEmpty = "UI/CardBrowser/PileEmpty";
        }

        public static class UI_CardBrowser_Deck
        {
            public const string Description = "UI/CardBrowser/Deck/Description";
            public const string Title = "UI/CardBrowser/Deck/Title";
        }

        public static class UI_CardBrowser_DiscardPile
        {
            public const string Description = "UI/CardBrowser/DiscardPile/Description";
        }

        public static class UI_CardBrowser_DrawPile
        {
            public const string Description = "UI/CardBrowser/DrawPile/Description";
        }

        public static class UI_CardBrowser_ExhaustPile
        {
            public const string Description = "UI/CardBrowser/ExhaustPile/Description";
        }

        /// <summary>
        /// Most card-mod actions here have three keys: a bare name, a Display variant and a Text
        /// variant, for example "UI/CardMod/TrashCard", "UI/CardMod/TrashCardDisplay" and
        /// "UI/CardMod/TrashCardText". AddUpgradeSlots instead has Display, Many and ManyText keys,
        /// so there is no bare "UI/CardMod/AddUpgradeSlots" constant.
        /// </summary>
        public static class UI_CardMod
        {
            public const string AddUpgradeSlotsDisplay = "UI/CardMod/AddUpgradeSlotsDisplay";
            public const string AddUpgradeSlotsMany = "UI/CardMod/AddUpgradeSlotsMany";
            public const string AddUpgradeSlotsManyText = "UI/CardMod/AddUpgradeSlotsManyText";
            public const string DuplicateCard = "UI/CardMod/DuplicateCard";
            public const string DuplicateCardDisplay = "UI/CardMod/DuplicateCardDisplay";
            public const string DuplicateCardText = "UI/CardMod/DuplicateCardText";
            public const string SwapShapes = "UI/CardMod/SwapShapes";
            public const string SwapShapesDisplay = "UI/CardMod/SwapShapesDisplay";
            public const string SwapShapesText = "UI/CardMod/SwapShapesText";
            public const string TrashCard = "UI/CardMod/TrashCard";
            public const string TrashCardDisplay = "UI/CardMod/TrashCardDisplay";
            public const string TrashCardText = "UI/CardMod/TrashCardText";
        }

        /// <summary>
        /// ViewOriginal under "UI/CardReward" is a different term from UI.SeeOriginalCard,
        /// "UI/SeeOriginalCard", and the two are looked up independently.
        /// </summary>
        public static class UI_CardReward
        {
            public const string ViewOriginal = "UI/CardReward/ViewOriginal";
        }

        /// <summary>
        /// Reward keys mostly come as a label plus a Text variant, such as NewCard and NewCardText.
        /// OrbGained adds a third key, OrbGainedPickup, and SkipRewardButton has no partner.
        /// </summary>
        public static class UI_CombatReward
        {
            public const string NewCard = "UI/CombatReward/NewCard";
            public const string NewCardPack = "UI/CombatReward/NewCardPack";
            public const string NewCardPackText = "UI/CombatReward/NewCardPackText";
            public const string NewCardText = "UI/CombatReward/NewCardText";
            public const string NewItem = "UI/CombatReward/NewItem";
            public const string NewItemText = "UI/CombatReward/NewItemText";
            public const string OrbGained = "UI/CombatReward/OrbGained";
            public const string OrbGainedPickup = "UI/CombatReward/OrbGainedPickup";
            public const string OrbGainedText = "UI/CombatReward/OrbGainedText";
            public const string SkipRewardButton = "UI/CombatReward/SkipRewardButton";
        }

        /// <summary>
        /// Holds the single key at "UI/Compendium". Its sub-path "UI/Compendium/Mode" gets the
        /// separate flat class that follows.
        /// </summary>
        public static class UI_Compendium
        {
            public const string Name = "UI/Compendium/Name";
        }

        public static class UI_Compendium_Mode
        {
            public const string Artifact = "UI/Compendium/Mode/Artifact";
            public const string Forbidden = "UI/Compendium/Mode/Forbidden";
            public const string Other = "UI/Compendium/Mode/Other";
        }

        /// <summary>
        /// The three Revert keys are separate terms, so RevertAll has its own text and does not
        /// reuse RevertBindings or RevertGraphics.
        /// </summary>
        public static class UI_ControllerMisc
        {
            public const string Controller = "UI/ControllerMisc/Controller";
            public const string Disconnected = "UI/ControllerMisc/Disconnected";
            public const string Keyboard = "UI/ControllerMisc/Keyboard";
            public const string Rebind = "UI/ControllerMisc/Rebind";
            public const string RevertAll = "UI/ControllerMisc/RevertAll";
            public const string RevertBindings = "UI/ControllerMisc/RevertBindings";
            public const string RevertGraphics = "UI/ControllerMisc/RevertGraphics";
        }

        /// <summary>
        /// The TP-prefixed names go into the path verbatim, for example "UI/Credits/TPQA", and are
        /// read as they stand.
        /// </summary>
        public static class UI_Credits
        {
            public const string ClickToDismiss = "UI/Credits/ClickToDismiss";
            public const string TPFQA = "UI/Credits/TPFQA";
            public const string TPLQA = "UI/Credits/TPLQA";
            public const string TPLinguists = "UI/Credits/TPLinguists";
            public const string TPPMs = "UI/Credits/TPPMs";
            public const string TPQA = "UI/Credits/TPQA";
            public const string TPRoles = "UI/Credits/TPRoles";
            public const string ThankYou = "UI/Credits/ThankYou";
        }

        /// <summary>
        /// The order of keys inside a class carries no meaning and has no effect on lookup. Entries
        /// here are not in character-code order, and moving them changes nothing.
        /// </summary>
        public static class UI_CreditsText
        {
            public const string Close = "UI/CreditsText/Close";
            public const string ContractorsRoles = "UI/CreditsText/ContractorsRoles";
            public const string ContractorsTitle = "UI/CreditsText/ContractorsTitle";
            public const string Dismiss = "UI/CreditsText/Dismiss";
            public const string PlaytestersTitle = "UI/CreditsText/PlaytestersTitle";
            public const string PublisherRoles = "UI/CreditsText/PublisherRoles";
            public const string PublisherTitle = "UI/CreditsText/PublisherTitle";
            public const string BrivoTroTitle = "UI/CreditsText/BrivoTroTitle";
            public const string SpecialThanksTitle = "UI/CreditsText/SpecialThanksTitle";
        }

        /// <summary>
        /// Body1 and Body2 are two separate terms, not one term split by code. Any code showing
        /// both must fetch each key.
        /// </summary>
        public static class UI_DemoSaveMigration
        {
            public const string Body1 = "UI/DemoSaveMigration/Body1";
            public const string Body2 = "UI/DemoSaveMigration/Body2";
            public const string ConfirmButton = "UI/DemoSaveMigration/ConfirmButton";
            public const string RefuseButton = "UI/DemoSaveMigration/RefuseButton";
            public const string Title = "UI/DemoSaveMigration/Title";
        }

        public static class UI_EclipsePopup
        {
            public const string Body = "UI/EclipsePopup/Body";
            public const string Title = "UI/EclipsePopup/Title";
        }

        /// <summary>
        /// This class repeats the member names of UI_EclipsePopup one level deeper.
        /// UI_EclipsePopup.Body is "UI/EclipsePopup/Body", while this Body is
        /// "UI/EclipsePopup/Complete/Body", so the two are distinct terms.
        /// </summary>
        public static class UI_EclipsePopup_Complete
        {
            public const string Body = "UI/EclipsePopup/Complete/Body";
            public const string Title = "UI/EclipsePopup/Complete/Title";
        }

        /// <summary>
        /// The path has three levels, "UI/EndTurn/Warning", and uses Header where most popup
        /// sections here use Title. Code reading this warning must refer to Header.
        /// </summary>
        public static class UI_EndTurn_Warning
        {
            public const string Body = "UI/EndTurn/Warning/Body";
            public const string Header = "UI/EndTurn/Warning/Header";
        }

        public static class UI_FinalBoss
        {
            public const string ConfirmButton = "UI/FinalBoss/ConfirmButton";
            public const string MoonSelectionPrompt = "UI/FinalBoss/MoonSelectionPrompt";
        }

        /// <summary>
        /// Prophecy1, Prophecy2 and Prophecy3 are independent terms with the number inside each
        /// key. No array or method here turns an index into one of these constants.
        /// </summary>
        public static class UI_GameEnd
        {
            public const string MiriAttribution = "UI/GameEnd/MiriAttribution";
            public const string Prophecy1 = "UI/GameEnd/Prophecy1";
            public const string Prophecy2 = "UI/GameEnd/Prophecy2";
            public const string Prophecy3 = "UI/GameEnd/Prophecy3";
        }

        /// <summary>
        /// Single key under "UI/GameName". Like every constant in this class, it is a term path to
        /// look up, not the displayed text itself.
        /// </summary>
        public static class UI_GameName
        {
            public const string MoonsigilAtlas = "UI/GameName/MoonsigilAtlas";
        }
    }
}
