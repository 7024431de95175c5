/*
 * Holds a weighted random pool of card pack reward options.
 */
using RenreDor.Shared;
using UnityEngine;

namespace RenreDor.Cards
{
    public class CardPackRewardSet
    {
        public WeightedRandom<CardPackRewardOption> possiblePacks = new WeightedRandom<CardPackRewardOption>();

    }
}
