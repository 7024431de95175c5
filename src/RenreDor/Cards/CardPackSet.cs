/*
 * Holds a set of CardPacks and gives static per-pack rules: how many modifications a pack applies,
 * which rarities it guarantees, and an optional rarity weighting. Packs without a special rule get
 * 0, an empty dictionary or null.
 */
using RenreDor.Sigils.Definitions;
using System.Collections.Generic;
using UnityEngine;

namespace RenreDor.Cards
{
    public class CardPackSet
    {
        [SerializeField]
        HashSet<CardPack> cardPacks = new HashSet<CardPack>();

        public HashSet<CardPack> GetCardPacks()
        {
            // Returns a copy, so callers may change it without touching this set.
            return new HashSet<CardPack>(cardPacks);
        }

        public HashSet<CardPack> GetCardPacks_Unsafe()
        {
            // Returns the live set. Changes made by the caller change this object.
            return cardPacks;
        }

        /// <summary>
        /// Upgraded grab bags give 1 and MegaUpgraded grab bags give 2. Every other pack gives 0.
        /// </summary>
        public static int ModificationCount(CardPack pack)
        {
            switch (pack)
            {
                case CardPack.Persist_GrabBag_Upgraded:
                case CardPack.Glass_GrabBag_Upgraded:
                case CardPack.Burn_GrabBag_Upgraded:
                    return 1;
                case CardPack.Persist_GrabBag_MegaUpgraded:
                case CardPack.Glass_GrabBag_MegaUpgraded:
                case CardPack.Burn_GrabBag_MegaUpgraded:
                    return 2;
            }
            return 0;
        }

        /// <summary>
        /// RareBoost grab bags guarantee 2 Rare cards. Each call returns a new dictionary, which is
        /// empty for all other packs.
        /// </summary>
        public static Dictionary<SigilDefinition.Rarity.rarityType, int> GuaranteedCardsOfRarities_Unsafe(CardPack pack)
        {
            switch (pack)
            {
                case CardPack.Persist_GrabBag_RareBoost:
                case CardPack.Glass_GrabBag_RareBoost:
                case CardPack.Burn_GrabBag_RareBoost:
                    return new Dictionary<SigilDefinition.Rarity.rarityType, int>()
                    {
                        {SigilDefinition.Rarity.rarityType.Rare, 2 }
                    };
            }
            return new Dictionary<SigilDefinition.Rarity.rarityType, int>();
        }

        /// <summary>
        /// RareBoost grab bags get a weighting with only Uncommon at 20. Every other pack returns
        /// null.
        /// </summary>
        public static RenreDor.Shared.WeightedRandom<SigilDefinition.Rarity.rarityType> RarityFactor(CardPack pack)
        {
            switch (pack)
            {
                case CardPack.Persist_GrabBag_RareBoost:
                case CardPack.Glass_GrabBag_RareBoost:
                case CardPack.Burn_GrabBag_RareBoost:
                    return new RenreDor.Shared.WeightedRandom<SigilDefinition.Rarity.rarityType>()
                    {
                        rarities = new Dictionary<SigilDefinition.Rarity.rarityType, float>()
                        {
                            {SigilDefinition.Rarity.rarityType.Uncommon, 20f }
                        }
                    };
               
            }
            return null;
        }
    }
}
