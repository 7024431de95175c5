/*
 * Holds an integer stat that is either a fixed number or a base plus a multiple of a live game
 * quantity, such as combat counters, pile sizes, board contents, enemy Bleed stacks or attributes
 * of a sigil. GetValue picks the quantity by the serialized type, reads it from CombatManager,
 * CardSetManager, Enemy or the given sigil, and combines it with baseValue and lookupMult. The
 * sigil used for self-based types is set through the constructor or SetSelfSigil and is not saved.
 * The parameterless GetValue, ToString and the implicit int conversion all evaluate against that
 * sigil at the moment they are called.
 */
using RenreDor.Combat;
using RenreDor.Combat.Enemies;
using RenreDor.GameState;
using System;
using System.Linq;
using UnityEngine;
using Array = System.Array;
using Type = System.Type;

namespace RenreDor.Sigils.Definitions
{
    [Serializable]
    public struct SmartValue
    {
        /// <summary>
        /// Serialized through the auto-property's backing field; outside the serializers the only
        /// assignment shown is Fixed in the constructor, so every other type comes from serialized
        /// data.
        /// </summary>
        [field: SerializeField, ES3Serializable]
        public ValueType type {get; private set;}
        /// <summary>
        /// Added as is to the scaled lookup unless GetValue is told to leave it out; for Fixed it
        /// is the whole value.
        /// </summary>
        [SerializeField, ES3Serializable]
        public int baseValue;
        /// <summary>
        /// Scales the looked-up amount. The constructor sets it to 1, but a default-initialized
        /// struct has 0, which turns every lookup into 0 and leaves only baseValue.
        /// </summary>
        [SerializeField, ES3Serializable]
        public int lookupMult;

        /// <summary>
        /// Marked ES3NonSerializable, and as a private field without SerializeField Unity does not
        /// serialize it either, so after loading it stays null until SetSelfSigil is called.
        /// </summary>
        [ES3NonSerializable]
        private SigilDefinition selfSigil;

        /// <summary>
        /// Creates a Fixed value whose GetValue is initialVal. lookupMult starts at 1, and the
        /// optional sigil becomes the self sigil.
        /// </summary>
        public SmartValue(int initialVal, SigilDefinition sigil = null)
        {
            type = ValueType.Fixed;
            baseValue = initialVal;
            lookupMult = 1;
            selfSigil = sigil;
        }
        
        /// <summary>
        /// SmartValue is a struct, so this changes only the copy it is called on; calling it on a
        /// copy returned from a property or method leaves the stored value's sigil unchanged.
        /// </summary>
        public void SetSelfSigil(SigilDefinition sigil)
        {
            selfSigil = sigil;
        }
        
        public SigilDefinition GetSelfSigil()
        {
            return selfSigil;
        }
        
        /// <summary>
        /// Explicit numbers group the kinds: 20 to 40 combat counters and pile counts, 100s board
        /// contents, 200s all zones, 300 enemies, 500s the self sigil, 600 remembered targets, then
        /// 800. Unity serializes enums as their integers, so renumbering a member changes what
        /// existing serialized values resolve to.
        /// </summary>
        public enum ValueType
        {
            /// <summary>
            /// Fixed is 0 and contributes no lookup, so only baseValue counts.
            /// </summary>
            Fixed,
            //Damage Dealt
            DamageDealtTurn = 20,
            DamageDealtEncounter = 21,
            //Hits Dealt
            HitsDealtTurn = 22,
            HitsDealtEncounter = 23,
            //Health Lost
            HealthLostTurn = 24,
            HealthLostEncounter = 25,
            //Hits Received
            HitsReceivedTurn = 26,
            HitsReceivedEncounter = 27,
            //Cards Drawn
            CardsDrawnTurn = 28,
            CardsDrawnEncounter = 29,
            //Sigils Played
            SigilsPlayedTurn = 30,
            SigilsPlayedEncounter = 31,
            //Cards Trashed
            CardsTrashedTurn = 32,
            CardsTrashedEncounter = 33,
            
            CardsInDiscard = 35,
            CardsInExile = 36,
            CardsInDrawPile = 37,
            CardsCreatedEncounter = 38,
            CardsInDrawDiscardHand = 39,
            CardsDrawnTurnExtra = 40,

            AshTilesOnBoard = 100,
            DurableSigilsOnBoard = 101,
            CurseOnBoard = 102,
            HighestDurableOnBoard = 103,
            DurableStacksOnBoard = 104,
            TurnStartSigilsOnBoard = 105,
            FragileSigilsOnBoard = 106,
            SmallSigilsOnBoard = 107,

            CardsWithGhostInAllZones = 200,
            TotalRuneCountInAllZones = 210,
            
            StatusBleedOnEnemies = 300,
            
            SelfSigilSize = 500,
            SelfDurability = 501,
            SelfFocus = 502,
            SelfDecay = 503,
            
            SelfRuneCount = 510,
            
            RememberedSigilSize = 600,
            
            AstralGemCount = 800
        }

        /// <summary>
        /// Computes a lookup amount for type, then returns baseValue + amount × lookupMult, or only
        /// amount × lookupMult when includeBaseValue is false. Self-based types read only
        /// sourceSigil, never selfSigil. Example: SelfDurability with baseValue 2, lookupMult 3 and
        /// a source sigil holding 4 Durable stacks gives 2 + 4 × 3 = 14, or 12 without the base.
        /// </summary>
        public int GetValue(SigilDefinition sourceSigil = null, bool includeBaseValue = true)
        {
            int returnVal = 0;
            switch (type)
            {
                case ValueType.Fixed:
                    returnVal = 0;
                    break;
                case ValueType.DamageDealtTurn:
                    // Each combat counter reads the static CombatManager.combatStats, either per
                    // turn or per encounter, and gives 0 when there is no CombatManager instance
                    // or it is not in combat, so these counters are not read outside a fight.
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.damageDealt.thisTurnValue;
                    break;
                case ValueType.DamageDealtEncounter:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.damageDealt.encounterValue;
                    break;
                case ValueType.HitsDealtTurn:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.hitsDealt.thisTurnValue;
                    break;
                case ValueType.HitsDealtEncounter:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.hitsDealt.encounterValue;
                    break;
                case ValueType.HealthLostTurn:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.healthLost.thisTurnValue;
                    break;
                case ValueType.HealthLostEncounter:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.healthLost.encounterValue;
                    break;
                case ValueType.HitsReceivedTurn:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.hitsReceived.thisTurnValue;
                    break;
                case ValueType.HitsReceivedEncounter:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.hitsReceived.encounterValue;
                    break;
                case ValueType.CardsDrawnTurn:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.cardsDrawn.thisTurnValue;
                    break;
                case ValueType.CardsDrawnTurnExtra:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.cardsDrawnExtra.thisTurnValue;
                    break;
                case ValueType.CardsDrawnEncounter:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.cardsDrawn.encounterValue;
                    break;
                case ValueType.CardsCreatedEncounter:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.cardsCreated.encounterValue;
                    break;
                case ValueType.SigilsPlayedTurn:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.sigilsPlayed.thisTurnValue;
                    break;
                case ValueType.SigilsPlayedEncounter:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.sigilsPlayed.encounterValue;
                    break;
                case ValueType.CardsTrashedTurn:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.cardsTrashed.thisTurnValue;
                    break;
                case ValueType.CardsTrashedEncounter:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.combatStats.cardsTrashed.encounterValue;
                    break;
                // Pile lookups ask the CombatManager instance for current pile sizes rather than
                // reading the turn or encounter counters.
                case ValueType.CardsInDrawPile:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.Instance.GetPileCount(CombatPileType.DrawPile);
                    break;
                case ValueType.CardsInDiscard:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.Instance.GetPileCount(CombatPileType.DiscardPile);
                    break;
                // CardsInExile counts the TrashPile.
                case ValueType.CardsInExile:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.Instance.GetPileCount(CombatPileType.TrashPile);
                    break;
                case ValueType.CardsInDrawDiscardHand:
                    // Sums four piles, including the play area. Example: 10 in the draw pile, 4 in
                    // discard, 5 in hand and 1 in the play area gives 20.
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.Instance.GetPileCount(CombatPileType.DrawPile)
                                    + CombatManager.Instance.GetPileCount(CombatPileType.DiscardPile)
                                    + CombatManager.Instance.GetPileCount(CombatPileType.InHand)
                                    + CombatManager.Instance.GetPileCount(CombatPileType.PlayArea);
                    break;
                case ValueType.CardsWithGhostInAllZones:
                    // These two all-zones counts skip the inCombat check that the other combat
                    // lookups make, and query the manager whenever an instance exists.
                    if (CombatManager.Instance == null)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.Instance.GetCountOfCardsWithKeywordInAllZones(SpecialAttribute.attributeType.Ghost);
                    break;
                case ValueType.TotalRuneCountInAllZones:
                    if (CombatManager.Instance == null)
                        returnVal = 0;
                    else
                        returnVal = CombatManager.Instance.GetCountOfCardRunesInAllZones();
                    break;
                case ValueType.AshTilesOnBoard:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                    {
                        returnVal = 0;
                        break;
                    }
                    int ashTiles = 0;
                    // Adds the tile count of each board sigil whose internal name matches the ash
                    // sigil's, using its default shape rather than its current one. Example: two
                    // ash sigils of 3 tiles each give 6.
                    foreach (var sigil in CombatManager.mainBoard)
                    {
                        if (sigil._internalName != CardSetManager.Instance.GetAshSigil()._internalName) continue;
                        ashTiles += sigil._defaultShape.shape.Tiles.Count;
                    }

                    returnVal = ashTiles;
                    break;
                case ValueType.SelfDurability:
                    // Self-based lookups give -1 in edit mode, 0 when no source sigil was passed,
                    // and otherwise the sigil's stacks of the attribute, or 0 if it lacks that
                    // attribute. The -1 still goes through lookupMult: baseValue 5 with lookupMult
                    // 2 shows 3 in edit mode.
                    if(!Application.isPlaying)
                    {
                        returnVal = -1;
                        break;
                    }
                    else if (sourceSigil == null)
                    {
                        returnVal = 0;
                        break;
                    }

                    int durable_stacks = 0;
                    if(sourceSigil.HasAttribute(SpecialAttribute.attributeType.Durable, SpecialAttributeFilter.All))
                        durable_stacks = sourceSigil.GetAttributeStacks(SpecialAttribute.attributeType.Durable);
                    returnVal = durable_stacks;
                    break;
                case ValueType.SelfFocus:
                    if(!Application.isPlaying)
                    {
                        returnVal = -1;
                        break;
                    }
                    else if (sourceSigil == null)
                    {
                        returnVal = 0;
                        break;
                    }

                    int focus_stacks = 0;
                    if (sourceSigil.HasAttribute(SpecialAttribute.attributeType.Focus, SpecialAttributeFilter.All))
                        focus_stacks = sourceSigil.GetAttributeStacks(SpecialAttribute.attributeType.Focus);
                    returnVal = focus_stacks;
                    break;
                case ValueType.SelfDecay:
                    if(!Application.isPlaying)
                    {
                        returnVal = -1;
                        break;
                    }
                    else if (sourceSigil == null)
                    {
                        returnVal = 0;
                        break;
                    }

                    int decay_stacks = 0;
                    if (sourceSigil.HasAttribute(SpecialAttribute.attributeType.Decay, SpecialAttributeFilter.All))
                        decay_stacks = sourceSigil.GetAttributeStacks(SpecialAttribute.attributeType.Decay);
                    returnVal = decay_stacks;
                    break;
                case ValueType.SelfRuneCount:
                    if (!Application.isPlaying)
                    {
                        returnVal = -1;
                        break;
                    }
                    else if (sourceSigil == null)
                    {
                        returnVal = 0;
                        break;
                    }

                    // Counts every item AllRunes yields for the sigil.
                    returnVal = sourceSigil.AllRunes().Count();
                    break;
                case ValueType.DurableSigilsOnBoard:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                    {
                        returnVal = 0;
                        break;
                    }
                    int durable_cards = 0;
                    // Counts board sigils carrying Durable from any source, adding one per sigil
                    // regardless of its stack count.
                    foreach (var card in CombatManager.mainBoard)
                    {
                        if (card.HasAttribute(SpecialAttribute.attributeType.Durable, SpecialAttributeFilter.All))
                        {
                            durable_cards += 1;
                        }
                    }
                    returnVal = durable_cards;
                    break;
                case ValueType.FragileSigilsOnBoard:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                    {
                        returnVal = 0;
                        break;
                    }
                    int fragile_cards = 0;
                    foreach (var card in CombatManager.mainBoard)
                    {
                        if (card.HasAttribute(SpecialAttribute.attributeType.Fragile, SpecialAttributeFilter.All))
                        {
                            fragile_cards += 1;
                        }
                    }
                    returnVal = fragile_cards;
                    break;
                case ValueType.SmallSigilsOnBoard:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                    {
                        returnVal = 0;
                        break;
                    }
                    int small_cards = 0;
                    foreach (var card in CombatManager.mainBoard)
                    {
                        // IsSmall decides which sigils count; each board sigil that passes adds 1.
                        if (card.IsSmall())
                        {
                            small_cards += 1;
                        }
                    }
                    returnVal = small_cards;
                    break;
                case ValueType.CurseOnBoard:
                    // Counts board sigils whose internal name matches the curse sigil's, adding
                    // one per sigil.
                    int curseCards = 0;
                    foreach (var sigil in CombatManager.mainBoard)
                    {
                        if (sigil._internalName != CardSetManager.Instance.GetCurseSigil()._internalName) continue;
                        curseCards++;
                    }

                    returnVal = curseCards;
                    break;
                case ValueType.HighestDurableOnBoard:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                    {
                        returnVal = 0;
                        break;
                    }
                    int highest_durable = 0;
                    // Keeps the largest Durable stack on any single board sigil, or 0 when none
                    // has Durable; the next case sums the stacks instead. Example: sigils with 2
                    // and 5 stacks give 5 here and 7 below.
                    foreach (var card in CombatManager.mainBoard)
                    {
                        if (card.HasAttribute(SpecialAttribute.attributeType.Durable, SpecialAttributeFilter.All))
                        {
                            highest_durable = Mathf.Max(highest_durable, card.GetAttributeStacks(SpecialAttribute.attributeType.Durable));
                        }
                    }
                    returnVal = highest_durable;
                    break;
                case ValueType.DurableStacksOnBoard:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                    {
                        returnVal = 0;
                        break;
                    }
                    int total_durable = 0;
                    foreach (var card in CombatManager.mainBoard)
                    {
                        if (card.HasAttribute(SpecialAttribute.attributeType.Durable, SpecialAttributeFilter.All))
                        {
                            total_durable += card.GetAttributeStacks(SpecialAttribute.attributeType.Durable);
                        }
                    }
                    returnVal = total_durable;
                    break;
                case ValueType.TurnStartSigilsOnBoard:
                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                    {
                        returnVal = 0;
                        break;
                    }
                    int playerTurnStartSigils = 0;
                    // Counts board sigils with at least one effect in their player turn-start
                    // list, however many effects each one has.
                    foreach (var card in CombatManager.mainBoard)
                    {
                        if (card.onPlayerTurnStartEffects.effects.Count > 0)
                        {
                            playerTurnStartSigils += 1;
                        }
                    }
                    returnVal = playerTurnStartSigils;
                    break;
                case ValueType.StatusBleedOnEnemies:
                    // Unlike the self-based lookups, edit mode gives 0 here rather than -1.
                    if (!Application.isPlaying)
                    {
                        returnVal = 0;
                        break;
                    }

                    if (CombatManager.Instance == null || !CombatManager.Instance.inCombat)
                    {
                        returnVal = 0;
                        break;
                    }

                    int totalBleed = 0;
                    // Sums Bleed stacks over every enemy that GetEnemies returns, skipping null
                    // entries. Example: enemies with 3 and 2 Bleed give 5.
                    foreach (var enemy in Enemy.GetEnemies())
                    {
                        if (enemy == null) continue;
                        totalBleed += enemy.CountStacksOf(StatusEffect.Status.Bleed);
                    }

                    returnVal = totalBleed;
                    break;
                case ValueType.SelfSigilSize:
                    if(!Application.isPlaying)
                    {
                        returnVal = -1;
                    }
                    else if(sourceSigil == null || sourceSigil.currentShape == null || sourceSigil.currentShape.shape == null)
                    {
                        returnVal = 0;
                    }
                    else
                    {
                        if(sourceSigil.previewSpreadShape != null)
                            returnVal = sourceSigil.previewSpreadShape.shape.Tiles.Count;
                        else
                            returnVal = sourceSigil.currentShape.shape.Tiles.Count;
                    }

                    break;
                case ValueType.RememberedSigilSize:
                    // Measures the current shape of the last entry in rememberedTargetSigils.
                    // Gives 0 with no sigil or with a null or empty list, and -1 in edit mode.
                    if(!Application.isPlaying)
                    {
                        returnVal = -1;
                    }
                    else if (sourceSigil == null)
                    {
                        returnVal = 0;
                        break;
                    }
                    else if (sourceSigil.rememberedTargetSigils == null || sourceSigil.rememberedTargetSigils.Count == 0)
                    {
                        returnVal = 0;
                        break;
                    }
                    else
                    {
                        returnVal = sourceSigil.rememberedTargetSigils.Last().currentShape.shape.Tiles.Count;
                    }

                    break;
                case ValueType.AstralGemCount:
                    // Edit mode and a missing CardSetManager both give 0; otherwise the lookup is
                    // the manager's CurrentOrbCount.
                    if(!Application.isPlaying)
                    {
                        returnVal = 0;
                    }
                    else if (CardSetManager.Instance == null)
                    {
                        returnVal = 0;
                    }
                    else
                    {
                        returnVal = CardSetManager.Instance.CurrentOrbCount;
                    }
                    break;
            }
            // lookupMult applies in both branches, and only baseValue is optional. Example:
            // baseValue 1, a lookup of 3 and lookupMult 2 give 6 without the base and 7 with it.
            if (!includeBaseValue)
                return returnVal * lookupMult;
            return baseValue + (returnVal * lookupMult);
        }

        /// <summary>
        /// Evaluates against the stored selfSigil with the base included, so in play mode
        /// self-based types contribute 0 when no self sigil was set.
        /// </summary>
        public int GetValue()
        {
            return GetValue(selfSigil, true);
        }
        /// <summary>
        /// Shows the current evaluated value, not the base or the type, so the text changes as game
        /// state changes.
        /// </summary>
        public override string ToString()
        {
            return GetValue().ToString();
        }

        /// <summary>
        /// Lets a SmartValue be used wherever an int is expected; each conversion re-runs the
        /// lookup against selfSigil at that moment.
        /// </summary>
        public static implicit operator int(SmartValue smartValue)
        {
            return smartValue.GetValue();
        }
    }
}
