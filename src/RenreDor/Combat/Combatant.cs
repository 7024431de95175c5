/*
 * Runs the shared combat logic for a fighter: health, damage, healing, and a list of stacked
 * status effects kept in the serialized state. Turn start, turn end, taking damage and dealing
 * damage each copy the effect list, empty it, and re-add every converted entry through
 * ReceiveStatusEffect, so merging, Omen conversion and card-update signals run for each entry
 * again. After a batch of changes, OnAfterStatusEffectChanged fires threshold effects, moves board
 * chunks for certain markers, and refreshes the status zone and health bar. Damage flows from
 * ReceiveDamage_Single into ProcessDamage, which clamps, redirects and applies the loss, then runs
 * death handling through hooks that subclasses override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Cysharp.Threading.Tasks;
using RenreDor.Combat.Parameters;
using MoreMountains.Feedbacks;
using UnityEngine.Events;
using RenreDor.Items;
using RenreDor.Sigils.Definitions;
using RenreDor.Combat.Enemies;
using Unity.Mathematics;
using Math = System.Math;

namespace RenreDor.Combat
{
    /// <summary>
    /// Subclasses must supply ProcessDeath and may override the turn, stun, before-death, damage
    /// and healing hooks; Awake gives every instance its own id.
    /// </summary>
    [Serializable]
    public abstract class Combatant : MonoBehaviour
    {
        /// <summary>
        /// Health, death flags and the status effect list live here. Several methods assign a fresh
        /// list to statusEffects, so a reference kept to an earlier list does not see later
        /// changes.
        /// </summary>
        public CombatantState state;
        /// <summary>
        /// Compared against fixed strings in this file to include or exclude particular enemies
        /// from items, redirects, health-bar thresholds and achievements.
        /// </summary>
        public string internalName;

        /// <summary>
        /// Shared by all combatants and only incremented here, so ids follow registration order
        /// starting at 0.
        /// </summary>
        private static int Count = 0;
        /// <summary>
        /// Used as the floating-text channel, so text played by this combatant's feedback player is
        /// routed to its own spawner, which listens on the same channel.
        /// </summary>
        private int id;

        [SerializeField]
        protected StatusEffectZone statusZone;

        [SerializeField]
        private MMF_Player mmfPlayer;

        [SerializeField]
        private MMFloatingTextSpawner mmSpawner;

        [SerializeField]
        public HealthBar healthBar;

        /// <summary>
        /// One static event for all combatants; ForceCardUpdate raises it whenever an effect whose
        /// RequiresCardUpdate is true is gained, merged or lost.
        /// </summary>
        public static UnityEvent RequestForceCardUpdate = new UnityEvent();

        void Awake()
        {
            RegisterCombatant();
        }

        /// <summary>
        /// Takes the next id and advances the shared counter; for example, the third combatant
        /// registered gets id 2. Calling this again on the same object gives it a new id and
        /// retunes its spawner.
        /// </summary>
        protected void RegisterCombatant()
        {
            id = Count;
            Count++;
            // The spawner is optional; without one, only the id is set.
            if (mmSpawner != null)
            {
                mmSpawner.Channel = id;
            }
        }

        /// <summary>
        /// Empty by default. ProcessDamage and ProcessHealing call it after setting hasDied and run
        /// ProcessDeath_Internal only if curHealth is still at or below 0 once it returns, so an
        /// override that restores health stops the death.
        /// </summary>
        public virtual async UniTask OnBeforeDeath(bool instantaneous = false, bool forceProcessQueue = false)
        {
        }

        /// <summary>
        /// Returns the serialized zone as it is, which may be null.
        /// </summary>
        public StatusEffectZone GetStatusEffectZone_Unsafe()
        {
            return statusZone;
        }

        /// <summary>
        /// Order at turn end: fire end-of-turn triggers (skipped when no CombatManager exists),
        /// then convert effects, then age every remaining effect by one turn, then wait a frame.
        /// </summary>
        public virtual async UniTask OnTurnEnd()
        {
            if (CombatManager.Instance != null)
                await ApplyStatusEffectsOnTurnEnd(CombatManager.Instance);
            await ModifyStatusEffectsOnTurnEnd();
            // Runs after conversion, so only effects that survived or were produced by it are
            // aged.
            for (int i = 0; i < state.statusEffects.Count; i++)
            {
                // The element is read out, changed and stored back, so the list holds the new
                // count even when the indexer returns a copy.
                var cur = state.statusEffects[i];
                cur.turnCount++;
                state.statusEffects[i] = cur;
            }
            await UniTask.WaitForEndOfFrame(this);
        }

        /// <summary>
        /// selfEnemy is only used to leave this combatant out when an ally-targeted Regen or
        /// HealToMaxEachTurn heals the enemy group.
        /// </summary>
        public virtual async UniTask OnTurnStart(CombatManager combatManager, Enemy selfEnemy)
        {
            await ApplyStatusEffectsOnTurnStart(combatManager, selfEnemy);
        }


        /// <summary>
        /// Replaces each effect with its turn-end conversion, in conversion-priority order, then
        /// makes sure Invincible stacks are at least equal to InvincibleMark stacks.
        /// </summary>
        private async UniTask ModifyStatusEffectsOnTurnEnd()
        {
            bool statusChanged = false;
            // Emptying the live list before re-adding is what lets ReceiveStatusEffect rebuild it;
            // two converted entries that land on the same type and ally flag merge into one.
            var prevEffects = new List<StatusEffect>(state.statusEffects);
            state.statusEffects = new List<StatusEffect>();

            foreach (StatusEffect status in SortedByConversionPriority(prevEffects))
            {
                bool didConvert = false;
                StatusEffect newStatus = status.ConvertOnTurnEnd();
                // Fires whenever conversion changed the effect at all, even a stack count, but
                // only raises a card update when the old effect requires one.
                if (newStatus != status)
                {
                    LostStatusEffect(status);
                }
                // An effect that converts to None is not re-added, which is how it expires.
                if (newStatus.type != StatusEffect.Status.None)
                {
                    // Omen conversion is allowed only when the type changes, so an effect that
                    // keeps its type but loses stacks does not pull in Omen stacks again.
                    if (newStatus.type != status.type)
                    {
                        didConvert = true;
                    }
                    await ReceiveStatusEffect(newStatus, false, allowOmenConversion: didConvert);
                }
            }

            // Counted after conversion. For example, with 5 mark stacks and 2 Invincible stacks, 3
            // Invincible are added to reach 5; with 6 Invincible already, nothing is added.
            var invMarkStacks = CountStacksOf(StatusEffect.Status.B4_InvincibleMark, false);
            if (invMarkStacks > 0)
            {
                var existingInv = CountStacksOf(StatusEffect.Status.B4_Invincible, false);
                if (existingInv < invMarkStacks)
                {
                    var newInvStatus = new StatusEffect(StatusEffect.Status.B4_Invincible, invMarkStacks - existingInv);
                    await ReceiveStatusEffect(newInvStatus, false, allowOmenConversion: true);
                }
            }

            // One refresh at the end, because the re-adds above ran with updateVisuals false.
            await this.OnAfterStatusEffectChanged();
            if (statusChanged)
            {
                await UniTask.WaitForSeconds(0.4f);
            }
        }

        /// <summary>
        /// Drops every effect at once without calling LostStatusEffect, so no card update is raised
        /// for the removed effects.
        /// </summary>
        public async UniTask ClearAllStatusEffects()
        {
            state.statusEffects = new List<StatusEffect>();
            await OnAfterStatusEffectChanged();
        }

        /// <summary>
        /// LINQ orderby is a stable ascending sort, so lower GetConversionPriority values convert
        /// first and ties keep their list order.
        /// </summary>
        private static IEnumerable<StatusEffect> SortedByConversionPriority(List<StatusEffect> effects)
        {
            foreach (StatusEffect status in from status in effects orderby status.GetConversionPriority() select status)
            {
                yield return status;
            }
        }

        /// <summary>
        /// Same rebuild as turn end but with ConvertOnTurnStart and no Invincible top-up; it runs
        /// before turn-start triggers, so Bleed and Regen read the converted stacks.
        /// </summary>
        private async UniTask ModifyStatusEffectsOnTurnStart()
        {
            var prevEffects = new List<StatusEffect>(state.statusEffects);
            state.statusEffects = new List<StatusEffect>();

            foreach (StatusEffect status in SortedByConversionPriority(prevEffects))
            {
                bool didConvert = false;
                StatusEffect newStatus = status.ConvertOnTurnStart();
                if (newStatus != status)
                {
                    LostStatusEffect(status);
                }
                if (newStatus.type != StatusEffect.Status.None)
                {
                    if (newStatus.type != status.type)
                    {
                        didConvert = true;
                    }
                    await ReceiveStatusEffect(newStatus, false, allowOmenConversion: didConvert);
                }
            }

            await OnAfterStatusEffectChanged();
        }

        /// <summary>
        /// Converts every effect against the damage just taken and collects follow-up statuses. The
        /// follow-ups are applied only after the whole pass, so they are not themselves converted
        /// by this same hit.
        /// </summary>
        private async UniTask ModifyStatusEffectsOnTakeDamage(int damageAmount, bool instantaneous = false)
        {
            var prevEffects = new List<StatusEffect>(state.statusEffects);
            state.statusEffects = new List<StatusEffect>();
            var additionalStatusesToAdd = new List<StatusEffect>();

            foreach (StatusEffect effect in SortedByConversionPriority(prevEffects))
            {
                var newEffect = effect.ConvertOnTakeDamage(damageAmount);
                // The stun check reads the converted effect, so it fires when a conversion drops
                // an effect to exactly 0 stacks and that effect stuns on loss.
                if (newEffect.stacks == 0 && newEffect.StunOnStatusLoss())
                {
                    await OnStunned();
                }
                // The threshold uses integer division, so a maxHealth of 25 gives 12. The check
                // runs on every damage pass while health is at or below it, not only when health
                // first crosses it.
                if (effect.type == StatusEffect.Status.SlimeSplit && state.curHealth <= state.maxHealth / 2)
                {
                    await OnSplitStunned();
                }
                // Only Enemy instances get this callback, and only when the tracked card's stacks
                // reach 0 or less.
                if ((effect.type == StatusEffect.Status.TrackedStolenCard) && (newEffect.stacks <= 0) && this is Enemy enemy)
                {
                    await enemy.OnTrackedStolenCardStatusRemoved(effect, instantaneous);
                }
                if (newEffect.type != StatusEffect.Status.None)
                {
                    var didConvert = false;
                    if (effect.type != newEffect.type)
                    {
                        didConvert = true;
                    }
                    await ReceiveStatusEffect(newEffect, false, instantaneous, allowOmenConversion: didConvert);
                    // Asked of the pre-conversion effect, and only for effects that did not
                    // convert to None.
                    if (effect.ApplyNewStatusOnTakeDamage(damageAmount, out var additionalStatus))
                    {
                        additionalStatusesToAdd.Add(additionalStatus);
                    }
                    // Short pause per re-added effect for pacing; instantaneous processing skips
                    // every such wait.
                    if (!instantaneous)
                        await UniTask.WaitForSeconds(0.05f);
                }
            }
            // This refresh can already fire Death or Rupture thresholds, before the follow-up
            // statuses below are added.
            await OnAfterStatusEffectChanged(instantaneous);
            
            if (ItemDataManager.GetCurrentItems().items.Contains(ItemKey.OnDamage_Bleed))
            {
                // Every combatant except the two named fourth-act bosses gets 1 Bleed per damage
                // pass while the item is held.
                if(internalName != "act4_boss" && internalName != "act4_boss_alternate")
                {
                    ItemDataManager.ActivateItemVisuals(ItemKey.OnDamage_Bleed);
                    additionalStatusesToAdd.Add(new StatusEffect { type = StatusEffect.Status.Bleed, stacks = 1 });
                }
            }

            foreach (StatusEffect effect in additionalStatusesToAdd)
            {
                if (effect.type != StatusEffect.Status.None)
                {
                    // Follow-ups refresh visuals one by one and may pull in Omen stacks if they
                    // are negative.
                    await ReceiveStatusEffect(effect, true, instantaneous, true);
                    if (!instantaneous)
                        await UniTask.WaitForSeconds(0.05f);
                }
            }
            await OnAfterStatusEffectChanged(instantaneous);
        }

        /// <summary>
        /// The dealing-damage counterpart of ModifyStatusEffectsOnTakeDamage. It receives the whole
        /// DamageInstance so follow-up statuses can depend on more than the amount, and it has no
        /// stolen-card or item Bleed step.
        /// </summary>
        public async UniTask ModifyStatusEffectsOnDealDamage(DamageInstance damageInstance, bool instantaneous = false)
        {
            int damageAmount = damageInstance.damageAmount;
            var prevEffects = new List<StatusEffect>(state.statusEffects);
            state.statusEffects = new List<StatusEffect>();
            var additionalStatusesToAdd = new List<StatusEffect>();

            foreach (StatusEffect effect in SortedByConversionPriority(prevEffects))
            {
                var newEffect = effect.ConvertOnDealDamage(damageAmount);
                if (newEffect.stacks == 0 && newEffect.StunOnStatusLoss())
                {
                    await OnStunned();
                }
                if (effect.type == StatusEffect.Status.SlimeSplit && state.curHealth <= state.maxHealth / 2)
                {
                    await OnSplitStunned();
                }
                if (newEffect.type != StatusEffect.Status.None)
                {
                    var didConvert = false;
                    if (effect.type != newEffect.type)
                    {
                        didConvert = true;
                    }
                    await ReceiveStatusEffect(newEffect, false, instantaneous, allowOmenConversion: didConvert);
                    if (effect.ApplyNewStatusOnDealDamage(damageInstance, out var additionalStatus))
                    {
                        additionalStatusesToAdd.Add(additionalStatus);
                    }
                    if (!instantaneous)
                        await UniTask.WaitForSeconds(0.05f);
                }
            }
            await OnAfterStatusEffectChanged(instantaneous);

            foreach (StatusEffect effect in additionalStatusesToAdd)
            {
                if (effect.type != StatusEffect.Status.None)
                {
                    await ReceiveStatusEffect(effect, true, instantaneous, true);
                    if (!instantaneous)
                        await UniTask.WaitForSeconds(0.05f);
                }
            }
            await OnAfterStatusEffectChanged(instantaneous);
        }

        /// <summary>
        /// Removes one Impervious stack per qualifying hit, keeping list order instead of sorting
        /// by priority. For example, 2 Impervious stacks become 1, and the next hit removes the
        /// entry. Any other entry at 0 stacks or fewer is dropped during the rebuild.
        /// </summary>
        private async UniTask UpdateImperviousAfterHit(bool instantaneous = false)
        {
            var prevEffects = new List<StatusEffect>(state.statusEffects);
            state.statusEffects = new List<StatusEffect>();

            foreach (StatusEffect effect in prevEffects)
            {
                var curEffect = effect;
                if (effect.type == StatusEffect.Status.Impervious)
                {
                    curEffect.stacks -= 1;
                }
                if (curEffect.type != StatusEffect.Status.None && curEffect.stacks > 0)
                {
                    var didConvert = false;
                    if (curEffect.type != effect.type)
                    {
                        didConvert = true;
                    }
                    await ReceiveStatusEffect(curEffect, false, instantaneous, allowOmenConversion: didConvert);
                    if (!instantaneous)
                        await UniTask.WaitForSeconds(0.05f);
                }
            }
            await OnAfterStatusEffectChanged(instantaneous);
        }

        /// <summary>
        /// Walks the trigger-priority order, skipping 0-stack entries, and waits half a second
        /// before each trigger that does something.
        /// </summary>
        private async UniTask ApplyStatusEffectsOnTurnEnd(CombatManager combatManager)
        {
            var curEffects = state.TriggerPrioritySortedStatusEffects();
            foreach (StatusEffect effect in curEffects)
            {
                if (effect.stacks == 0) continue;
                switch (effect.type)
                {
                    // Omen and Impervious have no turn-end trigger.
                    case StatusEffect.Status.Omen:
                        continue;
                    case StatusEffect.Status.Impervious:
                        continue;
                    case StatusEffect.Status.Wound:
                        await UniTask.WaitForSeconds(0.5f);
                        var woundDamage = 0;
                        // Any Impervious stack turns Wound damage to 0. The hit is still sent with
                        // reduceImpervious true, so it spends one Impervious stack even at 0
                        // damage.
                        if (CountStacksOf(StatusEffect.Status.Impervious, false) == 0)
                        {
                            woundDamage = effect.stacks;
                        }

                        // isEnemy is passed as true, so the hit is counted in the damage-dealt
                        // stats.
                        await ReceiveDamage_Single(woundDamage, combatManager, true, true);
                        continue;
                    case StatusEffect.Status.GapingWound:
                        await UniTask.WaitForSeconds(0.5f);
                        var gapingDamage = 0;
                        if (CountStacksOf(StatusEffect.Status.Impervious, false) == 0)
                        {
                            // For example, 3 stacks deal 3 times DAMAGE_PER_GAPING_WOUND.
                            // reduceImpervious is left false below, so this hit does not spend
                            // Impervious.
                            gapingDamage = effect.stacks * StatusEffect.DAMAGE_PER_GAPING_WOUND;
                        }
                        await ReceiveDamage_Single(gapingDamage, combatManager, true);
                        continue;
                    case StatusEffect.Status.Mending:
                        await UniTask.WaitForSeconds(0.5f);
                        await RemoveAllNegativeStatusEffects();
                        continue;
                    case StatusEffect.Status.StrengthOverTime:
                        await UniTask.WaitForSeconds(0.5f);
                        // The over-time effect stays in place and feeds its stack count into the
                        // base status each turn end; for example, StrengthOverTime 2 adds 2
                        // BuffAttack every turn.
                        await ReceiveStatusEffect(new StatusEffect() { affectAllies = false, stacks = effect.stacks, type = StatusEffect.Status.BuffAttack }, true, allowOmenConversion: true);
                        continue;
                    case StatusEffect.Status.BleedOverTime:
                        await UniTask.WaitForSeconds(0.5f);
                        await ReceiveStatusEffect(new StatusEffect() { affectAllies = false, stacks = effect.stacks, type = StatusEffect.Status.Bleed }, true, allowOmenConversion: true);
                        continue;
                    case StatusEffect.Status.ExposedOverTime:
                        await UniTask.WaitForSeconds(0.5f);
                        await ReceiveStatusEffect(new StatusEffect() { affectAllies = false, stacks = effect.stacks, type = StatusEffect.Status.DebuffDefense }, true, allowOmenConversion: true);
                        continue;
                }
            }
        }

        /// <summary>
        /// Keeps only effects whose IsPositive is true. No LostStatusEffect call is made for the
        /// removed ones.
        /// </summary>
        private async UniTask RemoveAllNegativeStatusEffects()
        {
            state.statusEffects = state.statusEffects.Where(effect => effect.IsPositive()).ToList();
            await OnAfterStatusEffectChanged();
        }

        /// <summary>
        /// Converts first, then reads the sorted list again, so triggers act on the post-conversion
        /// stacks.
        /// </summary>
        private async UniTask ApplyStatusEffectsOnTurnStart(CombatManager combatManager, Enemy selfEnemy)
        {
            await ModifyStatusEffectsOnTurnStart();
            var curEffects = state.TriggerPrioritySortedStatusEffects();
            foreach (StatusEffect effect in curEffects)
            {
                if (effect.stacks == 0) continue;
                switch (effect.type)
                {
                    case StatusEffect.Status.Bleed:
                        var bleedDamage = 0;
                        // As with Wound, Impervious zeroes Bleed damage, and the 0-damage hit
                        // still spends one Impervious stack.
                        if (CountStacksOf(StatusEffect.Status.Impervious, false) == 0)
                        {
                            bleedDamage = effect.stacks;
                        }
                        await ReceiveDamage_Single(bleedDamage, combatManager, true, true);
                        await UniTask.WaitForSeconds(0.05f);
                        break;
                    case StatusEffect.Status.Regen:
                        if (!effect.affectAllies)
                        {
                            await ReceiveHealing(effect.stacks, combatManager);
                            await UniTask.WaitForSeconds(0.05f);
                        }
                        else
                        {
                            // Heals every enemy except selfEnemy; if selfEnemy is null, no enemy
                            // is excluded.
                            foreach (Enemy enemy in Enemy.GetEnemies())
                            {
                                if (enemy != selfEnemy)
                                {
                                    await enemy.ReceiveHealing(effect.stacks, combatManager);
                                    await UniTask.WaitForSeconds(0.05f);
                                }
                            }
                        }
                        break;
                    case StatusEffect.Status.HealToMaxEachTurn:
                        if (!effect.affectAllies)
                        {
                            // Heals exactly the missing amount; for example, 30 of 50 health heals
                            // 20, and full health is skipped.
                            var difference = state.maxHealth - state.curHealth;
                            if (difference > 0)
                            {
                                await ReceiveHealing(difference, combatManager);
                                await UniTask.WaitForSeconds(0.05f);
                            }
                        }
                        else
                        {
                            foreach (Enemy enemy in Enemy.GetEnemies())
                            {
                                if (enemy != selfEnemy)
                                {
                                    var difference = enemy.state.maxHealth - enemy.state.curHealth;
                                    if (difference > 0)
                                    {
                                        await enemy.ReceiveHealing(difference, combatManager);
                                        await UniTask.WaitForSeconds(0.05f);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Deals damage equal to current health, but the clamps in ProcessDamage still apply; with
        /// LethalClamp, for example, 1 health is left. Nothing happens without a CombatManager.
        /// </summary>
        public async UniTask InstantlyDie(bool isEnemy = true)
        {
            if (CombatManager.Instance == null) return;
            await ReceiveDamage_Single(state.curHealth, CombatManager.Instance, isEnemy);
        }

        /// <summary>
        /// Forwards the amount and the dealMaxHealthDamage flag of the instance to the int
        /// overload.
        /// </summary>
        public async UniTask ReceiveDamage_Single(DamageInstance damage, CombatManager combatManager, bool isEnemy = true, bool reduceImpervious = false, bool instantaneous = false)
        {
            await ReceiveDamage_Single(damage.damageAmount, combatManager, isEnemy, reduceImpervious, instantaneous, damage.dealMaxHealthDamage);
        }
        /// <summary>
        /// Records stats with the raw amount before ProcessDamage clamps it: isEnemy true counts
        /// the hit as dealt, false counts it as received.
        /// </summary>
        public async UniTask ReceiveDamage_Single(int damage, CombatManager combatManager, bool isEnemy = true, bool reduceImpervious = false, bool instantaneous = false, bool maxHealthDamage = false)
        {
            if (isEnemy)
            {
                CombatManager.combatStats.hitsDealt.IncrementValue(1);
                CombatManager.combatStats.damageDealt.IncrementValue(damage);
                // The damage-dealt achievement needs 250 or more this turn with no Death trigger
                // recorded this turn.
                if (CombatManager.combatStats.damageDealt.thisTurnValue >= 250 && CombatManager.combatStats.deathTriggered.thisTurnValue == 0)
                {
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.High_Damage_One_Turn, true);
                }
            }
            else
            {
                CombatManager.combatStats.hitsReceived.IncrementValue(1);
                CombatManager.combatStats.healthLost.IncrementValue(damage);
            }
            if (mmfPlayer != null && damage > 0)
            {
                var floatingText = mmfPlayer.GetFeedbackOfType<MMF_FloatingText>();
                floatingText.Value = damage.ToString();
                floatingText.Channel = id;
                // The feedback intensity is damage plus 20, capped at 100; for example, 15 damage
                // gives 35 and 90 gives 100.
                mmfPlayer.PlayFeedbacks(mmfPlayer.transform.position, Math.Min(100, damage + 20));
            }
            await ProcessDamage(damage, 
                reduceImpervious, 
                instantaneous,
                maxHealthDamage
            );
            // Short delay after each hit unless processing is instantaneous.
            if(!instantaneous)
                await UniTask.Delay(30);
        }

        /// <summary>
        /// Waits briefly, sets the floating-text value and channel, then applies the heal through
        /// ProcessHealing.
        /// </summary>
        public async UniTask ReceiveHealing(int healing, CombatManager combatManager, bool isEnemy = true)
        {
            await UniTask.WaitForSeconds(0.05f);
            if (mmfPlayer != null)
            {
                var floatingText = mmfPlayer.GetFeedbackOfType<MMF_FloatingText>();
                floatingText.Value = healing.ToString();
                floatingText.Channel = id;
            }
            await ProcessHealing(healing);
        }

        /// <summary>
        /// Order matters: clamp to leave 1 health, skip entirely under B3_KilledStage1, mirror the
        /// hit to the named bosses, cap it by Invincible, apply the loss, spend Invincible, run
        /// on-damage conversions, spend Impervious, then handle death.
        /// </summary>
        public virtual async UniTask ProcessDamage(int damage, bool reduceImpervious = false, bool instantaneous = false, bool maxHealthDamage = false)
        {
            damage = ClampIncomingDamageToLeaveOneHealth(damage, maxHealthDamage);

            // Checked after the clamp, so nothing below, including the Impervious reduction, runs
            // while this status is present.
            if (CountStacksOf(StatusEffect.Status.B3_KilledStage1, false) > 0)
            {
                return;
            }
            // The already-clamped damage is also applied to each living boss with the listed
            // names; this combatant still takes the damage itself.
            if (CountStacksOf(StatusEffect.Status.B4_RevivingHand, false) > 0)
            {
                var enemies = Enemy.GetEnemies();
                foreach (var enemy in enemies)
                {
                    if (enemy == null) continue;
                    if(enemy.internalName == "act4_boss" || enemy.internalName == "act4_boss_alternate")
                    {
                        await enemy.ProcessDamage(damage, reduceImpervious, instantaneous, maxHealthDamage);
                    }
                }
            }

            int invToDecrement = 0;

            // With the mark present, damage is capped at the Invincible stacks and the same amount
            // is spent. For example, 4 Invincible and 10 damage give 4 damage and spend 4; 3
            // damage gives 3 and spends 3; with 0 Invincible, damage becomes 0.
            if (CountStacksOf(StatusEffect.Status.B4_InvincibleMark, false) > 0)
            {
                var totalInvincibility = CountStacksOf(StatusEffect.Status.B4_Invincible, false);
                var result = math.clamp(damage, int.MinValue, totalInvincibility);
                if (damage > 0)
                {
                    invToDecrement = math.min(totalInvincibility, damage);
                    damage = result;
                }
            }

            if (maxHealthDamage)
            {
                // Lowers maxHealth with a floor of 1, then clamps current health to the new
                // maximum. For example, max 40 and current 35 with 10 damage give max 30 and
                // current 30. Negative damage cannot raise the maximum because of the upper bound.
                state.maxHealth = math.clamp(state.maxHealth - damage, 1, state.maxHealth);
                state.CheckHealthSaftey();
                state.curHealth = math.clamp(state.curHealth, 0, state.maxHealth);
            }
            else
            {
                // Health is floored at 0 and capped at max, so negative damage heals up to full.
                state.curHealth = math.clamp(state.curHealth - damage, 0, state.maxHealth);
            }

            if (invToDecrement > 0)
            {
                // Negative stacks merge into the existing Invincible entry through +=, and
                // PurgeEmptyStatuses removes the entry once it reaches 0.
                await ReceiveStatusEffect(new StatusEffect(StatusEffect.Status.B4_Invincible, -invToDecrement), true, false, true);
            }

            // On-damage conversions run only if some damage got through and the combatant survived
            // it.
            if (damage > 0 && !IsDead()) 
                await ModifyStatusEffectsOnTakeDamage(damage, instantaneous);
            // Runs whatever the damage amount was, which is how 0-damage Bleed and Wound hits
            // still spend Impervious.
            if (reduceImpervious)
                await UpdateImperviousAfterHit(instantaneous);
            if (IsDead() && !state.hasProcessedDeath && !state.hasDied)
            {
                // hasDied is set before the awaited hook, so damage that arrives during
                // OnBeforeDeath cannot start death handling a second time.
                state.hasDied = true;
                await OnBeforeDeath(instantaneous, state.processQueueBeforeDeath);
                if (state.curHealth <= 0) ProcessDeath_Internal();
            }
            // With B3_Stage1, IsDead stays false at 0 health, so this stun hook runs in place of
            // death.
            if (CountStacksOf(StatusEffect.Status.B3_Stage1, false) > 0 && state.curHealth <= 0)
                await OnStunned();
        }

        public virtual async UniTask ProcessHealing(int healing)
        {
            // Clamped to the range from 0 to maxHealth, so negative healing acts as damage and can
            // run the same death path.
            state.curHealth = math.clamp(state.curHealth + healing, 0, state.maxHealth);
            if (IsDead() && !state.hasProcessedDeath && !state.hasDied)
            {
                state.hasDied = true;
                await OnBeforeDeath();
                if (state.curHealth <= 0) ProcessDeath_Internal();
            }
        }

        public bool IsDead()
        {
            // A combatant with any B3_Stage1 stacks is never dead, whatever its health.
            return state.curHealth <= 0 && (CountStacksOf(StatusEffect.Status.B3_Stage1, false) <= 0);
        }

        /// <summary>
        /// LethalClamp leaves at least 1 health, but not for max-health damage or non-positive
        /// amounts. For example, 25 damage at 10 health becomes 9, and any damage at 1 health
        /// becomes 0.
        /// </summary>
        protected int ClampIncomingDamageToLeaveOneHealth(int damage, bool maxHealthDamage)
        {
            if (damage <= 0 || maxHealthDamage || CountStacksOf(StatusEffect.Status.LethalClamp, false) <= 0)
            {
                return damage;
            }

            if (state.curHealth <= 1)
            {
                return 0;
            }

            return math.min(damage, state.curHealth - 1);
        }

        /// <summary>
        /// Raises the shared card-update event only for effects whose RequiresCardUpdate is true.
        /// </summary>
        public void LostStatusEffect(StatusEffect lostStatus)
        {
            if (lostStatus.RequiresCardUpdate())
            {
                ForceCardUpdate();
            }
        }

        /// <summary>
        /// Adds an effect or merges it into the entry with the same type and ally flag. Negative
        /// effects may first absorb Omen stacks, and incoming Bleed reclaims StaleBleed.
        /// </summary>
        public virtual async UniTask ReceiveStatusEffect(StatusEffect newEffect, bool updateVisuals = true,
                                                         bool instantaneous = false, bool allowOmenConversion = true)
        {
            // None is ignored, and so are 0-stack effects that show stacks; effects that do not
            // show stacks get through with 0.
            if (newEffect.type == StatusEffect.Status.None
                || (newEffect.ShowStacks() && newEffect.stacks == 0))
                return;
            if (!newEffect.IsPositive()
                && !newEffect.PreventOmenLike()
                && newEffect.type != StatusEffect.Status.Omen
                && allowOmenConversion)
            {
                // With this item, Omen is kept and an extra effect of the incoming type with
                // Omen's stack count is added. Passing false in the recursive call stops that
                // extra effect from converting Omen again.
                if (ItemDataManager.GetCurrentItems().items.Contains(ItemKey.TubedOmenHalvedAndPermanent))
                {
                    var newStatus = new StatusEffect
                    {
                        stacks = CountStacksOf(StatusEffect.Status.Omen, false),
                        type = newEffect.type,
                        affectAllies = newEffect.affectAllies
                    };
                    if (newStatus.stacks > 0)
                    {
                        ItemDataManager.ActivateItemVisuals(ItemKey.MoreCardsInCombatRewards);
                    }
                    await ReceiveStatusEffect(newStatus, updateVisuals, instantaneous, false);
                }
                else
                {
                    // Without the item, all non-ally Omen stacks become the incoming type. For
                    // example, Omen 3 followed by Bleed 2 turns Omen into Bleed 3, and the
                    // incoming 2 then merges to make Bleed 5.
                    await ConvertStatusEffect(StatusEffect.Status.Omen, newEffect.type,
                                              false, newEffect.affectAllies, instantaneous);
                }
            }
            if (newEffect.type == StatusEffect.Status.Bleed && newEffect.stacks > 0)
            {
                // StaleBleed stacks are converted back into Bleed before the new Bleed merges, so
                // both end up in one entry.
                await ConvertStatusEffect(StatusEffect.Status.StaleBleed, StatusEffect.Status.Bleed,
                                          false, false, instantaneous);
            }

            int index = state.IndexOfEffectWithProperties(newEffect.type, newEffect.affectAllies);
            if (index == -1)
            {
                state.statusEffects.Add(newEffect);
                if (newEffect.RequiresCardUpdate())
                {
                    ForceCardUpdate();
                }
                if (updateVisuals) await OnAfterStatusEffectChanged(instantaneous);
                PurgeEmptyStatuses();
                return;
            }
            // Merging uses the += operator defined by StatusEffect.
            state.statusEffects[index] += newEffect;
            if (newEffect.RequiresCardUpdate())
            {
                ForceCardUpdate();
            }
            // Removes any entry at 0 stacks or fewer, so a merge with negative stacks that brings
            // a total to 0 deletes the entry.
            PurgeEmptyStatuses();
            if (updateVisuals) await OnAfterStatusEffectChanged(instantaneous);
        }

        public void PurgeEmptyStatuses()
        {
            state.statusEffects.RemoveAll(effect => effect.stacks <= 0);
        }

        private void ForceCardUpdate()
        {
            RequestForceCardUpdate?.Invoke();
        }

        /// <summary>
        /// Works on a snapshot because thresholds clear effects and deal damage mid-loop. That
        /// damage re-enters ProcessDamage and this method, so each threshold status is cleared
        /// before its damage, which keeps the nested call from firing it again.
        /// </summary>
        protected async UniTask OnAfterStatusEffectChanged(bool instantaneous = false)
        {
            var prevEffects = new List<StatusEffect>(state.statusEffects);
            foreach (StatusEffect effect in prevEffects)
            {
                switch (effect.type)
                {
                    case StatusEffect.Status.Death:
                        // At 20 or more Death stacks, the trigger is recorded and 999 damage is
                        // dealt through the normal pipeline, so LethalClamp or Invincible can
                        // still limit it.
                        if (effect.stacks >= 20)
                        {
                            await ClearStatusEffect(StatusEffect.Status.Death, false, instantaneous);
                            var wasFullHealth = state.curHealth == state.maxHealth;
                            CombatManager.combatStats.deathTriggered.IncrementValue(1);
                            await ReceiveDamage_Single(999, CombatManager.Instance, true, false, instantaneous);
                            if (!instantaneous)
                                await UniTask.WaitForSeconds(0.2f);
                            // Full health is read before the hit, so the achievement needs a kill
                            // from full health in one trigger.
                            if (wasFullHealth && IsDead())
                            {
                                SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Kill_With_Death_FullHealth, true);
                            }
                        }
                        continue;
                    case StatusEffect.Status.Rupture:
                        // At 10 or more Rupture stacks, the stacks are cleared and a flat 30
                        // damage is dealt.
                        if (effect.stacks >= 10)
                        {
                            await ClearStatusEffect(StatusEffect.Status.Rupture, false, instantaneous);
                            await ReceiveDamage_Single(30, CombatManager.Instance, true, false, instantaneous);
                            if (!instantaneous)
                                await UniTask.WaitForSeconds(0.2f);
                        }
                        continue;
                }
            }

            // The B2_TRIGGER marker selects a board preset on the CombatManager: close when
            // B2_Split is present, open otherwise.
            if (CountStacksOf(StatusEffect.Status.B2_TRIGGER, false) > 0)
            {
                if (CountStacksOf(StatusEffect.Status.B2_Split, false) > 0)
                {
                    CombatManager.Instance.TranslateBoardChunk_Boss2Preset_Close();
                }
                else
                {
                    CombatManager.Instance.TranslateBoardChunk_Boss2Preset_Open();
                }
            }
            // Without a status zone, the health-bar previews below are also skipped.
            if (statusZone == null) { return; }
            statusZone.UpdateFromCombatant(this);

            // The bleed preview shows 0 while any Impervious stack exists, matching the 0
            // turn-start Bleed damage.
            var bleedStacks = state.CountStacksOf(StatusEffect.Status.Impervious, false) > 0 ? 0 : state.CountStacksOf(StatusEffect.Status.Bleed, false);
            healthBar.SetBleed(bleedStacks, state.maxHealth);

            var invStacks = state.CountStacksOf(StatusEffect.Status.B4_Invincible, false);
            // Without the mark, the threshold is the full maxHealth, except on the
            // act4_boss_alternate enemy, which keeps its raw Invincible count.
            if(state.CountStacksOf(StatusEffect.Status.B4_InvincibleMark, false) == 0 && internalName != "act4_boss_alternate")
            {
                invStacks = state.maxHealth;
            }

            // Any Impervious stack zeroes the threshold, whatever was chosen above.
            if(state.CountStacksOf(StatusEffect.Status.Impervious, false) != 0)
            {
                invStacks = 0;
            }

            healthBar.SetThreshold(invStacks, state.maxHealth, state.curHealth);
        }

        /// <summary>
        /// Removes only the first entry matching the type and ally flag, and returns false if there
        /// is none. It does not call LostStatusEffect.
        /// </summary>
        public async UniTask<bool> ClearStatusEffect(StatusEffect.Status toRemoveType, bool affectAllies = false, bool instantaneous = false)
        {
            int index = state.IndexOfEffectWithProperties(toRemoveType, affectAllies);
            if (index == -1)
                return false;
            state.statusEffects.RemoveAt(index);
            await OnAfterStatusEffectChanged(instantaneous);
            return true;
        }

        /// <returns>The number of stacks removed.</returns>
        public async UniTask<int> RemoveStatusEffect(StatusEffect.Status toRemoveType, int stacksToRemove, 
                                                     bool affectAllies, bool instantaneous = false)
        {
            var index = state.IndexOfEffectWithProperties(toRemoveType, affectAllies);
            if (index == -1)
                return 0;
            if (state.statusEffects[index].stacks <= stacksToRemove)
            {
                var result = state.statusEffects[index].stacks;
                await ClearStatusEffect(toRemoveType, affectAllies, instantaneous);
                return result;
            }

            var oldEffect = state.statusEffects[index];
            // The entry is rebuilt from type, ally flag and stacks only, so other fields such as
            // turnCount start from their defaults.
            state.statusEffects[index] = new StatusEffect
            {
                affectAllies = oldEffect.affectAllies,
                stacks = oldEffect.stacks - stacksToRemove,
                type = oldEffect.type
            };

            await OnAfterStatusEffectChanged(instantaneous);
            return stacksToRemove;
        }

        /// <summary>
        /// Moves every stack of one type to another and returns false if the source is absent. The
        /// new effect goes through ReceiveStatusEffect, so it merges with an existing target entry
        /// and may pull in Omen.
        /// </summary>
        public async UniTask<bool> ConvertStatusEffect(StatusEffect.Status toRemoveType, StatusEffect.Status toAddType,
                                                       bool toRemoveTypeAffectsAllies = false, bool toAddTypeAffectsAllies = false,
                                                       bool instantaneous = false)
        {
            var index = state.IndexOfEffectWithProperties(toRemoveType, toRemoveTypeAffectsAllies);
            if (index == -1)
                return false;
            var oldEffect = state.statusEffects[index];
            var stacks = oldEffect.stacks;
            await ClearStatusEffect(toRemoveType, toRemoveTypeAffectsAllies, instantaneous);
            state.statusEffects.Remove(oldEffect);
            await ReceiveStatusEffect(new StatusEffect
            {
                stacks = stacks,
                affectAllies = toAddTypeAffectsAllies,
                type = toAddType
            }, true, instantaneous, allowOmenConversion: true);
            return true;
        }

        /// <summary>
        /// Returns the stacks of the first entry matching the type and ally flag, or 0 when there
        /// is none.
        /// </summary>
        public int CountStacksOf(StatusEffect.Status typeToCount, bool affectAllies = false)
        {
            var index = state.IndexOfEffectWithProperties(typeToCount, affectAllies);
            if (index == -1)
                return 0;
            return state.statusEffects[index].stacks;
        }

        public virtual async UniTask OnStunned()
        {
        }

        public virtual async UniTask OnSplitStunned()
        {
        }

        /// <summary>
        /// Does nothing under B3_Stage1; otherwise runs the subclass death effect, then sets both
        /// death flags so ProcessDamage and ProcessHealing skip death handling afterwards.
        /// </summary>
        public void ProcessDeath_Internal()
        {
            if (CountStacksOf(StatusEffect.Status.B3_Stage1, false) > 0) return;
            ProcessDeath();
            state.hasProcessedDeath = true;
            state.hasDied = true;

            // This achievement needs the named enemy to die with no Death trigger recorded at any
            // point in the encounter.
            if(internalName == "enemy_special_mustPlaceGiver" && CombatManager.combatStats.deathTriggered.encounterValue == 0)
            {
                SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Kill_DeathEnemy_WithoutDeath, true);
            }

            SigilDefinition lastSigil = CombatManager.Instance.GetMostRecentlyPlayedSigil_UnsafeRaw();
            // The sigil achievements only count during the player's turn and need a most recently
            // played sigil.
            if (CombatManager.combatStats.sigilsPlayed.thisTurnValue >= 0 && lastSigil != null && CombatManager.Instance.IsPlayerTurn())
            {
                if(lastSigil._internalName == "curse_useless")
                {
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Old_Gods_Wrath, true);
                    // Returning here skips the check below once this achievement is granted.
                    return;
                }

                if(lastSigil._internalName == "special_gravel" && internalName == "act4_boss_alternate")
                {
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.KillShackledWithGravel, true);
                }
            }
        }

        /// <summary>
        /// Subclasses are expected to override this; the base version only logs an error naming the
        /// object.
        /// </summary>
        protected virtual void ProcessDeath()
        {
            Debug.LogError($"Death effect not specifed for {base.gameObject.name}");
        }
    }
}
