/*
 * Item effects that run a configured SigilEffect, or a list of them, through CombatManager when a
 * combat trigger, a discard or an exhaust occurs. Each can be limited to one completed-turn count.
 * Before processing, the effect gets a carrier sigil, which is a copy of CombatManager's
 * sharedItemSigil, a new SigilDefinition or the exhausted card. The effect is also marked as
 * coming from an item, the sigil is tagged with this item, and Unsafe_ProcessEffect is awaited.
 * The effect objects are fields of the item, so their Sigil is overwritten on every firing. Two
 * classes only supply tooltip terms.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Combat;
using RenreDor.GameState;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using System.Collections.Generic;

namespace RenreDor.Items
{
    public class ItemEffect_Triggered_Effect_Multiple : ItemEffect 
    {
        public SigilTrigger.SigilTriggerType requiredType;

        public List<SigilEffect> effects;

        /// <summary>
        /// Checked only when requireTurnCount is true. The effect then fires only when the
        /// encounter's completed-turn count equals this value; for example, 1 means exactly one
        /// turn has been completed.
        /// </summary>
        public int requiredTurnCount = -1;

        public bool requireTurnCount = false;
        public override async UniTask OnCombatTrigger(ItemKey selfItem, SigilTrigger sigilTrigger)
        {
            if (sigilTrigger.type != requiredType)
                return;

            if (requireTurnCount)
            {
                if (CombatManager.combatStats.turnsCompleted.encounterValue != requiredTurnCount)
                    return;
            }
            
            ItemDataManager.ActivateItemVisuals(selfItem);

            // Effects run in list order, and each one is awaited before the next starts. Each gets
            // its own copy of the shared item sigil.
            foreach (var effect in effects)
            {
                effect.Sigil = CombatManager.Instance.sharedItemSigil.Copy(true); //Setup copy
                effect.fromItem = true;
                effect.Sigil.sourceItem = selfItem;
                await CombatManager.Instance.Unsafe_ProcessEffect(effect);
            }
        }

        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            foreach (var sigilEffect in effects)
            {
                // Terms are gathered from every effect in list order, each using that effect's
                // current Sigil.
                foreach (var term in sigilEffect.GetDefinedTerms(sigilEffect.Sigil))
                {
                    yield return term;
                }
            }
        }
    }
    public class ItemEffect_Triggered_Effect : ItemEffect
    {
        public SigilTrigger.SigilTriggerType requiredType;
        
        public SigilEffect effect;

        public int requiredTurnCount = -1;

        public bool requireTurnCount = false;
        public override async UniTask OnCombatTrigger(ItemKey selfItem, SigilTrigger sigilTrigger)
        {
            if (sigilTrigger.type != requiredType)
                return;

            if (requireTurnCount)
            {
                if (CombatManager.combatStats.turnsCompleted.encounterValue != requiredTurnCount)
                    return;
            }
            
            ItemDataManager.ActivateItemVisuals(selfItem);
            
            effect.Sigil = CombatManager.Instance.sharedItemSigil.Copy(true); //Setup copy
            effect.fromItem = true;
            effect.Sigil.sourceItem = selfItem;
            await CombatManager.Instance.Unsafe_ProcessEffect(effect);
        }

        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            return effect.GetDefinedTerms(effect.Sigil);
        }
    }
    
    public class ItemEffect_OnDamageBleed_Effect : ItemEffect
    {
        
        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            // The Bleed term comes from a throwaway StatusEffect built only for its tooltip.
            yield return new StatusEffect() { type = StatusEffect.Status.Bleed }.GetDefinedTerm();
        }
    }

    public class ItemEffect_DependsOnMoonPhaseTooltip : ItemEffect
    {
        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            yield return new DefinedTerm(DefinedTerm.Term.Item_DependsOnMoonPhase);
        }
    }
    
    public class ItemEffect_OnDiscard_Effect : ItemEffect
    {
        public SigilEffect effect;

        public int requiredTurnCount = -1;

        public bool requireTurnCount = false;
        public override async UniTask OnCombatTrigger(ItemKey selfItem, SigilTrigger sigilTrigger)
        {
            // Reacts only to card discards; the discarded card itself is not passed to the effect.
            if (sigilTrigger.type != SigilTrigger.SigilTriggerType.OnCardDiscarded)
                return;
            
            if (requireTurnCount)
            {
                if (CombatManager.combatStats.turnsCompleted.encounterValue != requiredTurnCount)
                    return;
            }
            
            ItemDataManager.ActivateItemVisuals(selfItem);
            
            effect.Sigil = new SigilDefinition();
            effect.fromItem = true;
            effect.Sigil.sourceItem = selfItem;
            await CombatManager.Instance.Unsafe_ProcessEffect(effect);
        }

        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            return effect.GetDefinedTerms(effect.Sigil);
        }
    }
    
    public class ItemEffect_OnExhaust_Effect_Simple : ItemEffect
    {
        public SigilEffect effect;

        public int requiredTurnCount = -1;

        public bool requireTurnCount = false;
        /// <summary>
        /// Runs for every exhausted card, whatever its type, subject only to the optional turn
        /// gate.
        /// </summary>
        public override async UniTask OnAfterCardExhausted(ItemKey selfItem, SigilDefinition exhaustedCard)
        {
            
            if (requireTurnCount)
            {
                if (CombatManager.combatStats.turnsCompleted.encounterValue != requiredTurnCount)
                    return;
            }
            
            ItemDataManager.ActivateItemVisuals(selfItem);
            
            // The carrier is a new sigil, so the effect does not act on the exhausted card.
            effect.Sigil = new SigilDefinition();
            effect.fromItem = true;
            effect.Sigil.sourceItem = selfItem;
            await CombatManager.Instance.Unsafe_ProcessEffect(effect);
        }
    }
    public class ItemEffect_OnExhaust_Effect_OnExhaustedCard : ItemEffect
    {
        public SigilEffect effect;

        public int requiredTurnCount = -1;

        public bool requireTurnCount = false;
        public override async UniTask OnAfterCardExhausted(ItemKey selfItem, SigilDefinition exhaustedCard)
        {
            
            if (requireTurnCount)
            {
                if (CombatManager.combatStats.turnsCompleted.encounterValue != requiredTurnCount)
                    return;
            }
            
            ItemDataManager.ActivateItemVisuals(selfItem);

            // The exhausted card itself becomes the carrier, and its sourceItem is overwritten
            // with this item on that card object.
            effect.Sigil = exhaustedCard;
            effect.fromItem = true;
            effect.Sigil.sourceItem = selfItem;
            await CombatManager.Instance.Unsafe_ProcessEffect(effect);
        }
    }
}
