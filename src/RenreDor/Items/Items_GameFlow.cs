/*
 * Item effects that fire when their own item is picked up, when card rewards are offered, or once
 * the combat deck is loaded. Each pickup handler first checks that the acquired item is itself,
 * then lights the item's visuals and changes run state held by ItemDataManager or CardSetManager.
 * Some effects edit the player's cards in place through the unsafe card set. Others build a list
 * of edited copies and assign it back as the new card list. The reward hooks overwrite the slots
 * of the list they are given, so the caller sees the edited cards without getting a new list.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.GameState;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;
using System.Collections.Generic;
using UnityEngine;

namespace RenreDor.Items
{
    //Get 2 more items
    public class ItemEffect_OnPickup_MoreItems : ItemEffect
    {
        /// <summary>
        /// Number of extra items granted on pickup; zero or a negative value makes the loop grant
        /// nothing.
        /// </summary>
        public int otherItemCount = 2; 

        public override async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem)
        {
            // The handler is called for every acquisition, so this guard limits the effect to the
            // moment this item itself is picked up.
            if (acquiredItem != selfItem)
                return;

            ItemDataManager.ActivateItemVisuals(selfItem);
            // The pool starts as the items not yet acquired, and each granted item is removed from
            // it, so two grants never repeat unless the pool has been refilled in between.
            var remainingItemPool = ItemDataManager.AllNonAcquiredItems();
            for (int i = 0; i < otherItemCount; i++)
            {
                // An exhausted pool is refilled with every possible item except locked ones and
                // those of other characters. That refill can include items already held. Example:
                // with one unacquired item left and otherItemCount 2, the first grant takes that
                // item and the second draws from the refilled pool.
                if (remainingItemPool.Count < 1)
                {
                    remainingItemPool = ItemDataManager.AllPossibleItems(excludeLocked: true, excludeOtherCharacters: true);
                }

                ItemKey randomItem;
                // Only the random pick runs inside the rewards randomness context; the using block
                // closes it before the item is added.
                using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
                {
                    randomItem = remainingItemPool.GetRandom();
                }

                // Each item is added and awaited before the next one is picked.
                await ItemDataManager.AddItemByKey(randomItem);
                remainingItemPool.Remove(randomItem);
            }
            
        }
    }

    public class ItemEffect_OnPickup_AstralGem : ItemEffect
    {
        public int gemGain;

        public override async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem)
        {
            if (acquiredItem != selfItem)
                return;
            
            ItemDataManager.ActivateItemVisuals(selfItem);
            // gemGain goes straight onto the orb count with no bound applied here.
            CardSetManager.Instance.CurrentOrbCount += gemGain;
        }
    }
    public class ItemEffect_OnPickup_UpgradeSlots : ItemEffect
    {
        public int count = 1;

        public override async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem)
        {
            if (acquiredItem != selfItem)
                return;

            ItemDataManager.ActivateItemVisuals(selfItem);
            // Cards are edited in place in the player's card set, so no list is reassigned
            // afterwards.
            var unsafeCards = CardSetManager.Instance.GetUnsafePlayerCardSet();
            for (int i = 0; i < unsafeCards.cards.Count; i++)
            {
                var sigil = unsafeCards.cards[i];
                // Curse cards are skipped and keep their upgrade slots.
                if (sigil.sigilArchetype == SigilArchetype.Curse)
                    continue;
                sigil.overrideUpgradeSlots = true;
                // The increment starts from the current override value, then is capped at the
                // maximum slot count. Example: value 2, count 1 and a cap of 3 give 3; a card
                // already at 3 stays at 3.
                sigil.overrideUpgradeSlots_Value += count;
                sigil.overrideUpgradeSlots_Value = Mathf.Min(Constants.GetMaxUpgradeSlotCount(), sigil.overrideUpgradeSlots_Value);
                sigil.wasEdited = true;
            }
        }

        /// <summary>
        /// Non-combat rewards get exactly the same treatment as combat rewards.
        /// </summary>
        public override void OnBeforeNonCombatRewardOffered(ItemKey selectedItem, List<SigilDefinition> rewardCards)
        {
            OnBeforeCombatRewardOffered(selectedItem, rewardCards);
        }

        public override void OnBeforeCombatRewardOffered(ItemKey selfItem, List<SigilDefinition> rewardCards)
        {
            ItemDataManager.ActivateItemVisuals(selfItem);
            // Edits go onto copies, and the copies are written back into the same slots at the
            // end. This method therefore never sets fields on the original definition objects,
            // while the caller's list still shows the upgraded cards.
            var newCards = new List<SigilDefinition>(rewardCards.Count);

            foreach (SigilDefinition sigil in rewardCards)
            {
                newCards.Add(sigil.Copy(false));
            }

            for (int i = 0; i < newCards.Count; i++)
            {
                var sigil = newCards[i];
                if (sigil.sigilArchetype == SigilArchetype.Curse)
                    continue;
                sigil.overrideUpgradeSlots = true;
                sigil.overrideUpgradeSlots_Value += count;
                sigil.overrideUpgradeSlots_Value = Mathf.Min(Constants.GetMaxUpgradeSlotCount(), sigil.overrideUpgradeSlots_Value);
                sigil.wasEdited = true;
            }

            // Writing back by index keeps the caller's list at the same length and order.
            for (int i = 0; i < rewardCards.Count; i++)
            {
                rewardCards[i] = newCards[i];
            }
        }
    }
    public class ItemEffect_OnPickup_RemoveStartingCards : ItemEffect
    {
        public override async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem)
        {
            if (acquiredItem != selfItem)
                return;
            
            ItemDataManager.ActivateItemVisuals(selfItem);
            // Every card of the StartingDefense archetype is removed directly from the player's
            // card list.
            CardSetManager.Instance.GetUnsafePlayerCardSet().cards.
                RemoveAll((SigilDefinition sigil) => { return sigil.sigilArchetype == SigilArchetype.StartingDefense; });
        }
    }

    public class ItemEffect_OnCombatStart_EditAllCards : ItemEffect
    {
        [SerializeField] public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
        [SerializeField] public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();
        public SigilArchetype requiredArchetype = SigilArchetype.None;

        public override async UniTask OnCombatTrigger(ItemKey selfItem, SigilTrigger sigilTrigger)
        {
            // Only the trigger fired after the deck is loaded does anything, and only while a
            // CombatManager exists.
            if (sigilTrigger.type != SigilTrigger.SigilTriggerType.OnAfterDeckLoaded)
                return;

            if (CombatManager.Instance == null)
                return;
            
            CombatManager.Instance.EditAllCardsInDrawPile(attributesToAdd, attributesToRemove);
        }

        /// <summary>
        /// Yields a term for each added attribute, then one for each removed attribute, in list
        /// order.
        /// </summary>
        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            foreach (var attribute in attributesToAdd)
            {
                yield return attribute.GetDefinedTerm();
            }

            foreach (var attribute in attributesToRemove)
            {
                yield return attribute.GetDefinedTerm();
            }
        }
    }
    
    public class ItemEffect_OnPickup_EditAllCards : ItemEffect
    {
        [SerializeField] public List<SpecialAttribute> attributesToAdd = new List<SpecialAttribute>();
        [SerializeField] public List<SpecialAttribute> attributesToRemove = new List<SpecialAttribute>();
        public SigilArchetype requiredArchetype = SigilArchetype.None;

        public override async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem)
        {
            if (acquiredItem != selfItem)
                return;
            
            ItemDataManager.ActivateItemVisuals(selfItem);
            var unsafeCards = CardSetManager.Instance.GetUnsafePlayerCardSet();
            // The deck is rebuilt from deep copies, and the new list replaces the old one at the
            // end.
            var newCards = new List<SigilDefinition>(unsafeCards.cards.Count);
            foreach (SigilDefinition sigil in unsafeCards.cards)
            {
                SigilDefinition copiedSigil = sigil.Copy(true);
                // A requiredArchetype of None matches every card; otherwise only cards of that
                // archetype get attribute changes. An attribute listed in both lists is added
                // first and then removed.
                if (requiredArchetype == SigilArchetype.None || requiredArchetype == sigil.sigilArchetype)
                {
                    foreach (SpecialAttribute sa in this.attributesToAdd)
                    {
                        copiedSigil.AddDefaultAttribute(sa);
                    }

                    foreach (SpecialAttribute sa in this.attributesToRemove)
                    {
                        copiedSigil.RemoveDefaultAttribute(sa);
                    }
                }

                // Every copy is flagged as edited, including cards the archetype filter skipped.
                copiedSigil.wasEdited = true;

                newCards.Add(copiedSigil);
            }

            unsafeCards.cards = newCards;
        }

        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            foreach (var attribute in attributesToAdd)
            {
                yield return attribute.GetDefinedTerm();
            }

            foreach (var attribute in attributesToRemove)
            {
                yield return attribute.GetDefinedTerm();
            }
        }
    }
}
