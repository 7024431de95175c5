/*
 * Item effects that rewrite the runes or shapes of the player's cards on pickup, reshape offered
 * reward cards, or run an effect at turn end when few cards were played. Card edits work on
 * copies. The pickup effects build a new list and assign it back to the card set, and the reward
 * effect overwrites the slots of the list it is given. A shape is never changed on the card
 * directly: it is copied, the copy is changed, and SetShape applies it.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Geometry;
using RenreDor.GameState;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using System.Collections.Generic;
using RenreDor.Sigils.Effects;
using System.Linq;
using UnityEngine;

namespace RenreDor.Items
{

    public class ItemEffect_Special_RandomizeRunes : ItemEffect
    {
        public override async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem)
        {
            if (acquiredItem != selfItem)
                return;

            ItemDataManager.ActivateItemVisuals(selfItem);
            var unsafeCards = CardSetManager.Instance.GetUnsafePlayerCardSet();
            var newCards = new List<SigilDefinition>(unsafeCards.cards.Count);
            // Shield and damage runes are totalled across the whole deck from the original shapes,
            // before the copies are cleared, so the same numbers can be scattered again.
            int shieldCount = 0;
            int damageCount = 0;
            foreach (SigilDefinition sigil in unsafeCards.cards)
            {
                shieldCount += sigil._defaultShape.shape.CountTilesOfType(Tile.TileTypes.Shield);
                damageCount += sigil._defaultShape.shape.CountTilesOfType(Tile.TileTypes.Damage);
                SigilDefinition copiedSigil = sigil.Copy(false);
                Shape clearedShape = copiedSigil._defaultShape.shape.Copy();
                clearedShape.ReplaceAllTilesWith(new Tile(Tile.TileTypes.Default), Tile.TileTypes.Empty);
                copiedSigil.SetShape(clearedShape);
                newCards.Add(copiedSigil);
            }

            // Each counted shield rune goes onto a random card, with up to 10 tries per rune. If
            // all 10 picks land on cards where no Default tile can be swapped, that rune is
            // dropped. Example: 5 shield runes with one rune failing every try leaves 4. An empty
            // deck counts 0 runes, so GetRandom is never reached.
            for (int i = 0; i < shieldCount; i++)
            {
                int maxChecks = 10;
                bool successfulSwitch = false;
                while (!successfulSwitch && maxChecks > 0)
                {
                    maxChecks--;
                    var sigil = newCards.GetRandom();
                    Shape shape = sigil._defaultShape.shape.Copy();
                    // Runes were cleared from every card above, so each placement adds to the
                    // runes already placed.
                    successfulSwitch = shape.TrySwapRandomTile(Tile.TileTypes.Default, Tile.TileTypes.Shield);
                    if (successfulSwitch)
                        sigil.SetShape(shape);
                }
            }
            
            // Damage runes are placed after all shield runes, so shields claim free tiles first.
            for (int i = 0; i < damageCount; i++)
            {
                int maxChecks = 10;
                bool successfulSwitch = false;
                while (!successfulSwitch && maxChecks > 0)
                {
                    maxChecks--;
                    var sigil = newCards.GetRandom();
                    Shape shape = sigil._defaultShape.shape.Copy();
                    successfulSwitch = shape.TrySwapRandomTile(Tile.TileTypes.Default, Tile.TileTypes.Damage);
                    if (successfulSwitch)
                        sigil.SetShape(shape);
                }
            }

            unsafeCards.cards = newCards;

        }
        
    }
    
    public class ItemEffect_Special_ReplaceShieldRunesWithAttack : ItemEffect
    {
        public override async UniTask OnAfterItemAcquired(ItemKey selfItem, ItemKey acquiredItem)
        {
            if (acquiredItem != selfItem)
                return;

            ItemDataManager.ActivateItemVisuals(selfItem);
            var unsafeCards = CardSetManager.Instance.GetUnsafePlayerCardSet();
            var newCards = new List<SigilDefinition>(unsafeCards.cards.Count);
            foreach (SigilDefinition sigil in unsafeCards.cards)
            {
                SigilDefinition copiedSigil = sigil.Copy(false);
                Shape shape = copiedSigil._defaultShape.shape.Copy();

                // Cards with no shield runes are kept as unflagged copies.
                if (shape.CountTilesOfType(Tile.TileTypes.Shield) <= 0)
                {
                    newCards.Add(copiedSigil);
                    continue;
                }
                
                // Only cards that held shield runes get the rewritten shape and the edited flag.
                shape.SwapTileTypes(Tile.TileTypes.Shield, Tile.TileTypes.Damage);
                copiedSigil.SetShape(shape);
                copiedSigil.wasEdited = true;
                newCards.Add(copiedSigil);
            }

            unsafeCards.cards = newCards;

        }
    }
    
    public class ItemEffect_Special_NextCardShapeOverride : ItemEffect
    {
        public SingleShape overrideShape;
        
        /// <summary>
        /// When true, the card's existing runes are moved onto the new shape; otherwise the card
        /// takes the bare override shape.
        /// </summary>
        public bool keepRunes = true;
        
        public override void OnBeforeNonCombatRewardOffered(ItemKey selectedItem, List<SigilDefinition> rewardCards)
        {
            OnBeforeCombatRewardOffered(selectedItem, rewardCards);
        }

        public override void OnBeforeCombatRewardOffered(ItemKey selfItem, List<SigilDefinition> rewardCards)
        {
            ItemDataManager.ActivateItemVisuals(selfItem);
            var newCards = new List<SigilDefinition>(rewardCards.Count);

            foreach (SigilDefinition sigil in rewardCards)
            {
                newCards.Add(sigil.Copy(false));
            }
            
            for (int i = 0; i < newCards.Count; i++)
            {
                
                var sigil = newCards[i];
                // Each card gets its own copy of the override shape, so rune placement on one card
                // never reaches another.
                var shape = overrideShape.GetShape().Copy();
                
                
                if (keepRunes) //Add runes back
                {
                    // Runes are shuffled and then each is placed on a random Default position. A
                    // rune is skipped whenever no Default position is found, so if there are more
                    // runes than free tiles, which runes survive is random.
                    foreach (Tile.TileTypes tileType in sigil.AllRunes().OrderBy(_ => Random.value).ToList())
                    {
                        if (shape.FindRandomPosition(out var position, Tile.TileTypes.Default))
                        {
                            shape.AddTile(position, new Tile(tileType));
                        }
                    }
                }

                sigil.SetShape(shape);
                sigil.wasEdited = true;
                // Every reshaped reward card also has an upgrade slot consumed.
                sigil.ForceConsumeUpgradeSlot();
            }

            for (int i = 0; i < rewardCards.Count; i++)
            {
                rewardCards[i] = newCards[i];
            }
            
            // After reshaping, the first NextCardSmall among the current items becomes
            // NextCardSmall_Consumed and is saved. Later rewards therefore see the consumed key
            // instead.
            var items = ItemDataManager.GetCurrentItems();
            int nextCardReplacementItemIndex = items.items.IndexOf(ItemKey.NextCardSmall);
            if (nextCardReplacementItemIndex != -1)
            {
                items.items[nextCardReplacementItemIndex] = ItemKey.NextCardSmall_Consumed;
                ItemDataManager.SetCurrentItems(items);
            }
        }
        
    }

    public class ItemEffect_Special_NoCardsPlayedUpgrade : ItemEffect
    {
        public SigilEffect effect;
        
        /// <summary>
        /// Fires at turn end only when fewer than this many cards were played that turn. Example:
        /// with 3, playing 2 cards fires it and playing 3 does not.
        /// </summary>
        public int maxCardsPlayed = 3;
        public override async UniTask OnCombatTrigger(ItemKey selfItem, SigilTrigger sigilTrigger)
        {
            if (sigilTrigger.type != SigilTrigger.SigilTriggerType.OnTurnEnd)
                return;

            if (CombatManager.combatStats.sigilsPlayed.thisTurnValue >= maxCardsPlayed)
                return;
            
            ItemDataManager.ActivateItemVisuals(selfItem);
            
            // The shared effect instance gets a fresh, empty carrier sigil tagged with this item
            // each time it fires.
            effect.Sigil = new SigilDefinition();
            effect.fromItem = true;
            effect.Sigil.sourceItem = selfItem;
            await CombatManager.Instance.Unsafe_ProcessEffect(effect);
        }
        
        public override IEnumerable<DefinedTerm> GetDefinedTerms()
        {
            foreach (var term in effect.GetDefinedTerms(effect.Sigil))
            {
                yield return term;
            }
        }
    }
    
}
