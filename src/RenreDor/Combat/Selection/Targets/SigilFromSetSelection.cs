/*
 * Builds selection targets for picking sigils (cards, card packs or items) from a set of options.
 * Each static factory gathers the options from CardSetManager or ItemDataManager. It then applies
 * ascension keys, item hooks and random upgrades, with every random step inside a
 * CardRewardManager rewards RNG scope. Finally it returns an instance with the pick count, prompt
 * and flags set. Every factory starts targetedSigils as an empty list, and only the pack factory
 * fills the per-sigil orb cost and card count maps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreMountains.Tools;
using UnityEngine;
using RenreDor.Cards;
using RenreDor.GameState;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Effects;

namespace RenreDor.Combat.Selection.Targets
{
    public class SigilFromSetSelection : SelectionTarget
    {
        /// <summary>
        /// TryGetExaltedCombatReward multiplies this by the number of Exalted cards the player
        /// holds and clamps the result to 1.
        /// </summary>
        private const float ExaltedRewardChancePerCard = 0.3f;
        /// <summary>
        /// Options offered for selection. The reward factories may swap entries for upgraded or
        /// modified copies.
        /// </summary>
        public List<SigilDefinition> sigilOptions = new List<SigilDefinition>();

        /// <summary>
        /// Options marked as not selectable. UnsafeSigilFromPlayerCollection fills it from its
        /// checks, and PickFromList_ForMoon fills it from its argument.
        /// </summary>
        public HashSet<SigilDefinition> deactivatedSigils = new HashSet<SigilDefinition>();

        public CombatPileType sourcePile;

        public Func<List<SigilDefinition>> sigilOptionsGetter;

        /// <summary>
        /// Number of sigils to pick. The reward factories set it from allowedCardPicks.
        /// </summary>
        public int numberOfSigils = 1;

        public TutorEffect.SigilFilter sigilFilter = new TutorEffect.SigilFilter();

        /// <summary>
        /// When true, the pick may end before numberOfSigils is reached. The player-collection and
        /// moon factories set it to false, and the rest set it to true.
        /// </summary>
        public bool canSelectFewer;

        public bool selectRandomly;

        public List<SigilDefinition> targetedSigils;

        public bool isCardReward;

        public bool selectBackwards;

        public string overrideLocalization = null;

        /// <summary>
        /// Orb cost of the pack group each offered pack sigil came from. Only
        /// SinglePackFromPackOptions fills this.
        /// </summary>
        public Dictionary<SigilDefinition, int> orbCostPerSigil = new();

        /// <summary>
        /// Card count of the pack group each offered pack sigil came from, filled alongside
        /// orbCostPerSigil.
        /// </summary>
        public Dictionary<SigilDefinition, int> cardsInEachPack = new();

        /// <summary>
        /// Offers the player's card set as options for picking exactly count sigils. No card is
        /// removed from the options; cards that fail a check are only placed in the deactivated
        /// set.
        /// </summary>
        public static SigilFromSetSelection UnsafeSigilFromPlayerCollection(
            int count = 1,
            Func<SigilDefinition, bool> validation = null,
            bool includeModificationSlotValidation = false,
            bool includeAllowTrashingValidation = false)
        {
            // A null validation accepts every card, so only the optional upgrade and removal
            // checks can deactivate one.
            if (validation == null)
                validation = (SigilDefinition _) => true;

            var cards = CardSetManager.Instance.GetUnsafePlayerCardSet().cards;

            // A card is deactivated if it fails validation, or, when the matching flag is on, if
            // it cannot be upgraded or carries NoRemoval. For example, with
            // includeAllowTrashingValidation set, a NoRemoval card is deactivated even though
            // validation passes.
            var deactivatedCards = new HashSet<SigilDefinition>(cards.Where(sigilDefinition =>
                !validation(sigilDefinition) ||
                (includeModificationSlotValidation && !sigilDefinition.CanBeUpgraded()) ||
                (includeAllowTrashingValidation && sigilDefinition.HasAttribute(SpecialAttribute.attributeType.NoRemoval))));

            return new SigilFromSetSelection()
            {
                sigilOptions = cards,
                deactivatedSigils = deactivatedCards,
                numberOfSigils = count,
                canSelectFewer = false,
                selectRandomly = false,
                selectBackwards = false,
                targetedSigils = new List<SigilDefinition>(),
            };
        }

        /// <summary>
        /// Builds the standard card reward. It draws cardRewardCount cards; on combat rewards it
        /// may trade one slot for an Exalted card. It then applies the CardReward_LessUpgrades and
        /// CombatReward_CursedCards keys, runs the combat or non-combat item hook, and finally
        /// swaps upgradedCardCount random options for shield-rune-upgraded copies.
        /// </summary>
        public static SigilFromSetSelection SingleFromCardReward(
            int cardRewardCount = 3,
            int allowedCardPicks = 1,
            bool isCombatReward = false,
            int upgradedCardCount = 0)
        {
            List<SigilDefinition> sigilOptions;

            // Short-circuiting skips the Exalted roll, and its RNG use, unless this is a combat
            // reward with at least one slot.
            if (isCombatReward && cardRewardCount > 0 && TryGetExaltedCombatReward(out var exaltedCombatReward))
            {
                // One slot is kept for the Exalted card. With 3 slots, 2 regular cards are drawn,
                // the Exalted one is appended, and the list is shuffled so it does not always sit
                // last.
                var regularCardCount = Mathf.Max(0, cardRewardCount - 1);
                sigilOptions = CardSetManager.Instance.GetSigilsByArchetypeSlot(null, 0, regularCardCount);
                sigilOptions.Add(exaltedCombatReward);
                ShuffleRewardSigils(sigilOptions);
            }
            else
            {
                sigilOptions = CardSetManager.Instance.GetSigilsByArchetypeSlot(null, 0, cardRewardCount);
            }

            // Under CardReward_LessUpgrades, each non-Curse option switches to its override
            // upgrade slot value, lowered by one and floored at zero, and is marked as edited. For
            // example, 2 becomes 1, while 0 stays 0.
            if (Ascension.AscensionDataManager.GetData().HasAscensionKey(
                    Ascension.AscensionOption.AscensionKey.CardReward_LessUpgrades
                ))
            {
                foreach (var card in sigilOptions)
                {
                    if (
                        card.sigilArchetype != SigilArchetype.Curse
                    )
                    {
                        card.overrideUpgradeSlots = true;
                        card.overrideUpgradeSlots_Value--;
                        card.overrideUpgradeSlots_Value =
                            Unity.Mathematics.math.max(
                                0, card.overrideUpgradeSlots_Value
                            );
                        card.wasEdited = true;
                    }
                }
            }

            if (isCombatReward)
            {
                // The item hook runs on the final option list, after the Exalted swap and the
                // upgrade-slot change.
                Items.ItemDataManager.OnBeforeCombatRewardOffered(sigilOptions);

                // The cursed-cards key gives one random option a single Cursed stack. It only runs
                // when there is at least one option.
                if (sigilOptions.Count > 0 && Ascension.AscensionDataManager.GetData().HasAscensionKey(
                        Ascension.AscensionOption.AscensionKey.CombatReward_CursedCards
                    ))
                {
                    SigilDefinition cursedCard;
                    using (CardRewardManager.RNGContext(
                               CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts
                           ))
                    {
                        cursedCard = sigilOptions.GetRandom();
                    }

                    cursedCard.AddDefaultAttribute(new SpecialAttribute()
                    {
                        stacks = 1,
                        type = SpecialAttribute.attributeType.Cursed,
                    });
                }
            }
            else
                Items.ItemDataManager.OnBeforeNonCombatRewardOffered(sigilOptions);

            // A single pick uses the single-card prompt. More picks format the count into the
            // many-card prompt, for example 2.
            var localizedPrompt = allowedCardPicks == 1
                ? I2.Loc.ScriptLocalization.SelectionSegments_EditDeck.AddCardSingle
                : string.Format(I2.Loc.ScriptLocalization.SelectionSegments_EditDeck.AddCardMany, allowedCardPicks);

            // Each pass draws a random index and rerolls while that option should avoid a shield
            // rune. After 11 rerolls it keeps the last draw anyway. A later pass can land on the
            // same index and upgrade that copy again.
            for (int i = 0; i < upgradedCardCount; i++)
            {
                var upgradedCardIndex = 0;
                using (CardRewardManager.RNGContext(
                           CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts
                       ))
                {
                    upgradedCardIndex = UnityEngine.Random.Range(0, sigilOptions.Count);
                    var validationTries = 0;

                    while (sigilOptions[upgradedCardIndex].ShouldAvoidUpgradingWithShieldRune())
                    {
                        upgradedCardIndex = UnityEngine.Random.Range(0, sigilOptions.Count);
                        validationTries += 1;

                        if (validationTries > 10)
                        {
                            break;
                        }
                    }
                }

                // The upgrade goes onto a copy, which replaces the drawn option in the list. The
                // copy gets one shield rune only if it has an upgrade slot left.
                var upgradedCard = sigilOptions[upgradedCardIndex].Copy();

                if (upgradedCard.GetRemainingUpgradeSlots() >= 1)
                {
                    using (CardRewardManager.RNGContext(
                               CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts
                           ))
                    {
                        upgradedCard.ShieldRuneOnlyModification(1);
                    }
                }

                sigilOptions[upgradedCardIndex] = upgradedCard;
            }

            return new SigilFromSetSelection()
            {
                sigilOptions = sigilOptions,
                numberOfSigils = allowedCardPicks,
                canSelectFewer = true,
                selectRandomly = false,
                targetedSigils = new(),
                localizedPrompt = localizedPrompt,
                isCardReward = true,
            };
        }

        /// <summary>
        /// Decides whether a combat reward includes an Exalted card. It returns false with a null
        /// result when the player holds no Exalted cards, when the roll fails, or when the chosen
        /// card's name does not resolve.
        /// </summary>
        private static bool TryGetExaltedCombatReward(
            out SigilDefinition exaltedCombatReward
        )
        {
            exaltedCombatReward = null;

            var exaltedCards = CardSetManager.Instance.GetUnsafePlayerCardSet().cards
                .Where(card => card.HasAttribute(SpecialAttribute.attributeType.Exalted))
                .ToList();

            if (exaltedCards.Count == 0)
            {
                return false;
            }

            var rewardManager = CardSetManager.Instance.cardRewardManager;
            // For example, 1 Exalted card gives a 0.3 chance and 3 give 0.9. From 4 cards on, the
            // clamp keeps the chance at 1, so the roll always succeeds.
            var exaltedRewardChance = Mathf.Clamp01(exaltedCards.Count * ExaltedRewardChancePerCard);

            bool rolledExaltedReward;
            SigilDefinition sourceCard;
            using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
            {
                rolledExaltedReward = UnityEngine.Random.value < exaltedRewardChance;
            }

            if (!rolledExaltedReward)
            {
                return false;
            }

            // A card is only chosen after a successful roll, each step in its own rewards RNG
            // scope.
            using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
            {
                sourceCard = exaltedCards.GetRandom();
            }

            // The reward is looked up through a SigilReference built from the chosen card's
            // internal name, not taken from the player's card itself.
            exaltedCombatReward = new SigilDefinition.SigilReference(sourceCard._internalName)
                .GetSigilDefinition();
            if (exaltedCombatReward != null)
            {
                return true;
            }

            // A failed lookup only logs a warning. The caller then draws the full set of regular
            // cards.
            UnityEngine.Debug.LogWarning($"Failed to resolve Exalted reward card from internal name '{sourceCard._internalName}'. Falling back to normal combat rewards.");
            return false;
        }

        /// <summary>
        /// Shuffles the list in place under the rewards RNG scope. Lists with zero or one entry
        /// return early, so no scope is opened for them.
        /// </summary>
        private static void ShuffleRewardSigils(List<SigilDefinition> rewardSigils)
        {
            if (rewardSigils.Count <= 1)
            {
                return;
            }

            using (CardRewardManager.RNGContext(
                       CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts
                   ))
            {
                rewardSigils.MMShuffle();
            }
        }


        /// <summary>
        /// Builds a reward from one card pack. It first draws the pack's guaranteed Rare, Uncommon
        /// and Common counts, then fills the remaining slots using the pack's own rarity weights.
        /// It may then give every option forced modifications, and applies the less-upgrades key
        /// and the non-combat item hook.
        /// </summary>
        public static SigilFromSetSelection SingleFromPackReward(CardPack cardPack, int cardRewardCount = 3, int allowedCardPicks = 1)
        {
            var validSigilsInGroup = CardSetManager.Instance.GetUnsafeSigilRefsFromPack(cardPack);
            List<SigilDefinition> unsafeSigilsInPack = new List<SigilDefinition>(validSigilsInGroup.Count);
            // Only references whose internal name is unlocked in MasteryManager enter the pool.
            validSigilsInGroup.ForEach(sigilRef =>
            {
                if (MasteryManager.SigilIsUnlocked(sigilRef.internalName))
                {
                    unsafeSigilsInPack.Add(sigilRef.GetSigilDefinition());
                }
            });


            var originalWeightedRandom = CardPackSet.RarityFactor(cardPack);

            List<SigilDefinition> sigilOptions = new();
            // Each guaranteed rarity is drawn with a weight table that holds only that rarity, and
            // its count is subtracted from the slots. For example, 3 slots with 1 guaranteed Rare
            // leave 2 for the pack weights.
            var guaranteeRarity = CardPackSet.GuaranteedCardsOfRarities_Unsafe(cardPack);
            if (guaranteeRarity.TryGetValue(RenreDor.Sigils.Definitions.SigilDefinition.Rarity.rarityType.Rare, out var rareCount))
            {
                cardRewardCount -= rareCount;
                sigilOptions.AddRange(CardSetManager.Instance.GetSigilsFromList(unsafeSigilsInPack, new WeightedRandom<Sigils.Definitions.SigilDefinition.Rarity.rarityType>
                {
                    rarities = new Dictionary<SigilDefinition.Rarity.rarityType, float>()
                    {
                        {SigilDefinition.Rarity.rarityType.Rare, 10}
                    }
                }, count: rareCount));
            }
            if (guaranteeRarity.TryGetValue(RenreDor.Sigils.Definitions.SigilDefinition.Rarity.rarityType.Uncommon, out var uncommonCount))
            {
                cardRewardCount -= uncommonCount;
                sigilOptions.AddRange(CardSetManager.Instance.GetSigilsFromList(unsafeSigilsInPack, new WeightedRandom<Sigils.Definitions.SigilDefinition.Rarity.rarityType>
                {
                    rarities = new Dictionary<SigilDefinition.Rarity.rarityType, float>()
                    {
                        {SigilDefinition.Rarity.rarityType.Uncommon, 10}
                    }
                }, count: uncommonCount));
            }
            if (guaranteeRarity.TryGetValue(RenreDor.Sigils.Definitions.SigilDefinition.Rarity.rarityType.Common, out var commonCount))
            {
                cardRewardCount -= commonCount;
                sigilOptions.AddRange(CardSetManager.Instance.GetSigilsFromList(unsafeSigilsInPack, new WeightedRandom<Sigils.Definitions.SigilDefinition.Rarity.rarityType>
                {
                    rarities = new Dictionary<SigilDefinition.Rarity.rarityType, float>()
                    {
                        {SigilDefinition.Rarity.rarityType.Common, 10}
                    }
                }, count: commonCount));
            }

            // If the guarantees use up all the slots or more, nothing is drawn with the pack
            // weights, and the options are only the guaranteed draws.
            if (cardRewardCount > 0)
            {
                sigilOptions.AddRange(CardSetManager.Instance.GetSigilsFromList(unsafeSigilsInPack, originalWeightedRandom, count: cardRewardCount));
            }

            // Each option is replaced by a copy that gets the pack's forced modification count,
            // each in its own rewards RNG scope.
            var forcedModificationCount = CardPackSet.ModificationCount(cardPack);
            if (forcedModificationCount > 0)
            {
                for (int i = 0; i < sigilOptions.Count; i++)
                {
                    var aCard = sigilOptions[i].Copy();
                    using (CardRewardManager.RNGContext(
                               CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts
                           ))
                    {
                        aCard.GrabBagModification(forcedModificationCount);
                    }

                    sigilOptions[i] = aCard;
                }
            }

            var localizedPrompt = allowedCardPicks == 1
                ? I2.Loc.ScriptLocalization.SelectionSegments_EditDeck.AddCardSingle
                : string.Format(I2.Loc.ScriptLocalization.SelectionSegments_EditDeck.AddCardMany, allowedCardPicks);

            // This runs after the forced modifications, so it lowers the slots on the modified
            // copies.
            if (Ascension.AscensionDataManager.GetData().HasAscensionKey(
                    Ascension.AscensionOption.AscensionKey.CardReward_LessUpgrades
                ))
            {
                foreach (var card in sigilOptions)
                {
                    if (
                        card.sigilArchetype != SigilArchetype.Curse
                    )
                    {
                        card.overrideUpgradeSlots = true;
                        card.overrideUpgradeSlots_Value--;
                        card.overrideUpgradeSlots_Value =
                            Unity.Mathematics.math.max(
                                0, card.overrideUpgradeSlots_Value
                            );
                        card.wasEdited = true;
                    }
                }
            }

            // Pack rewards always run the non-combat item hook, never the combat one.
            Items.ItemDataManager.OnBeforeNonCombatRewardOffered(sigilOptions);
            return new SigilFromSetSelection()
            {
                sigilOptions = sigilOptions,
                numberOfSigils = allowedCardPicks,
                canSelectFewer = true,
                selectRandomly = false,
                targetedSigils = new(),
                localizedPrompt = localizedPrompt,
                isCardReward = true,
            };
        }

        /// <summary>
        /// Offers card packs as options for a single pick. Groups whose orb cost exceeds the
        /// current orb count are removed from the caller's list itself. Each remaining group then
        /// supplies its packOptionCount packs, and the group's orb cost and card count are recorded
        /// for each pack.
        /// </summary>
        public static SigilFromSetSelection SinglePackFromPackOptions(List<PackGroupInfo> packGroups)
        {
            packGroups.RemoveAll(pack => pack.orbCost > CardSetManager.Instance.CurrentOrbCount);

            List<CardPackSigilDefintion> rewardSigils = new();
            var orbCostPerSigil = new Dictionary<SigilDefinition, int>();
            var cardsInEachPack = new Dictionary<SigilDefinition, int>();
            packGroups.ForEach(packGroupInfo =>
            {
                // The group's override character is used only when useOverrideCharacter is set;
                // otherwise SigilArchetype.None is passed.
                var overrideSigilArchetype = packGroupInfo.overrideCharacter;
                if (packGroupInfo.useOverrideCharacter == false)
                {
                    overrideSigilArchetype = SigilArchetype.None;
                }
                var getPacks = CardSetManager.Instance.GetPacksFromGroup(
                    packGroupInfo.packGroup,
                    packGroupInfo.multichar,
                    overrideSigilArchetype,
                    packGroupInfo.packOptionCount
                );
                rewardSigils.AddRange(getPacks);
                // Every pack returned across all groups must be a distinct sigil, because
                // Dictionary.Add throws on a key that is already present.
                getPacks.ForEach(pack => { orbCostPerSigil.Add(pack, packGroupInfo.orbCost); cardsInEachPack.Add(pack, packGroupInfo.cardCountInPack); });
            });


            // The packs are copied into a List<SigilDefinition> because sigilOptions holds the
            // base type and List<T> is not covariant.
            List<SigilDefinition> rewardSigils_BaseClass = new(rewardSigils.Count);

            rewardSigils.ForEach(
                rewardSigil => rewardSigils_BaseClass.Add(rewardSigil)
            );

            var localizedPrompt = "LOC HERE";

            return new SigilFromSetSelection()
            {
                sigilOptions = rewardSigils_BaseClass,
                numberOfSigils = 1,
                canSelectFewer = true,
                selectRandomly = false,
                targetedSigils = new(),
                localizedPrompt = localizedPrompt,
                isCardReward = true,
                orbCostPerSigil = orbCostPerSigil,
                cardsInEachPack = cardsInEachPack,
            };
        }


        /// <summary>
        /// Offers random items as item sigils for a single pick. Under New_LessCardRewards, a count
        /// of 3 or more drops by one, so the default 3 becomes 2, while counts of 1 or 2 are kept.
        /// </summary>
        public static SigilFromSetSelection SingleItemFromOptions(int count = 3)
        {
            if (Ascension.AscensionDataManager.GetData().HasAscensionKey(
                    Ascension.AscensionOption.AscensionKey.New_LessCardRewards
                ))
            {
                if (count >= 3)
                {
                    count -= 1;
                }
            }

            List<SigilDefinition> rewardSigils = new();
            Items.ItemDataManager.TransformMoonItems();
            var itemKeys = Items.ItemDataManager.AllNonAcquiredItems(true, true, true, true);

            // extra safety
            if (itemKeys.Count < count)
            {
                // With too few unacquired items, the whole draw uses the wider AllPossibleItems
                // pool instead.
                itemKeys = Items.ItemDataManager.AllPossibleItems(true, false, true, true, true);
            }

            List<Items.ItemKey> chosenKeys;
            using (CardRewardManager.RNGContext(
                CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts
                ))
            {
                chosenKeys = itemKeys.GetRandom(count);
            }
            // The chosen items are marked Encountered before the achievement check below, so this
            // offer itself can complete the set.
            SaveUtility.SetCompendiumValues(chosenKeys, SaveUtility.CompendiumnData.CompendiumnState.Encountered);
            foreach(var itemKey in chosenKeys)
            {
                // Each option is a new ItemSigilDefintion ScriptableObject that carries only its
                // item key.
                var item = ScriptableObject.CreateInstance<RenreDor.Sigils.Definitions.ItemSigilDefintion>();
                item.itemkey = itemKey;
                rewardSigils.Add(item);
            }


            SaveUtility.CompendiumnData.CompendiumnState TubedNone = SaveUtility.CompendiumnData.CompendiumnState.None;
            // BladeCollector is set once all five Tubed damage multiplier items have a compendium
            // state other than None.
            if (SaveUtility.compendiumnData.GetCompendiumnState(Items.ItemKey.TubedDamageMult_HighThreshold) != TubedNone &&
                SaveUtility.compendiumnData.GetCompendiumnState(Items.ItemKey.TubedDamageMult_MediumThreshold) != TubedNone &&
                SaveUtility.compendiumnData.GetCompendiumnState(Items.ItemKey.TubedDamageMult_LowThreshold) != TubedNone &&
                SaveUtility.compendiumnData.GetCompendiumnState(Items.ItemKey.TubedDamageMult_VeryLowThreshold) != TubedNone &&
                SaveUtility.compendiumnData.GetCompendiumnState(Items.ItemKey.TubedDamageMult_NoThreshold) != TubedNone
            )
            {
                SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.BladeCollector, true);
            }

            var localizedPrompt = "LOC HERE";

            return new SigilFromSetSelection()
            {
                sigilOptions = rewardSigils,
                numberOfSigils = 1,
                canSelectFewer = true,
                selectRandomly = false,
                targetedSigils = new(),
                localizedPrompt = localizedPrompt,
                isCardReward = true,
            };
        }

        /// <summary>
        /// Works like SingleFromCardReward without the Exalted, cursed and upgrade steps, and every
        /// option is drawn with a weight table holding only Rare. When isCombatReward is false, no
        /// item hook runs at all.
        /// </summary>
        public static SigilFromSetSelection SingleFromCardReward_ForcedRare(
            int cardRewardCount = 3, int allowedCardPicks = 1, bool isCombatReward = false
        )
        {
            var forcedRareWeightedRandom = new WeightedRandom<SigilDefinition.Rarity.rarityType>()
            {
                rarities = new Dictionary<SigilDefinition.Rarity.rarityType, float>()
                {
                    {SigilDefinition.Rarity.rarityType.Rare, 1}
                }
            };
            var sigilOptions = CardSetManager.Instance.GetSigilsByArchetypeSlot(forcedRareWeightedRandom, 0, cardRewardCount);
            if (Ascension.AscensionDataManager.GetData().HasAscensionKey(
                    Ascension.AscensionOption.AscensionKey.CardReward_LessUpgrades
                ))
            {
                foreach (var card in sigilOptions)
                {
                    if (
                        card.sigilArchetype != SigilArchetype.Curse
                    )
                    {
                        card.overrideUpgradeSlots = true;
                        card.overrideUpgradeSlots_Value--;
                        card.overrideUpgradeSlots_Value =
                            Unity.Mathematics.math.max(
                                0, card.overrideUpgradeSlots_Value
                            );
                        card.wasEdited = true;
                    }
                }
            }

            if (isCombatReward)
                Items.ItemDataManager.OnBeforeCombatRewardOffered(sigilOptions);


            var localizedPrompt = allowedCardPicks == 1
                ? I2.Loc.ScriptLocalization.SelectionSegments_EditDeck.AddCardSingle
                : string.Format(I2.Loc.ScriptLocalization.SelectionSegments_EditDeck.AddCardMany, allowedCardPicks);

            return new SigilFromSetSelection()
            {
                sigilOptions = sigilOptions,
                numberOfSigils = allowedCardPicks,
                canSelectFewer = true,
                selectRandomly = false,
                targetedSigils = new(),
                localizedPrompt = localizedPrompt,
                isCardReward = true,
            };
        }

        /// <summary>
        /// Wraps the given list as a card reward with an empty deactivated set. No options are
        /// drawn or changed.
        /// </summary>
        public static SigilFromSetSelection PickFromList(List<SigilDefinition> pickSigils, int allowedCardPicks = 1)
        {
            var localizedPrompt = allowedCardPicks == 1
                ? I2.Loc.ScriptLocalization.SelectionSegments_EditDeck.AddCardSingle
                : string.Format(I2.Loc.ScriptLocalization.SelectionSegments_EditDeck.AddCardMany, allowedCardPicks);
            return new SigilFromSetSelection()
            {
                sigilOptions = pickSigils,
                numberOfSigils = allowedCardPicks,
                deactivatedSigils = new(),
                canSelectFewer = true,
                selectRandomly = false,
                targetedSigils = new(),
                localizedPrompt = localizedPrompt,
                isCardReward = true,
            };
        }

        /// <summary>
        /// Moon selection: exactly one pick with no skipping, and the given sigils gathered into a
        /// new deactivated set. It is not flagged as a card reward.
        /// </summary>
        public static SigilFromSetSelection PickFromList_ForMoon(List<SigilDefinition> pickSigils, IEnumerable<SigilDefinition> deactivatedSigils)
        {
            var localizedPrompt = I2.Loc.ScriptLocalization.UI_FinalBoss.MoonSelectionPrompt;
            return new SigilFromSetSelection()
            {
                sigilOptions = pickSigils,
                numberOfSigils = 1,
                canSelectFewer = false,
                selectRandomly = false,
                targetedSigils = new(),
                localizedPrompt = localizedPrompt,
                isCardReward = false,
                deactivatedSigils = deactivatedSigils.ToHashSet(),
            };
        }
    }
}
