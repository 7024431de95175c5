/*
 * Turns a Term value into display text, a title and a description, read from I2 localization
 * entries on every call; nothing is cached here. An entry is built from either a Term or a
 * SigilDefinition, and the SigilDefinition form forces Term.SigilTerm. GetTitle and GetDescription
 * each switch on the term to pick the matching localized Name or Description. Many titles get a
 * localized string from the Sprites category placed in front, and descriptions go through I2's
 * parameter pass. Setting fixedString bypasses both switches and returns the stored title and
 * description unchanged. Equality, hashing and ShouldDisplay look only at the term.
 */
using System;
using UnityEngine;
using I2.Loc;
using RenreDor.Encounters.Dialog;
using RenreDor.Sigils.Definitions;
using Sprites = I2.Loc.ScriptLocalization.Sprites;

namespace RenreDor.Interface
{
    /// <summary>
    /// Holds one displayable term. Because the class is marked [Serializable], Unity can store its
    /// public fields inside other serialized objects. The Term field is stored as its integer
    /// value, which is why every member of the nested Term enum has an explicit number. Only the
    /// two getters turn the stored term into text; the class keeps no translated strings of its own
    /// unless fixedString is used.
    /// </summary>
    [Serializable]
    public class DefinedTerm
    {
        /// <summary>
        /// Selects which branch GetTitle and GetDescription take. It is also the only field that
        /// Equals and GetHashCode compare, so two entries with the same term are equal even when
        /// their sigilTerm, fixedString, title or description differ.
        /// </summary>
        public Term term;
        /// <summary>
        /// Only the SigilDefinition constructor assigns it, and it stays null after the Term
        /// constructor. For Term.SigilTerm, both text getters in this class return empty text and
        /// do not read this field.
        /// </summary>
        public SigilDefinition sigilTerm;

        /// <summary>
        /// When true, GetTitle and GetDescription return the title and description fields as they
        /// are. They skip the switch, and for the description they also skip the I2 parameter pass.
        /// Neither constructor sets this flag, so it is false unless it is assigned afterwards or
        /// loaded from serialized data. It has no effect on Equals, GetHashCode or ShouldDisplay,
        /// which still go by term.
        /// </summary>
        public bool fixedString;
        /// <summary>
        /// Returned by GetTitle only while fixedString is true and ignored otherwise. Both
        /// constructors leave it null, so a fixed entry with no title assigned yields null rather
        /// than an empty string.
        /// </summary>
        public string title;
        /// <summary>
        /// Returned by GetDescription only while fixedString is true, and with no
        /// ApplyLocalizationParams call, so any I2 parameter tokens typed into it are not replaced.
        /// Both constructors leave it null, so a fixed entry without a description returns null.
        /// </summary>
        public string description;

        /// <summary>
        /// Builds an entry for a plain term. sigilTerm stays null and fixedString stays false, so
        /// the text comes from the switches. Passing Term.SigilTerm here gives the same empty text
        /// as the sigil constructor, but with no sigil attached.
        /// </summary>
        public DefinedTerm(Term termType)
        {
            term = termType;
        }

        /// <summary>
        /// Builds an entry for a specific sigil. term is forced to SigilTerm, so every sigil-based
        /// entry compares equal to every other one and shares one hash code, whichever sigil it
        /// holds. A HashSet of such entries keeps only the first one added.
        /// </summary>
        public DefinedTerm(SigilDefinition sigilForTerm)
        {
            term = Term.SigilTerm;
            sigilTerm = sigilForTerm;
        }

        /// <summary>
        /// Returns the display title: the fixed title if fixedString is set, otherwise a string
        /// chosen by term. Most keywords, triggers, statuses, runes and intents put a localized
        /// string from the Sprites category directly in front of the localized name. Nothing is
        /// inserted between the two, so any spacing has to be inside those strings already. Action
        /// words, interface elements, map items and settings return the name alone.
        /// </summary>
        public string GetTitle()
        {
            // Checked before the switch, so a fixed entry never reaches the default branch, even
            // when its term has no case. For example, a fixed entry with term Damage returns its
            // title without logging a warning.
            if(fixedString == true){
                return title;
            }
            // Cases are matched by value, so their order has no effect, and it differs from the
            // order in GetDescription. C# rejects a repeated case label, so each Term can appear
            // at most once. A Term added to the enum without a case here falls to the default
            // branch, which logs a warning and returns placeholder text.
            switch (term)
            {
                // None maps to empty text with no log. ShouldDisplay also reports None as not
                // displayable.
                case Term.None:
                    return "";
                // Exhaust and Obliterate return the name without a sprite prefix, while the
                // keyword cases from Persist onward, apart from Durable, are prefixed.
                case Term.Exhaust:
                    return ScriptLocalization.DefinedTerm_Exhaust.Name;
                case Term.Obliterate:
                    return ScriptLocalization.DefinedTerm_Obliterate.Name;
                case Term.Persist:
                    // Pattern for every prefixed title: the Sprites string followed immediately by
                    // the Name string. If the sprite string were "S" and the name "Persist", the
                    // result would be "SPersist", because the + operator adds no separator.
                    return Sprites.AttPersist + ScriptLocalization.DefinedTerm_Persist.Name;
                case Term.Inherent:
                    return Sprites.AttInherent + ScriptLocalization.DefinedTerm_Inherent.Name;
                case Term.Overprepared:
                    return Sprites.AttOverprepared + ScriptLocalization.DefinedTerm_Overprepared.Name;
                // Exalted reads the AttExhalted sprite and the DefinedTerm_Exhalted entry, and
                // GetDescription reads that same DefinedTerm_Exhalted entry, so its title and
                // description come from one localization pair.
                case Term.Exalted:
                    return Sprites.AttExhalted + ScriptLocalization.DefinedTerm_Exhalted.Name;
                case Term.Eager:
                    return Sprites.AttEager + ScriptLocalization.DefinedTerm_Eager.Name;
                case Term.Overeager:
                    return Sprites.AttOvereager + ScriptLocalization.DefinedTerm_Overeager.Name;
                case Term.Depleted:
                    return Sprites.AttDepleted + ScriptLocalization.DefinedTerm_Depleted.Name;
                case Term.ShieldBoost:
                    return Sprites.AttShieldBoost + ScriptLocalization.DefinedTerm_ShieldBoost.Name;
                case Term.Burn:
                    return Sprites.AttBurn + ScriptLocalization.DefinedTerm_Burn.Name;
                // Overlap and Adjacent sit among the keyword values in the enum, but they take
                // Trigger sprites rather than Att sprites, like the turn and board triggers
                // further down.
                case Term.Overlap:
                    return Sprites.TriggerOverlap + ScriptLocalization.DefinedTerm_Overlap.Name;
                case Term.Adjacent:
                    return Sprites.TriggerAdjacent + ScriptLocalization.DefinedTerm_Adjacent.Name;
                case Term.Ghost:
                    return Sprites.AttGhost + ScriptLocalization.DefinedTerm_Ghost.Name;
                // Focus has no entry under its own name. It reads the AttPower sprite and the
                // DefinedTerm_Power entry, and GetDescription uses the same DefinedTerm_Power
                // entry, so title and description stay paired.
                case Term.Focus:
                    return Sprites.AttPower + ScriptLocalization.DefinedTerm_Power.Name;
                case Term.StatusFocus:
                    return Sprites.AttStatusFocus + ScriptLocalization.DefinedTerm_StatusFocus.Name;
                case Term.Resonate:
                    return Sprites.AttResonate + ScriptLocalization.DefinedTerm_Resonate.Name;
                case Term.Multistrike:
                    return Sprites.AttMultistrike + ScriptLocalization.DefinedTerm_Multistrike.Name;
                case Term.Ashen:
                    return Sprites.AttAshen + ScriptLocalization.DefinedTerm_Ashen.Name;
                // Durable returns fixed English text instead of a localized lookup. GetDescription
                // returns the same literal, so this title is identical in every language.
                case Term.Durable:
                    return "Durable Removed";
                case Term.Fragile:
                    return Sprites.AttFragile + ScriptLocalization.DefinedTerm_Fragile.Name;
                case Term.Eternal:
                    return Sprites.AttEternal + ScriptLocalization.DefinedTerm_Eternal.Name;
                case Term.Decay:
                    return Sprites.AttDecay + ScriptLocalization.DefinedTerm_Decay.Name;
                case Term.Locked:
                    return Sprites.AttLocked + ScriptLocalization.DefinedTerm_Locked.Name;
                case Term.Priority:
                    return Sprites.AttPriority + ScriptLocalization.DefinedTerm_Priority.Name;
                case Term.Hostile:
                    return Sprites.AttHostile + ScriptLocalization.DefinedTerm_Hostile.Name;
                case Term.Runestorm:
                    return Sprites.AttRunestorm + ScriptLocalization.DefinedTerm_Runestorm.Name;
                case Term.Steadfast:
                    return Sprites.AttSteadfast + ScriptLocalization.DefinedTerm_Steadfast.Name;
                case Term.Everbound:
                    return Sprites.AttEverbound + ScriptLocalization.DefinedTerm_Everbound.Name;
                case Term.Immutable:
                    return Sprites.AttImmutable + ScriptLocalization.DefinedTerm_Immutable.Name;
                case Term.NoRemoval:
                    return Sprites.AttNoRemoval + ScriptLocalization.DefinedTerm_NoRemoval.Name;
                case Term.Cursed:
                    return Sprites.AttCursed + ScriptLocalization.DefinedTerm_Cursed.Name;
                case Term.Retain:
                    return Sprites.AttRetain + ScriptLocalization.DefinedTerm_Retain.Name;
                case Term.Mutating:
                    return Sprites.AttMutating + ScriptLocalization.DefinedTerm_Mutating.Name;
                case Term.Runefade:
                    return Sprites.AttRunefade + ScriptLocalization.DefinedTerm_Runefade.Name;
                // The trigger terms, enum values 41 to 48, all take a Trigger-category sprite.
                // They read DefinedTerm_ entries whose names mostly match the enum member.
                case Term.TurnStart:
                    return Sprites.TriggerTurnStart + ScriptLocalization.DefinedTerm_TurnStart.Name;
                case Term.TurnEnd:
                    return Sprites.TriggerTurnEnd + ScriptLocalization.DefinedTerm_TurnEnd.Name;
                case Term.OnBoard:
                    return Sprites.TriggerOnBoard + ScriptLocalization.DefinedTerm_OnBoard.Name;
                case Term.OnSpread:
                    return Sprites.TriggerOnSpread + ScriptLocalization.DefinedTerm_OnSpread.Name;
                case Term.AshenTrigger:
                    return Sprites.TriggerAshen + ScriptLocalization.DefinedTerm_AshenTrigger.Name;
                // BoardFillTrigger reads the TriggerBoardFilled sprite and the
                // DefinedTerm_BoardFilledTrigger entry; the key names differ from the enum member
                // name.
                case Term.BoardFillTrigger:
                    return Sprites.TriggerBoardFilled + ScriptLocalization.DefinedTerm_BoardFilledTrigger.Name;
                case Term.OnExpire:
                    return Sprites.TriggerOnExpire + ScriptLocalization.DefinedTerm_OnExpire.Name;
                case Term.PlayerTakeDamage:
                    return Sprites.TriggerTakeDamage + ScriptLocalization.DefinedTerm_PlayerTakeDamage.Name;
                // The action words from Infuse through SigilRemove return the localized name with
                // no sprite prefix.
                case Term.Infuse:
                    return ScriptLocalization.DefinedTerm_Infuse.Name;
                case Term.Small:
                    return ScriptLocalization.DefinedTerm_Small.Name;
                case Term.Create:
                    return ScriptLocalization.DefinedTerm_Create.Name;
                case Term.Spread:
                    return ScriptLocalization.DefinedTerm_Spread.Name;
                case Term.Transform:
                    return ScriptLocalization.DefinedTerm_Transform.Name;
                case Term.ShapeInfuse:
                    return ScriptLocalization.DefinedTerm_ShapeInfuse.Name;
                case Term.RuneInfuse:
                    return ScriptLocalization.DefinedTerm_RuneInfuse.Name;
                case Term.SigilRemove:
                    return ScriptLocalization.DefinedTerm_SigilRemove.Name;
                // Status terms read StatusEffects_ entries rather than DefinedTerm_ ones, and most
                // are prefixed with a Status-category sprite. Bleed has no Status_ prefix in its
                // enum name but follows the same pattern.
                case Term.Bleed:
                    return Sprites.StatusBleed + ScriptLocalization.StatusEffects_Bleed.Name;
                case Term.Status_BleedOverTime:
                    return Sprites.StatusBleedOverTime + ScriptLocalization.StatusEffects_BleedOverTime.Name;
                case Term.Status_ExposedOverTime:
                    return Sprites.StatusExposedOverTime + ScriptLocalization.StatusEffects_ExposedOverTime.Name;
                case Term.Status_Wound:
                    return Sprites.StatusWound + ScriptLocalization.StatusEffects_Wound.Name;
                case Term.Status_GapingWound:
                    return Sprites.StatusGapingWound + ScriptLocalization.StatusEffects_GapingWound.Name;
                case Term.Status_Impervious:
                    return Sprites.StatusImpervious + ScriptLocalization.StatusEffects_Impervious.Name;
                case Term.Status_Mending:
                    return Sprites.StatusMending + ScriptLocalization.StatusEffects_Mending.Name;
                case Term.Status_Omen:
                    return Sprites.StatusOmen + ScriptLocalization.StatusEffects_Omen.Name;
                case Term.DamageBuff:
                    return Sprites.StatusBuffAttackPower + ScriptLocalization.StatusEffects_BuffAttack.Name;
                case Term.DamageBuffShared:
                    return Sprites.StatusBuffAttackPowerShared + ScriptLocalization.StatusEffects_BuffAttackShared.Name;
                case Term.AttackCountBuff:
                    return Sprites.StatusBuffAttackCount + ScriptLocalization.StatusEffects_BuffAttackCount.Name;
                // DamageBuffTemp returns the StatusEffects_TempAttackBuff name alone, without a
                // sprite prefix; DefenseBuffTemp just below is prefixed.
                case Term.DamageBuffTemp:
                    return ScriptLocalization.StatusEffects_TempAttackBuff.Name;
                case Term.DefenseBuffTemp:
                    return Sprites.StatusTempBuffDefense + ScriptLocalization.StatusEffects_TempDefenseBuff.Name;
                case Term.Regen:
                    return Sprites.StatusRegen + ScriptLocalization.StatusEffects_Regen.Name;
                case Term.DefenseDebuff:
                    return Sprites.StatusDebuffDefense + ScriptLocalization.StatusEffects_DebuffDefense.Name;
                case Term.Status_BuffRunes:
                    return Sprites.StatusBuffRunes + ScriptLocalization.StatusEffects_BuffRunes.Name;
                // Status_Stun uses IntentStunnedSymbol, the same prefix as the IntentStunned case
                // further down. Both titles therefore start with one shared sprite string, while
                // their names come from different entries: StatusEffects_Stun and Intent_Stunned.
                case Term.Status_Stun:
                    return Sprites.IntentStunnedSymbol + ScriptLocalization.StatusEffects_Stun.Name;
                case Term.Status_TempDebuffDefense:
                    return Sprites.StatusTempDebuffDefense + ScriptLocalization.StatusEffects_TempDebuffDefense.Name;
                case Term.Status_WeakenFromDamage:
                    return Sprites.StatusWeakOnDamage + ScriptLocalization.StatusEffects_WeakOnDamage.Name;
                case Term.Status_TempWeak:
                    return Sprites.StatusTemporaryWeak + ScriptLocalization.StatusEffects_TempWeak.Name;
                case Term.Status_Weakness:
                    return Sprites.StatusWeak + ScriptLocalization.StatusEffects_Weakness.Name;
                case Term.Status_RunefadeCards:
                    return Sprites.StatusRunefadeCards + ScriptLocalization.StatusEffects_RunefadeCards.Name;
                case Term.Rupture:
                    return Sprites.StatusRupture + ScriptLocalization.StatusEffects_Rupture.Name;
                case Term.DefenseBuff:
                    return Sprites.StatusBuffDefense + ScriptLocalization.StatusEffects_BuffDefense.Name;
                case Term.Death:
                    return Sprites.StatusDeath + ScriptLocalization.StatusEffects_Death.Name;
                case Term.Status_LockedShapes:
                    return Sprites.StatusLockedCards + ScriptLocalization.StatusEffects_LockedCards.Name;
                case Term.Status_RandomizedShapes:
                    return Sprites.StatusShapeRandomization + ScriptLocalization.StatusEffects_ShapeRandomization.Name;
                case Term.Status_ExtraSigils:
                    return Sprites.StatusAdditionalSigils + ScriptLocalization.StatusEffects_ExtraSigils.Name;
                case Term.Status_ExtraSigilSize:
                    return Sprites.StatusExtraSigilSize + ScriptLocalization.StatusEffects_ExtraSigilSize.Name;
                case Term.Status_KillNotRequired:
                    return Sprites.StatusKillNotRequired + ScriptLocalization.StatusEffects_KillNotRequired.Name;
                case Term.Status_IsSummonedMoon:
                    return Sprites.StatusSummonedMoon + ScriptLocalization.StatusEffects_SummonedMoon.Name;
                case Term.Status_HasSummonedMoon:
                    return Sprites.StatusHasSummonedMoon + ScriptLocalization.StatusEffects_HasSummonedMoon.Name;
                // Status_IsKeepingMoonSplit takes the StatusMoonshatter sprite and the
                // StatusEffects_Moonshatter entry; the key names differ from the enum member name.
                case Term.Status_IsKeepingMoonSplit:
                    return Sprites.StatusMoonshatter + ScriptLocalization.StatusEffects_Moonshatter.Name;
                case Term.Status_StrengthOverTime:
                    return Sprites.StatusStrengthOverTime + ScriptLocalization.StatusEffects_StrengthOverTime.Name;
                case Term.Status_TakeDoubleDamage:
                    return Sprites.StatusTakeDoubleDamage + ScriptLocalization.StatusEffects_TakeDoubleDamage.Name;
                case Term.Status_StolenMaxHealth:
                    return Sprites.StatusStolenMaxHealth + ScriptLocalization.StatusEffects_StolenMaxHealth.Name;
                case Term.Status_LifeStealer:
                    return Sprites.StatusLifeStealer + ScriptLocalization.StatusEffects_LifeStealer.Name;
                case Term.Status_StolenCard:
                    return Sprites.StatusStolenCard + ScriptLocalization.StatusEffects_StolenCard.Name;
                // Status_TrackedStolenCard shares the StatusStolenCard sprite with
                // Status_StolenCard; only the localized name entry differs.
                case Term.Status_TrackedStolenCard:
                    return Sprites.StatusStolenCard + ScriptLocalization.StatusEffects_TrackedStolenCard.Name;
                case Term.Status_Mimic:
                    return Sprites.StatusMimic + ScriptLocalization.StatusEffects_Mimic.Name;
                case Term.Status_SlimeSplit:
                    return Sprites.StatusSlimeSplit + ScriptLocalization.StatusEffects_SlimeSplit.Name;
                case Term.Status_CardOnDamage:
                    return Sprites.StatusCardOnDamage + ScriptLocalization.StatusEffects_CardOnDamage.Name;
                case Term.Status_B3Summoned:
                    return Sprites.StatusB3Summoned + ScriptLocalization.StatusEffects_B3Summoned.Name;
                case Term.Status_B4Invincible:
                    return Sprites.StatusB4Invincible + ScriptLocalization.StatusEffects_B4Invincible.Name;
                case Term.Status_B4HandBlockingBoard:
                    return Sprites.StatusB4HandBlockingBoard + ScriptLocalization.StatusEffects_B4HandBlockingBoard.Name;
                case Term.Status_B4RevivingHand:
                    return Sprites.StatusB4RevivingHand + ScriptLocalization.StatusEffects_B4RevivingHand.Name;
                // The two rune terms pair a Rune sprite with a DefinedTerm_ name. Their
                // descriptions in GetDescription are formatted with a strength number, but their
                // titles carry no number.
                case Term.Shield:
                    return Sprites.RuneShield + ScriptLocalization.DefinedTerm_Shield.Name;
                case Term.DamageTile:
                    return Sprites.RuneAttack + ScriptLocalization.DefinedTerm_DamageTile.Name;
                // Interface elements, currencies and map items, from here through
                // UnknownEncounter, return only the localized name from a DefinedInterfaceElement_
                // entry, with no sprite prefix.
                case Term.EndTurnButton:
                    return ScriptLocalization.DefinedInterfaceElement_EndTurn.Name;
                case Term.DrawPile:
                    return ScriptLocalization.DefinedInterfaceElement_DrawPile.Name;
                case Term.DiscardPile:
                    return ScriptLocalization.DefinedInterfaceElement_DiscardPile.Name;
                case Term.TrashPile:
                    return ScriptLocalization.DefinedInterfaceElement_TrashPile.Name;
                case Term.ShieldRegion:
                    return ScriptLocalization.DefinedInterfaceElement_ShieldRegion.Name;
                // MoonViewerButton reads the DefinedInterfaceElement_MapCardReward_BoardViewer
                // entry, not a key named after the enum member.
                case Term.MoonViewerButton:
                    return ScriptLocalization.DefinedInterfaceElement_MapCardReward_BoardViewer.Name;
                case Term.MapButton:
                    return ScriptLocalization.DefinedInterfaceElement_Map.Name;
                case Term.SettingsButton:
                    return ScriptLocalization.DefinedInterfaceElement_SettingsMenu.Name;
                case Term.PlayerDeckButton:
                    return ScriptLocalization.DefinedInterfaceElement_PlayerDeck.Name;
                case Term.UpgradePip:
                    return ScriptLocalization.DefinedInterfaceElement_UpgradePip.Name;
                case Term.Orb:
                    return ScriptLocalization.DefinedInterfaceElement_Orb.Name;
                case Term.AstralDust:
                    return ScriptLocalization.DefinedInterfaceElement_AstralDust.Name;
                // Map encounter titles read DefinedInterfaceElement_Map entries.
                // CombatRewardOnlyEncounter follows CombatEncounter here, although its enum value
                // comes after BossCombatEncounter; case order does not matter.
                case Term.CombatEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapCombatEncounter.Name;
                case Term.CombatRewardOnlyEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapCombatRewardOnlyEncounter.Name;
                case Term.EliteCombatEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapEliteCombatEncounter.Name;
                case Term.BossCombatEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapBossCombatEncounter.Name;
                case Term.TileRemove:
                    return ScriptLocalization.DefinedInterfaceElement_MapTileRemove.Name;
                case Term.TileShield:
                    return ScriptLocalization.DefinedInterfaceElement_MapTileShield.Name;
                case Term.TileAttack:
                    return ScriptLocalization.DefinedInterfaceElement_MapTileAttack.Name;
                case Term.InfuseFocus:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseFocus.Name;
                case Term.InfuseInherent:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseInherent.Name;
                case Term.InfuseBolster:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseBolster.Name;
                case Term.InfuseFragile:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseFragile.Name;
                case Term.InfuseRunestorm:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseRunestorm.Name;
                case Term.InfuseAshen:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseAshen.Name;
                case Term.InfuseEager:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseEager.Name;
                case Term.InfuseMutating:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseMutating.Name;
                case Term.InfuseRetain:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseRetain.Name;
                case Term.InfuseExalted:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseExalted.Name;
                case Term.InfuseMultistrike:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseMultistrike.Name;
                case Term.InfuseResonate:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseResonate.Name;
                case Term.InfuseStatusFocus:
                    return ScriptLocalization.DefinedInterfaceElement_MapInfuseStatusFocus.Name;
                case Term.CardReward_Basic:
                    return ScriptLocalization.DefinedInterfaceElement_MapCardReward.Name;
                case Term.MoonCardEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapMoonCard.Name;
                case Term.CardReward_Multichar:
                    return ScriptLocalization.DefinedInterfaceElement_MapCardReward_Multichar.Name;
                case Term.CardRemoval:
                    return ScriptLocalization.DefinedInterfaceElement_MapCardRemoval.Name;
                case Term.Astral:
                    return ScriptLocalization.DefinedInterfaceElement_MapAstral.Name;
                case Term.AddUpgradeSlots:
                    return ScriptLocalization.DefinedInterfaceElement_MapAddUpgradeSlots.Name;
                case Term.Heal:
                    return ScriptLocalization.DefinedInterfaceElement_MapHeal.Name;
                case Term.AstralCardEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapAstralCard.Name;
                case Term.AstralItemEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapAstralItem.Name;
                case Term.CardDuplicationEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapCardDuplicate.Name;
                case Term.ShapeSwapEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapShapeSwap.Name;
                case Term.CrossroadsEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapCrossroads.Name;
                // TheShackled takes its title from the Enemies_act4_boss_alternate entry rather
                // than from a DefinedInterfaceElement key. GetDescription gives it empty text.
                case Term.TheShackled:
                    return ScriptLocalization.Enemies_act4_boss_alternate.Name;
                case Term.MapCostsGem:
                    return ScriptLocalization.DefinedInterfaceElement_CostsGem.Name;
                case Term.UnknownEncounter:
                    return ScriptLocalization.DefinedInterfaceElement_MapUnknownEncounter.Name;
                // Each intent title pairs an Intent-symbol sprite with its Intent_ name.
                // IntentMoon and IntentStunned have enum values 2010 and 2050, outside the 2000 to
                // 2006 run, but are handled the same way.
                case Term.IntentUnknown:
                    return Sprites.IntentUnknownSymbol + ScriptLocalization.Intent_Unknown.Name;
                case Term.IntentAttack:
                    return Sprites.IntentAttackSymbol + ScriptLocalization.Intent_Attack.Name;
                case Term.IntentBuff:
                    return Sprites.IntentBuffSymbol + ScriptLocalization.Intent_Buff.Name;
                case Term.IntentCast:
                    return Sprites.IntentCastSymbol + ScriptLocalization.Intent_Cast.Name;
                case Term.IntentCard:
                    return Sprites.IntentAddCardSymbol + ScriptLocalization.Intent_Card.Name;
                case Term.IntentHeal:
                    return Sprites.IntentHealSymbol + ScriptLocalization.Intent_Heal.Name;
                case Term.IntentSummon:
                    return Sprites.IntentSummonSymbol + ScriptLocalization.Intent_Summon.Name;
                case Term.IntentMoon:
                    return Sprites.IntentMoonSymbol + ScriptLocalization.Intent_Moon.Name;
                case Term.IntentStunned:
                    return Sprites.IntentStunnedSymbol + ScriptLocalization.Intent_Stunned.Name;
                // Setting_Analytics reads a DefinedInterfaceElement_ entry's Name. The other three
                // settings read plain string properties of Settings_Option, and GetDescription
                // uses different sources for LargeTextMode and ReplayTutorial than the titles do
                // here.
                case Term.Setting_Analytics:
                    return ScriptLocalization.DefinedInterfaceElement_GameplayAnalytics.Name;
                case Term.Setting_LargeTextMode:
                    return ScriptLocalization.Settings_Option.LargeTextMode;
                case Term.Setting_ReplayTutorial:
                    return ScriptLocalization.Settings_Option.ReplayTutorialButton;
                case Term.Setting_BlueprintSorting:
                    return ScriptLocalization.Settings_Option.BlueprintReordering;
                case Term.Eclipse:
                    return ScriptLocalization.DefinedTerm_Eclipse.Name;
                case Term.Menu_AvailableInFullGame:
                    return ScriptLocalization.DefinedTerm_AvailableInFullGame.Name;
                case Term.Item_DependsOnMoonPhase:
                    return ScriptLocalization.DefinedTerm_ItemDependsOnMoonPhase.Name;
                // SigilTerm returns empty text even when sigilTerm is set, since nothing in this
                // method reads the sigil.
                case Term.SigilTerm:
                    return "";
                // Reached by Damage, StaleBleed, DamageBuffLava, PlayerHealthBar, EnemyHealthBar,
                // and any integer cast to Term that has no member. The warning names the value:
                // Term.PlayerHealthBar logs "Term [PlayerHealthBar] not found!", while (Term)7777
                // logs "Term [7777] not found!". A non-empty placeholder is returned instead of an
                // empty string.
                default:
                    Debug.LogWarning(String.Format("Term [{0}] not found!", term));
                    return "def term loc error";
            }
        }

        /// <summary>
        /// Returns the description: the fixed description if fixedString is set, otherwise a
        /// localized Description chosen by term. No description gets a sprite prefix. Unlike
        /// GetTitle, each case only stores into desc and breaks, so every path except the fixed and
        /// None early returns ends in I2's ApplyLocalizationParams pass. Shield, DamageTile and
        /// Heal insert numbers fetched from other classes at call time.
        /// </summary>
        public string GetDescription()
        {
            // Returned before the parameter pass, so a fixed description is never altered by
            // ApplyLocalizationParams.
            if(fixedString == true){
                return description;
            }
            // Starts empty, so the default branch, which only logs, still hands an empty string
            // rather than null to ApplyLocalizationParams and to the caller.
            string desc = "";
            switch (term)
            {
                // None returns before the parameter pass. SigilTerm and TheShackled also yield
                // empty text, but they go through the pass.
                case Term.None:
                    return "";
                // Keyword descriptions read the same DefinedTerm_ entry as the matching title,
                // taking Description instead of Name, so a term's title and description come from
                // one localization pair.
                case Term.Exhaust:
                    desc = ScriptLocalization.DefinedTerm_Exhaust.Description;
                    break;
                case Term.Obliterate:
                    desc = ScriptLocalization.DefinedTerm_Obliterate.Description;
                    break;
                case Term.Persist:
                    desc = ScriptLocalization.DefinedTerm_Persist.Description;
                    break;
                case Term.Inherent:
                    desc = ScriptLocalization.DefinedTerm_Inherent.Description;
                    break;
                case Term.Overprepared:
                    desc = ScriptLocalization.DefinedTerm_Overprepared.Description;
                    break;
                case Term.Exalted:
                    desc = ScriptLocalization.DefinedTerm_Exhalted.Description;
                    break;
                case Term.Eager:
                    desc = ScriptLocalization.DefinedTerm_Eager.Description;
                    break;
                case Term.Overeager:
                    desc = ScriptLocalization.DefinedTerm_Overeager.Description;
                    break;
                case Term.Depleted:
                    desc = ScriptLocalization.DefinedTerm_Depleted.Description;
                    break;
                case Term.ShieldBoost:
                    desc = ScriptLocalization.DefinedTerm_ShieldBoost.Description;
                    break;
                case Term.Burn:
                    desc = ScriptLocalization.DefinedTerm_Burn.Description;
                    break;
                case Term.Overlap:
                    desc = ScriptLocalization.DefinedTerm_Overlap.Description;
                    break;
                case Term.Adjacent:
                    desc = ScriptLocalization.DefinedTerm_Adjacent.Description;
                    break;
                case Term.Ghost:
                    desc = ScriptLocalization.DefinedTerm_Ghost.Description;
                    break;
                // Focus reads DefinedTerm_Power, the same entry GetTitle uses for its name.
                case Term.Focus:
                    desc = ScriptLocalization.DefinedTerm_Power.Description;
                    break;
                case Term.StatusFocus:
                    desc = ScriptLocalization.DefinedTerm_StatusFocus.Description;
                    break;
                case Term.Resonate:
                    desc = ScriptLocalization.DefinedTerm_Resonate.Description;
                    break;
                case Term.Multistrike:
                    desc = ScriptLocalization.DefinedTerm_Multistrike.Description;
                    break;
                case Term.Ashen:
                    desc = ScriptLocalization.DefinedTerm_Ashen.Description;
                    break;
                // The same fixed English literal as GetTitle, except that here it also passes
                // through ApplyLocalizationParams before being returned.
                case Term.Durable:
                    desc = "Durable Removed";
                    break;
                case Term.Fragile:
                    desc = ScriptLocalization.DefinedTerm_Fragile.Description;
                    break;
                case Term.Eternal:
                    desc = ScriptLocalization.DefinedTerm_Eternal.Description;
                    break;
                case Term.Decay:
                    desc = ScriptLocalization.DefinedTerm_Decay.Description;
                    break;
                case Term.Locked:
                    desc = ScriptLocalization.DefinedTerm_Locked.Description;
                    break;
                case Term.Priority:
                    desc = ScriptLocalization.DefinedTerm_Priority.Description;
                    break;
                case Term.Hostile:
                    desc = ScriptLocalization.DefinedTerm_Hostile.Description;
                    break;
                case Term.Runestorm:
                    desc = ScriptLocalization.DefinedTerm_Runestorm.Description;
                    break;
                case Term.Steadfast:
                    desc = ScriptLocalization.DefinedTerm_Steadfast.Description;
                    break;
                case Term.Everbound:
                    desc = ScriptLocalization.DefinedTerm_Everbound.Description;
                    break;
                case Term.Immutable:
                    desc = ScriptLocalization.DefinedTerm_Immutable.Description;
                    break;
                // From Cursed through NoRemoval the cases come in a different order than in
                // GetTitle; matching is by value, so this has no effect.
                case Term.Cursed:
                    desc = ScriptLocalization.DefinedTerm_Cursed.Description;
                    break;
                case Term.Retain:
                    desc = ScriptLocalization.DefinedTerm_Retain.Description;
                    break;
                case Term.Mutating:
                    desc = ScriptLocalization.DefinedTerm_Mutating.Description;
                    break;
                case Term.NoRemoval:
                    desc = ScriptLocalization.DefinedTerm_NoRemoval.Description;
                    break;
                case Term.Runefade:
                    desc = ScriptLocalization.DefinedTerm_Runefade.Description;
                    break;
                case Term.TurnStart:
                    desc = ScriptLocalization.DefinedTerm_TurnStart.Description;
                    break;
                case Term.TurnEnd:
                    desc = ScriptLocalization.DefinedTerm_TurnEnd.Description;
                    break;
                case Term.OnBoard:
                    desc = ScriptLocalization.DefinedTerm_OnBoard.Description;
                    break;
                case Term.OnSpread:
                    desc = ScriptLocalization.DefinedTerm_OnSpread.Description;
                    break;
                case Term.AshenTrigger:
                    desc = ScriptLocalization.DefinedTerm_AshenTrigger.Description;
                    break;
                case Term.BoardFillTrigger:
                    desc = ScriptLocalization.DefinedTerm_BoardFilledTrigger.Description;
                    break;
                case Term.OnExpire:
                    desc = ScriptLocalization.DefinedTerm_OnExpire.Description;
                    break;
                case Term.PlayerTakeDamage:
                    desc = ScriptLocalization.DefinedTerm_PlayerTakeDamage.Description;
                    break;
                case Term.Infuse:
                    desc = ScriptLocalization.DefinedTerm_Infuse.Description;
                    break;
                case Term.Small:
                    desc = ScriptLocalization.DefinedTerm_Small.Description;
                    break;
                case Term.Create:
                    desc = ScriptLocalization.DefinedTerm_Create.Description;
                    break;
                case Term.Spread:
                    desc = ScriptLocalization.DefinedTerm_Spread.Description;
                    break;
                case Term.Transform:
                    desc = ScriptLocalization.DefinedTerm_Transform.Description;
                    break;
                case Term.ShapeInfuse:
                    desc = ScriptLocalization.DefinedTerm_ShapeInfuse.Description;
                    break;
                case Term.RuneInfuse:
                    desc = ScriptLocalization.DefinedTerm_RuneInfuse.Description;
                    break;
                case Term.SigilRemove:
                    desc = ScriptLocalization.DefinedTerm_SigilRemove.Description;
                    break;
                // Status descriptions read the StatusEffects_ entries used for the status titles,
                // without the sprite prefixes.
                case Term.Bleed:
                    desc = ScriptLocalization.StatusEffects_Bleed.Description;
                    break;
                case Term.Status_BleedOverTime:
                    desc = ScriptLocalization.StatusEffects_BleedOverTime.Description;
                    break;
                case Term.Status_ExposedOverTime:
                    desc = ScriptLocalization.StatusEffects_ExposedOverTime.Description;
                    break;
                case Term.Status_Wound:
                    desc = ScriptLocalization.StatusEffects_Wound.Description;
                    break;
                case Term.Status_GapingWound:
                    desc = ScriptLocalization.StatusEffects_GapingWound.Description;
                    break;
                case Term.Status_Impervious:
                    desc = ScriptLocalization.StatusEffects_Impervious.Description;
                    break;
                case Term.Status_Mending:
                    desc = ScriptLocalization.StatusEffects_Mending.Description;
                    break;
                case Term.Status_Omen:
                    desc = ScriptLocalization.StatusEffects_Omen.Description;
                    break;
                case Term.DamageBuff:
                    desc = ScriptLocalization.StatusEffects_BuffAttack.Description;
                    break;
                case Term.DamageBuffShared:
                    desc = ScriptLocalization.StatusEffects_BuffAttackShared.Description;
                    break;
                case Term.AttackCountBuff:
                    desc = ScriptLocalization.StatusEffects_BuffAttackCount.Description;
                    break;
                case Term.DamageBuffTemp:
                    desc = ScriptLocalization.StatusEffects_TempAttackBuff.Description;
                    break;
                case Term.DefenseBuffTemp:
                    desc = ScriptLocalization.StatusEffects_TempDefenseBuff.Description;
                    break;
                case Term.Status_TempDebuffDefense:
                    desc = ScriptLocalization.StatusEffects_TempDebuffDefense.Description;
                    break;
                case Term.Status_WeakenFromDamage:
                    desc = ScriptLocalization.StatusEffects_WeakOnDamage.Description;
                    break;
                case Term.Status_TempWeak:
                    desc = ScriptLocalization.StatusEffects_TempWeak.Description;
                    break;
                case Term.Status_Weakness:
                    desc = ScriptLocalization.StatusEffects_Weakness.Description;
                    break;
                case Term.Status_RunefadeCards:
                    desc = ScriptLocalization.StatusEffects_RunefadeCards.Description;
                    break;
                case Term.Regen:
                    desc = ScriptLocalization.StatusEffects_Regen.Description;
                    break;
                case Term.Status_BuffRunes:
                    desc = ScriptLocalization.StatusEffects_BuffRunes.Description;
                    break;
                case Term.Status_Stun:
                    desc = ScriptLocalization.StatusEffects_Stun.Description;
                    break;
                case Term.DefenseDebuff:
                    desc = ScriptLocalization.StatusEffects_DebuffDefense.Description;
                    break;
                case Term.DefenseBuff:
                    desc = ScriptLocalization.StatusEffects_BuffDefense.Description;
                    break;
                case Term.Rupture:
                    desc = ScriptLocalization.StatusEffects_Rupture.Description;
                    break;
                case Term.Death:
                    desc = ScriptLocalization.StatusEffects_Death.Description;
                    break;
                case Term.Status_LockedShapes:
                    desc = ScriptLocalization.StatusEffects_LockedCards.Description;
                    break;
                case Term.Status_RandomizedShapes:
                    desc = ScriptLocalization.StatusEffects_ShapeRandomization.Description;
                    break;
                case Term.Status_ExtraSigils:
                    desc = ScriptLocalization.StatusEffects_ExtraSigils.Description;
                    break;
                case Term.Status_ExtraSigilSize:
                    desc = ScriptLocalization.StatusEffects_ExtraSigilSize.Description;
                    break;
                case Term.Status_KillNotRequired:
                    desc = ScriptLocalization.StatusEffects_KillNotRequired.Description;
                    break;
                case Term.Status_IsSummonedMoon:
                    desc = ScriptLocalization.StatusEffects_SummonedMoon.Description;
                    break;
                case Term.Status_HasSummonedMoon:
                    desc = ScriptLocalization.StatusEffects_HasSummonedMoon.Description;
                    break;
                case Term.Status_IsKeepingMoonSplit:
                    desc = ScriptLocalization.StatusEffects_Moonshatter.Description;
                    break;
                case Term.Status_StrengthOverTime:
                    desc = ScriptLocalization.StatusEffects_StrengthOverTime.Description;
                    break;
                case Term.Status_TakeDoubleDamage:
                    desc = ScriptLocalization.StatusEffects_TakeDoubleDamage.Description;
                    break;
                case Term.Status_LifeStealer:
                    desc = ScriptLocalization.StatusEffects_LifeStealer.Description;
                    break;
                case Term.Status_StolenMaxHealth:
                    desc = ScriptLocalization.StatusEffects_StolenMaxHealth.Description;
                    break;
                case Term.Status_StolenCard:
                    desc = ScriptLocalization.StatusEffects_StolenCard.Description;
                    break;
                case Term.Status_TrackedStolenCard:
                    desc = ScriptLocalization.StatusEffects_TrackedStolenCard.Description;
                    break;
                case Term.Status_Mimic:
                    desc = ScriptLocalization.StatusEffects_Mimic.Description;
                    break;
                case Term.Status_SlimeSplit:
                    desc = ScriptLocalization.StatusEffects_SlimeSplit.Description;
                    break;
                case Term.Status_CardOnDamage:
                    desc = ScriptLocalization.StatusEffects_CardOnDamage.Description;
                    break;
                case Term.Status_B3Summoned:
                    desc = ScriptLocalization.StatusEffects_B3Summoned.Description;
                    break;
                case Term.Status_B4Invincible:
                    desc = ScriptLocalization.StatusEffects_B4Invincible.Description;
                    break;
                case Term.Status_B4HandBlockingBoard:
                    desc = ScriptLocalization.StatusEffects_B4HandBlockingBoard.Description;
                    break;
                // Status_B4RevivingHand reads the StatusEffects_B4RevivingHand_Updated entry for
                // its description, while GetTitle reads StatusEffects_B4RevivingHand for its name.
                case Term.Status_B4RevivingHand:
                    desc = ScriptLocalization.StatusEffects_B4RevivingHand_Updated.Description;
                    break;
                // The localized text is used as a composite format string, and its {0} receives
                // Constants.GetShieldRuneStrength(). If that returns 3 and the text is "X {0} Y",
                // the result is "X 3 Y". Any other braces in the text must be valid for
                // string.Format, or it throws FormatException. Formatting runs before the I2
                // parameter pass.
                case Term.Shield:
                    desc = string.Format(ScriptLocalization.DefinedTerm_Shield.Description, Constants.GetShieldRuneStrength());
                    break;
                // Works the same way as Shield but uses Constants.GetAttackRuneStrength(). Each
                // rune description is formatted with its own value, so changing one strength
                // leaves the other text as it was.
                case Term.DamageTile:
                    desc = string.Format(ScriptLocalization.DefinedTerm_DamageTile.Description, Constants.GetAttackRuneStrength());
                    break;
                // Interface, currency and map descriptions read the same DefinedInterfaceElement_
                // entries as their titles, taking Description instead of Name.
                case Term.EndTurnButton:
                    desc = ScriptLocalization.DefinedInterfaceElement_EndTurn.Description;
                    break;
                case Term.DrawPile:
                    desc = ScriptLocalization.DefinedInterfaceElement_DrawPile.Description;
                    break;
                case Term.DiscardPile:
                    desc = ScriptLocalization.DefinedInterfaceElement_DiscardPile.Description;
                    break;
                case Term.TrashPile:
                    desc = ScriptLocalization.DefinedInterfaceElement_TrashPile.Description;
                    break;
                case Term.ShieldRegion:
                    desc = ScriptLocalization.DefinedInterfaceElement_ShieldRegion.Description;
                    break;
                case Term.MoonViewerButton:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapCardReward_BoardViewer.Description;
                    break;
                case Term.MapButton:
                    desc = ScriptLocalization.DefinedInterfaceElement_Map.Description;
                    break;
                case Term.SettingsButton:
                    desc = ScriptLocalization.DefinedInterfaceElement_SettingsMenu.Description;
                    break;
                case Term.PlayerDeckButton:
                    desc = ScriptLocalization.DefinedInterfaceElement_PlayerDeck.Description;
                    break;
                case Term.UpgradePip:
                    desc = ScriptLocalization.DefinedInterfaceElement_UpgradePip.Description;
                    break;
                case Term.Orb:
                    desc = ScriptLocalization.DefinedInterfaceElement_Orb.Description;
                    break;
                case Term.AstralDust:
                    desc = ScriptLocalization.DefinedInterfaceElement_AstralDust.Description;
                    break;
                case Term.CombatEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapCombatEncounter.Description;
                    break;
                case Term.CombatRewardOnlyEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapCombatRewardOnlyEncounter.Description;
                    break;
                case Term.EliteCombatEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapEliteCombatEncounter.Description;
                    break;
                case Term.BossCombatEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapBossCombatEncounter.Description;
                    break;
                case Term.TileRemove:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapTileRemove.Description;
                    break;
                case Term.TileShield:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapTileShield.Description;
                    break;
                case Term.TileAttack:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapTileAttack.Description;
                    break;
                case Term.InfuseFocus:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseFocus.Description;
                    break;
                case Term.InfuseInherent:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseInherent.Description;
                    break;
                case Term.InfuseBolster:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseBolster.Description;
                    break;
                case Term.InfuseFragile:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseFragile.Description;
                    break;
                case Term.InfuseRunestorm:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseRunestorm.Description;
                    break;
                case Term.InfuseAshen:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseAshen.Description;
                    break;
                case Term.InfuseEager:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseEager.Description;
                    break;
                case Term.InfuseMutating:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseMutating.Description;
                    break;
                case Term.InfuseRetain:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseRetain.Description;
                    break;
                case Term.InfuseExalted:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseExalted.Description;
                    break;
                case Term.InfuseMultistrike:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseMultistrike.Description;
                    break;
                case Term.InfuseResonate:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseResonate.Description;
                    break;
                case Term.InfuseStatusFocus:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapInfuseStatusFocus.Description;
                    break;
                case Term.CardReward_Basic:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapCardReward.Description;
                    break;
                case Term.MoonCardEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapMoonCard.Description;
                    break;
                case Term.CardReward_Multichar:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapCardReward_Multichar.Description;
                    break;
                case Term.CardRemoval:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapCardRemoval.Description;
                    break;
                case Term.Astral:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapAstral.Description;
                    break;
                case Term.AddUpgradeSlots:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapAddUpgradeSlots.Description;
                    break;
                // Instead of a format placeholder, this text is changed by plain substring
                // replacement. Every occurrence of the characters "25" becomes the value of
                // DialogSet.DialogReward.GetDefaultHealAmount(). With text "Heal 25" and a value
                // of 30, the result is "Heal 30". A translation that does not contain "25" is
                // returned unchanged.
                case Term.Heal:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapHeal.Description.Replace("25", DialogSet.DialogReward.GetDefaultHealAmount().ToString());
                    break;
                case Term.AstralCardEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapAstralCard.Description;
                    break;
                case Term.AstralItemEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapAstralItem.Description;
                    break;
                case Term.CardDuplicationEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapCardDuplicate.Description;
                    break;
                case Term.ShapeSwapEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapShapeSwap.Description;
                    break;
                case Term.CrossroadsEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapCrossroads.Description;
                    break;
                case Term.MapCostsGem:
                    desc = ScriptLocalization.DefinedInterfaceElement_CostsGem.Description;
                    break;
                case Term.UnknownEncounter:
                    desc = ScriptLocalization.DefinedInterfaceElement_MapUnknownEncounter.Description;
                    break;
                // Empty description for TheShackled; it still passes through
                // ApplyLocalizationParams, which receives an empty string.
                case Term.TheShackled:
                    desc = "";
                    break;
                // Intent descriptions come from the same Intent_ entries as the titles, without
                // the symbol prefix the titles carry.
                case Term.IntentUnknown:
                    desc = ScriptLocalization.Intent_Unknown.Description;
                    break;
                case Term.IntentAttack:
                    desc = ScriptLocalization.Intent_Attack.Description;
                    break;
                case Term.IntentBuff:
                    desc = ScriptLocalization.Intent_Buff.Description;
                    break;
                case Term.IntentCast:
                    desc = ScriptLocalization.Intent_Cast.Description;
                    break;
                case Term.IntentCard:
                    desc = ScriptLocalization.Intent_Card.Description;
                    break;
                case Term.IntentHeal:
                    desc = ScriptLocalization.Intent_Heal.Description;
                    break;
                case Term.IntentSummon:
                    desc = ScriptLocalization.Intent_Summon.Description;
                    break;
                case Term.IntentMoon:
                    desc = ScriptLocalization.Intent_Moon.Description;
                    break;
                case Term.IntentStunned:
                    desc = ScriptLocalization.Intent_Stunned.Description;
                    break;
                case Term.Setting_Analytics:
                    desc = ScriptLocalization.DefinedInterfaceElement_GameplayAnalytics.Description;
                    break;
                // LargeTextMode and ReplayTutorial read descriptions from DefinedInterfaceElement_
                // entries, while their titles come from Settings_Option properties.
                // BlueprintSorting reads both its title and its description from Settings_Option.
                case Term.Setting_LargeTextMode:
                    desc = ScriptLocalization.DefinedInterfaceElement_LargeTextMode.Description;
                    break;
                case Term.Setting_ReplayTutorial:
                    desc = ScriptLocalization.DefinedInterfaceElement_ReplayTutorial.Description;
                    break;
                case Term.Setting_BlueprintSorting:
                    desc = ScriptLocalization.Settings_Option.BlueprintReorderingDesc;
                    break;
                case Term.Eclipse:
                    desc = ScriptLocalization.DefinedTerm_Eclipse.Description;
                    break;
                case Term.Menu_AvailableInFullGame:
                    desc = ScriptLocalization.DefinedTerm_AvailableInFullGame.Description;
                    break;
                case Term.Item_DependsOnMoonPhase:
                    desc = ScriptLocalization.DefinedTerm_ItemDependsOnMoonPhase.Description;
                    break;
                // Empty for sigil entries, as in GetTitle; the sigilTerm field is not consulted
                // here either.
                case Term.SigilTerm:
                    desc = "";
                    break;
                // Reached by the same terms as GetTitle's default: Damage, StaleBleed,
                // DamageBuffLava, PlayerHealthBar, EnemyHealthBar, or an unnamed value. It logs an
                // error that does not include the term, unlike GetTitle's warning, and leaves desc
                // empty for the parameter pass.
                default:
                    Debug.LogError("Term not found!");
                    break;
            }

            // I2 Localization's parameter pass runs on the finished text, after any string.Format
            // or Replace step, with true passed as its second argument. desc is passed by ref, so
            // the returned string is whatever the call leaves in it.
            I2.Loc.LocalizationManager.ApplyLocalizationParams(ref desc, true);
            return desc;
        }

        /// <summary>
        /// Returns false only for None and Damage and true for every other value. That includes
        /// terms with empty text, such as SigilTerm, and other terms that reach the default
        /// branches, such as PlayerHealthBar. Damage has no case in either getter, so checking this
        /// before asking for text avoids the default-branch logs for it. Only term is examined, so
        /// fixed entries are judged the same way.
        /// </summary>
        public bool ShouldDisplay()
        {
            if(term == Term.None || term == Term.Damage)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Equal when obj is a DefinedTerm, or a subclass of it, with the same term; null or any
        /// other type gives false through the as cast. sigilTerm, fixedString, title and
        /// description are ignored, so two fixed entries with term Eclipse but different titles are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            DefinedTerm casted = obj as DefinedTerm;
            return casted != null && casted.term == this.term;
        }

        /// <summary>
        /// Hashes term alone, matching Equals, so equal entries always share a hash, and all
        /// SigilTerm entries share one. If Equals is later made to compare more fields, this hash
        /// stays consistent, because equal objects would still have equal terms.
        /// </summary>
        public override int GetHashCode()
        {
            return term.GetHashCode();
        }

        /// <summary>
        /// Every member has an explicit value, grouped by range: keywords, triggers and actions
        /// below 100; statuses from 100; runes at 500; interface elements from 1000; Orb and
        /// AstralDust at 1100; map items from 1400; intents from 2000; settings from 9000; notes
        /// from 10000; and SigilTerm at 15000. Unity stores serialized enum fields as integers, so
        /// renumbering a member changes what saved data means. Values such as 1, 11 and 29 have no
        /// member, and casting them to Term reaches both default branches.
        /// </summary>
        public enum Term
        {
            /// <summary>
            /// The only negative value, and not the enum's default. default(Term) is 0, which is
            /// Damage, and neither getter has a case for Damage, so reading text for an unassigned
            /// term logs.
            /// </summary>
            None = -1,
            Damage = 0,
            Exhaust = 2,
            Persist = 3,
            Fragile = 4,
            Burn = 5,
            Overlap = 6,
            Adjacent = 7,
            Ghost = 8,
            Focus = 9,
            Multistrike = 10,
            Ashen = 12,
            Durable = 13,
            Eternal = 14,
            Inherent = 15,
            ShieldBoost = 16,
            Depleted = 17,
            Runestorm = 18,
            Steadfast = 19,
            Decay = 20,
            Locked = 21,
            Priority = 22,
            Everbound = 23,
            Immutable = 24,
            NoRemoval = 25,
            Cursed = 26,
            Retain = 27,
            Mutating = 28,
            Overprepared = 30,
            StatusFocus = 31,
            Runefade = 32,
            Resonate = 33,
            Exalted = 34,
            Eager = 35,
            Overeager = 36,
            Hostile = 40,
            TurnStart = 41,
            TurnEnd = 42,
            OnBoard = 43,
            OnSpread = 44,
            AshenTrigger = 45,
            OnExpire = 46,
            PlayerTakeDamage = 47,
            BoardFillTrigger = 48,
            Infuse = 50,
            Create = 51,
            Spread = 52,
            Transform = 53,
            ShapeInfuse = 54,
            RuneInfuse = 56,
            Small = 57,
            SigilRemove = 58,
            Obliterate = 59,
            /// <summary>
            /// The status range starts here. StaleBleed and DamageBuffLava have values in it but no
            /// case in either getter, so they reach the default branches.
            /// </summary>
            Bleed = 100,
            StaleBleed = 101,
            DamageBuff = 102,
            DamageBuffShared = 103,
            AttackCountBuff = 104,
            DamageBuffLava = 105,
            DamageBuffTemp = 106,
            DefenseBuffTemp = 107,
            Regen = 108,
            DefenseDebuff = 109,
            Rupture = 110,
            DefenseBuff = 111,
            Death = 112,
            Status_LockedShapes = 113,
            Status_RandomizedShapes = 114,
            Status_ExtraSigils = 115,
            Status_ExtraSigilSize = 116,
            Status_KillNotRequired = 117,
            Status_IsSummonedMoon = 118,
            Status_HasSummonedMoon = 119,
            Status_Wound = 120,
            Status_Omen = 121,
            Status_GapingWound = 122,
            Status_Impervious = 123,
            Status_Mending = 124,
            Status_IsKeepingMoonSplit = 125,
            Status_TakeDoubleDamage = 126,
            Status_StrengthOverTime = 127,
            Status_BleedOverTime = 128,
            Status_LifeStealer = 129,
            Status_StolenMaxHealth = 130,
            Status_StolenCard = 131,
            Status_Mimic = 132,
            Status_TempWeak = 133,
            Status_RunefadeCards = 134,
            Status_WeakenFromDamage = 135,
            Status_TempDebuffDefense = 136,
            Status_Weakness = 137,
            Status_ExposedOverTime = 138,
            Status_BuffRunes = 139,
            Status_SlimeSplit = 140,
            Status_CardOnDamage = 141,
            Status_Stun = 142,
            Status_B3Summoned = 143,
            Status_B4Invincible = 144,
            Status_B4RevivingHand = 145,
            Status_B4HandBlockingBoard = 146,
            Status_TrackedStolenCard = 147,
            /// <summary>
            /// Shield and DamageTile are the only members in the 500 range, and their descriptions
            /// are the ones formatted with Constants strength values.
            /// </summary>
            Shield = 500,
            DamageTile = 501,
            /// <summary>
            /// PlayerHealthBar and EnemyHealthBar have no case in either getter, so both fall to
            /// the default branches, although ShouldDisplay returns true for them.
            /// </summary>
            PlayerHealthBar = 1000,
            EnemyHealthBar = 1001,
            EndTurnButton = 1002,
            DrawPile = 1003,
            DiscardPile = 1004,
            TrashPile = 1005,
            ShieldRegion = 1006,
            MoonViewerButton = 1007,
            SettingsButton = 1008,
            MapButton = 1009,
            PlayerDeckButton = 1010,
            UpgradePip = 1011,
            Orb = 1100,
            AstralDust = 1101,
            /// <summary>
            /// Map encounters start at 1400. Numeric order does not follow case order:
            /// CombatRewardOnlyEncounter is 1403, after BossCombatEncounter at 1402.
            /// </summary>
            CombatEncounter = 1400,
            EliteCombatEncounter = 1401,
            BossCombatEncounter = 1402,
            CombatRewardOnlyEncounter = 1403,
            TileRemove = 1410,
            TileShield = 1411,
            TileAttack = 1412,
            CardReward_Basic = 1420,
            CardRemoval = 1421,
            CardReward_Multichar = 1422,
            MoonCardEncounter = 1423,
            Astral = 1430,
            Heal = 1440,
            CrossroadsEncounter = 1441,
            MapCostsGem = 1442,
            InfuseFocus = 1450,
            InfuseInherent = 1451,
            InfuseBolster = 1452,
            InfuseFragile = 1453,
            InfuseRunestorm = 1454,
            InfuseAshen = 1455,
            InfuseEager = 1456,
            InfuseMutating = 1457,
            InfuseRetain = 1458,
            InfuseExalted = 1459,
            InfuseMultistrike = 1460,
            InfuseResonate = 1461,
            InfuseStatusFocus = 1462,
            UnknownEncounter = 1480,
            AddUpgradeSlots = 1490,
            AstralCardEncounter = 1491,
            AstralItemEncounter = 1492,
            CardDuplicationEncounter = 1493,
            ShapeSwapEncounter = 1494,
            TheShackled = 1500,
            /// <summary>
            /// Intent values run from 2000 to 2006, then 2010 and 2050; every intent has a case in
            /// both getters.
            /// </summary>
            IntentUnknown = 2000,
            IntentAttack = 2001,
            IntentBuff = 2002,
            IntentCast = 2003,
            IntentCard = 2004,
            IntentHeal = 2005,
            IntentSummon = 2006,
            IntentMoon = 2010,
            IntentStunned = 2050,
            /// <summary>
            /// Setting values are spaced by ten, from 9000 to 9030.
            /// </summary>
            Setting_Analytics = 9000,
            Setting_LargeTextMode = 9010,
            Setting_ReplayTutorial = 9020,
            Setting_BlueprintSorting = 9030,
            Eclipse = 10000,
            Menu_AvailableInFullGame = 10010,
            Item_DependsOnMoonPhase = 10020,
            /// <summary>
            /// The highest value, and the one the SigilDefinition constructor assigns; both getters
            /// return empty text for it.
            /// </summary>
            SigilTerm = 15000,
        }
    }
}
