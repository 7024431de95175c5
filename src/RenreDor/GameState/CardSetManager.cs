/*
 * Owns the player's deck for a run, tracks astral gem (orb) and dust counts, and draws random
 * sigils and card packs from a CardDatasetDefinition. Awake publishes the singleton and
 * initializes the dataset, so other code should use Instance only after that.
 * MarkArchetypeAsAllowed fills the archetype list that drives most random draws. GetSigils and
 * GetSigilsFromList first roll one rarity per requested card, then draw all cards of each distinct
 * rarity in a single call, then shuffle the result. Most random steps run inside
 * CardRewardManager.RNGContext scopes so they use the chosen randomness stream.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cysharp.Threading.Tasks;
using RenreDor.Ascension;
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using MoreMountains.Tools;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

namespace RenreDor.GameState
{
	public class CardSetManager : MonoBehaviour
	{
		/// <summary>
		/// Source of every sigil pool, pack table, signpost set and starting deck variant used
		/// below; Awake calls Initialize on it before anything reads it.
		/// </summary>
		[SerializeField]
		private CardDatasetDefinition cardDataset;

		/// <summary>
		/// Null until AssignCardSet runs, and AddCard, GetCardSetCopy and the other deck accessors
		/// dereference it, so a deck must be assigned first.
		/// </summary>
		private CardSetDefinition playerCardSet;

		/// <summary>
		/// Set in Awake, so if several instances wake, the last one to wake is what Instance refers
		/// to.
		/// </summary>
		public static CardSetManager Instance;

		public CardRewardManager cardRewardManager;

		public ShapeList enemyRandomizedShapes;

		public ShapeList mapRewardShapes;

		/// <summary>
		/// Order matters because archetypeSlot indexes this list. GetSigils with no forced
		/// archetype picks an index uniformly, so the list must not be empty at that point.
		/// </summary>
		private List<SigilArchetype> allowedArchetypes = new List<SigilArchetype>();

		public List<SigilDefinition.SigilReference> tutorialDeck = new List<SigilDefinition.SigilReference>();

		[SerializeField]
		public SigilDefinition.SigilReference unknownSigil;

		/// <summary>
		/// Awake replaces this event object, so listeners should subscribe only after Awake has
		/// run.
		/// </summary>
		public UnityEvent OnOrbCountUpdate = new UnityEvent();

		private int _currentOrbCount;

		private int _currentDustCount;

		public bool warmingInProgress;

		public bool rushDeckWarming;

		public int CurrentOrbCount
		{
			get
			{
				return _currentOrbCount;
			}
			// The sound plays only when the value goes up, but the log and the event fire on every
			// assignment, including one that leaves the value unchanged.
			set
			{
				if (_currentOrbCount < value)
				{
					AudioManager.Trigger(AudioTrigger.TriggerType.AstralGem_Acquired, false);
				}
				_currentOrbCount = value;
				Debug.Log($"Astral Gem Value: {_currentOrbCount}");
				OnOrbCountUpdate.Invoke();
			}
		}

		public int CurrentDustCount
		{
			get
			{
				return _currentDustCount;
			}
			set
			{
				// Until the orb has been seen in meta progression, dust changes are dropped
				// entirely and no event is raised.
				if (SaveUtility.metaProgressionData == null || !SaveUtility.metaProgressionData.hasSeenOrb)
				{
					return;
				}
				bool hasNoDustKey = false;
				AscensionData data = AscensionDataManager.GetData();
				if (data != null)
				{
					hasNoDustKey = data.HasAscensionKey(AscensionOption.AscensionKey.CombatReward_NoAstralDust);
				}
				_currentDustCount = value;
				// The threshold changes with the ascension key, but the wrap below always uses
				// modulo 3. Without the key, going from 2 to 3 dust gives 0 dust and one orb. With
				// the key, 5 dust stays 5, and 7 dust becomes 1 dust and one orb. A single set
				// never grants more than one orb, so setting 9 without the key gives 0 dust and
				// one orb.
				int threshold = (hasNoDustKey ? 6 : 3);
				if (_currentDustCount >= threshold)
				{
					_currentDustCount %= 3;
					Debug.Log("Generating an Orb from Dust");
					// The orb setter raises OnOrbCountUpdate itself, which is why the else branch
					// is the only place that raises it directly.
					CurrentOrbCount++;
				}
				else
				{
					OnOrbCountUpdate.Invoke();
				}
				Debug.Log($"Dust Value: {_currentDustCount}");
			}
		}

		/// <summary>
		/// Writing the backing field first makes the setter see an equal value, so no acquisition
		/// sound plays, but the log and the update event still fire.
		/// </summary>
		public void ForceOrbCount_Unsafe(int newOrbCount)
		{
			_currentOrbCount = newOrbCount;
			CurrentOrbCount = CurrentOrbCount;
		}

		public List<SigilDefinition> Debug_GetAllSigilsByCharacter(SigilArchetype sigilArchetype)
		{
			return cardDataset.GetAllSigilsByCharacter(sigilArchetype);
		}

		public CardDatasetDefinition Debug_Unsafe_GetCardDataset()
		{
			return cardDataset;
		}

		public static void Debug_PrintAllCardNames()
		{
			Debug.Log("Must in main gameplay scene to use this command!");
		}

		private void Awake()
		{
			Instance = this;
			OnOrbCountUpdate = new UnityEvent();
			cardDataset.Initialize();
		}

		public SigilDefinition GetSigilByRef(SigilDefinition.SigilReference reference)
		{
			return cardDataset.GetSafeSigilFromRef(reference);
		}

		public SigilDefinition GetUnsafeSigilByRef(SigilDefinition.SigilReference reference)
		{
			return cardDataset.GetUnsafeSigilFromRef(reference);
		}

		public List<SigilDefinition.SigilReference> GetUnsafeSigilRefsFromPack(CardPack pack)
		{
			return cardDataset.GetAllUnsafeSigilRefsFromPackCollection(pack);
		}

		/// <summary>
		/// A null key or a null pack list falls back to BasePack. A list with more than one pack
		/// only logs an error and still returns its first pack. An empty list makes First throw.
		/// </summary>
		public CardPack GetCardPackFromSigil(CardPackSigilDefintion sigilKey)
		{
			if (sigilKey == null)
			{
				Debug.LogError("ERROR: Sigil key is null");
				return CardPack.BasePack;
			}
			if (sigilKey.allowedCardPacks == null)
			{
				Debug.LogError("ERROR: Card Pack Sigil allowed packs is null");
				return CardPack.BasePack;
			}
			if (sigilKey.allowedCardPacks.GetCardPacks().Count != 1)
			{
				Debug.LogError("ERROR: Card Pack Sigil does not only contain 1 card pack! Attempting to use random index instead!");
			}
			return sigilKey.allowedCardPacks.GetCardPacks().First();
		}

		public async UniTask<CardSetDefinition> GetStartingDeck(SigilArchetype archetype)
		{
			return await cardDataset.GetStartingDeckSafeCopy(archetype);
		}

		/// <summary>
		/// With the default, the archetype replaces all earlier ones and becomes slot 0. Passing
		/// false appends it instead. Duplicates are not filtered, and a duplicate weighs that
		/// archetype more heavily in the uniform pick in GetSigils.
		/// </summary>
		public void MarkArchetypeAsAllowed(SigilArchetype archetype, bool clearPrevious = true)
		{
			if (clearPrevious)
			{
				allowedArchetypes.Clear();
			}
			allowedArchetypes.Add(archetype);
		}

		public void AssignCardSet(CardSetDefinition toAssignCardSet)
		{
			// Stores the result of Copy() rather than the caller's object, and marks every card in
			// it as acquired in the compendium.
			playerCardSet = toAssignCardSet.Copy();
			SaveUtility.SetCompendiumValues(playerCardSet.cards, SaveUtility.CompendiumnData.CompendiumnState.Aquired);
		}

		public CardSetDefinition GetCardSetCopy()
		{
			return playerCardSet.Copy();
		}

		/// <summary>
		/// Returns the live deck, so any edit to the result changes the run's deck directly.
		/// GetCardSetCopy returns a Copy() result instead.
		/// </summary>
		public CardSetDefinition GetUnsafePlayerCardSet()
		{
			return playerCardSet;
		}

		/// <summary>
		/// Adds count separate copies. The run stat grows by count, but the compendium is marked
		/// once. With count 0, no card is added and the stat grows by 0, yet the compendium entry
		/// is still marked.
		/// </summary>
		public void AddCard(SigilDefinition newCardSigil, int count = 1, bool trackForStats = true)
		{
			for (int i = 0; i < count; i++)
			{
				playerCardSet.cards.Add(newCardSigil.Copy(true, false));
			}
			if (trackForStats)
			{
				SaveUtility.unsafe_cachedRunData?.AddToStat_Run(RunSummary.StatType.CardsAcquired, count);
			}
			SaveUtility.SetCompendiumValue_Single(newCardSigil, SaveUtility.CompendiumnData.CompendiumnState.Aquired);
		}

		/// <summary>
		/// The reward table is keyed by the current player class's main archetype, or by
		/// overrideCharacter when one is given. The dictionary indexer throws if no table exists
		/// for that pair. The chosen options are mapped back to their CardPackSigilDefintion
		/// through cardPackLabelData.
		/// </summary>
		public List<CardPackSigilDefintion> GetPacksFromGroup(CardPackGroup packGroup, bool multichar, SigilArchetype overrideCharacter = SigilArchetype.None, int count = 1)
		{
			List<CardPackSigilDefintion> packs = new List<CardPackSigilDefintion>(count);
			SigilArchetype mainArchetype = SaveUtility.currentPlayerClass.GetMainArchetype();
			if (overrideCharacter != SigilArchetype.None)
			{
				mainArchetype = overrideCharacter;
			}
			CardPackSetKey key = new CardPackSetKey
			{
				characterFilter = mainArchetype,
				group = packGroup
			};
			CardPackRewardSet rewardSet = cardDataset.packRewardData[key];
			// ResetRarities runs on each table before its weights are read or drawn from.
			rewardSet.possiblePacks.ResetRarities();
			if (multichar)
			{
				// The multichar path builds a fresh table that merges every class's options for
				// the same group.
				CardPackRewardSet combinedSet = new CardPackRewardSet();
				foreach (PlayerClass playerClass in PlayerClass.AllClasses())
				{
					bool isMainClass = mainArchetype == playerClass.GetMainArchetype();
					CardPackSetKey classKey = new CardPackSetKey
					{
						characterFilter = playerClass.GetMainArchetype(),
						group = packGroup
					};
					CardPackRewardSet classSet = cardDataset.packRewardData[classKey];
					classSet.possiblePacks.ResetRarities();
					foreach (KeyValuePair<CardPackRewardOption, float> rarity in classSet.possiblePacks.rarities)
					{
						CardPackRewardOption option = rarity.Key;
						float weight = rarity.Value;
						if (isMainClass)
						{
							// The main class's options are still added, but with weight 0. For
							// example, a Persist run draws only from the other classes' packs.
							weight *= 0f;
						}
						combinedSet.possiblePacks.AddWeight(option, weight);
					}
				}
				rewardSet = combinedSet;
			}
			// BasePack is passed to SelectRandom as the option to avoid, so the base pack is kept
			// out of the draw.
			CardPackRewardOption avoid = new CardPackRewardOption
			{
				packType = CardPack.BasePack
			};
			using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
			{
				rewardSet.possiblePacks.SelectRandom(avoid, count).ForEach(delegate(CardPackRewardOption rewardOption)
				{
					packs.Add(cardDataset.cardPackLabelData[rewardOption.packType]);
				});
			}
			return packs;
		}

		/// <summary>
		/// Picks the archetype from one Random.value outside any RNG context, ignoring
		/// allowedArchetypes. Above 0.666 gives Glass, below 0.333 gives Burn, and anything else
		/// gives Persist, which is roughly a third each.
		/// </summary>
		public SigilDefinition GetRandomSigilByRarity(WeightedRandom<SigilDefinition.Rarity.rarityType> rarityDistribution = null, CardRewardManager.RandomnessTypes rngContext = CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts)
		{
			SigilArchetype forcedArchetype = SigilArchetype.Persist;
			float value = Random.value;
			if (value > 0.666f)
			{
				forcedArchetype = SigilArchetype.Glass;
			}
			else if (value < 0.333f)
			{
				forcedArchetype = SigilArchetype.Burn;
			}
			return GetSigil(rarityDistribution, forcedArchetype, rngContext);
		}

		public SigilDefinition GetSigilByArchetypeSlot(WeightedRandom<SigilDefinition.Rarity.rarityType> rarityDistribution = null, int archetypeSlot = 0)
		{
			// Returns null when the slot has no allowed archetype; otherwise it returns the first
			// element of the list.
			return GetSigilsByArchetypeSlot(rarityDistribution, archetypeSlot, 1)?[0];
		}

		public List<SigilDefinition> GetSigilsByArchetypeSlot(WeightedRandom<SigilDefinition.Rarity.rarityType> rarityDistribution = null, int archetypeSlot = 0, int count = 1)
		{
			// A slot at or past the end of allowedArchetypes yields null rather than an exception.
			if (archetypeSlot >= allowedArchetypes.Count)
			{
				return null;
			}
			return GetSigils(rarityDistribution, allowedArchetypes[archetypeSlot], count, CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts);
		}

		public SigilDefinition GetSigil(WeightedRandom<SigilDefinition.Rarity.rarityType> rarityDistribution, SigilArchetype forcedArchetype = SigilArchetype.None, CardRewardManager.RandomnessTypes rngContext = CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts)
		{
			return GetSigils(rarityDistribution, forcedArchetype, 1, CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts)[0];
		}

		public List<SigilDefinition> GetSigils(WeightedRandom<SigilDefinition.Rarity.rarityType> rarityDistribution, SigilArchetype forcedArchetype = SigilArchetype.None, int count = 1, CardRewardManager.RandomnessTypes rngContext = CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts)
		{
			List<SigilDefinition.Rarity> rarities = new List<SigilDefinition.Rarity>();
			for (int i = 0; i < count; i++)
			{
				// A supplied distribution is sampled with Common as its fallback value. Without
				// one, CardRewardManager decides the rarity.
				if (rarityDistribution != null)
				{
					using (CardRewardManager.RNGContext(rngContext))
					{
						rarities.Add(new SigilDefinition.Rarity
						{
							rarityVal = rarityDistribution.SelectRandom(SigilDefinition.Rarity.rarityType.Common)
						});
						continue;
					}
				}
				rarities.Add(cardRewardManager.GetRarity());
			}
			SigilArchetype sigilArchetype = forcedArchetype;
			if (sigilArchetype == SigilArchetype.None)
			{
				// This archetype choice uses Random.Range outside any RNG context. One archetype
				// serves all count cards.
				sigilArchetype = allowedArchetypes[Random.Range(0, allowedArchetypes.Count)];
			}
			List<SigilDefinition> sigils = new List<SigilDefinition>();
			foreach (SigilDefinition.Rarity rarity in rarities)
			{
				// The first occurrence of a rarity already drew every card needed for it, so later
				// occurrences are skipped. For example, [Common, Rare, Common] draws two Commons
				// in one call and one Rare in another.
				if (sigils.Any((SigilDefinition item) => item.rarity.rarityVal == rarity.rarityVal))
				{
					continue;
				}
				int matchCount = rarities.Count((SigilDefinition.Rarity item) => item.rarityVal == rarity.rarityVal);
				using (CardRewardManager.RNGContext(rngContext))
				{
					// Drawing all matchCount cards in one GetRandom call, rather than one at a
					// time, lets that call control repeats within a rarity. Each result is stored
					// as a Copy(true, false).
					foreach (SigilDefinition item in cardDataset.cards[sigilArchetype][rarity].GetRandom(matchCount, false))
					{
						sigils.Add(item.Copy(true, false));
					}
				}
			}
			using (CardRewardManager.RNGContext(rngContext))
			{
				// The shuffle keys each card on Random.value inside the RNG context, so the output
				// order does not follow the rarity grouping.
				return (from _ in sigils
					orderby Random.value
					select _).ToList();
			}
		}

		/// <summary>
		/// Works like GetSigils, but draws from a caller-supplied list bucketed into Common,
		/// Uncommon and Rare pools instead of from the dataset.
		/// </summary>
		public List<SigilDefinition> GetSigilsFromList(List<SigilDefinition> sourceList, WeightedRandom<SigilDefinition.Rarity.rarityType> rarityDistribution, int count = 1)
		{
			Dictionary<SigilDefinition.Rarity, CardSetDefinition> cardDataSubset = new Dictionary<SigilDefinition.Rarity, CardSetDefinition>
			{
				{
					new SigilDefinition.Rarity
					{
						rarityVal = SigilDefinition.Rarity.rarityType.Common
					},
					new CardSetDefinition()
				},
				{
					new SigilDefinition.Rarity
					{
						rarityVal = SigilDefinition.Rarity.rarityType.Uncommon
					},
					new CardSetDefinition()
				},
				{
					new SigilDefinition.Rarity
					{
						rarityVal = SigilDefinition.Rarity.rarityType.Rare
					},
					new CardSetDefinition()
				}
			};
			sourceList.ForEach(delegate(SigilDefinition sigil)
			{
				cardDataSubset[sigil.rarity].cards.Add(sigil);
			});
			List<SigilDefinition.Rarity> rarities = new List<SigilDefinition.Rarity>();
			for (int i = 0; i < count; i++)
			{
				SigilDefinition.Rarity rarity = new SigilDefinition.Rarity
				{
					rarityVal = SigilDefinition.Rarity.rarityType.Common
				};
				if (rarityDistribution != null)
				{
					using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
					{
						rarity = new SigilDefinition.Rarity
						{
							rarityVal = rarityDistribution.SelectRandom(SigilDefinition.Rarity.rarityType.Common)
						};
					}
				}
				else
				{
					rarity = cardRewardManager.GetRarity();
				}
				// Steps the rolled rarity value down until its bucket has cards or the value
				// reaches zero. For example, a Rare roll with no Rares in sourceList falls to the
				// next lower value that has cards. The value-zero bucket is used even if it is
				// empty.
				while (rarity.rarityVal != 0 && cardDataSubset[rarity].cards.IsNullOrEmpty())
				{
					rarity.rarityVal--;
				}
				rarities.Add(rarity);
			}
			List<SigilDefinition> sigils = new List<SigilDefinition>();
			foreach (SigilDefinition.Rarity requestedRarity in rarities)
			{
				if (sigils.Any((SigilDefinition item) => item.rarity.rarityVal == requestedRarity.rarityVal))
				{
					continue;
				}
				int matchCount = rarities.Count((SigilDefinition.Rarity item) => item.rarityVal == requestedRarity.rarityVal);
				using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
				{
					foreach (SigilDefinition item in cardDataSubset[requestedRarity].GetRandom(matchCount, false))
					{
						sigils.Add(item.Copy(true, false));
					}
				}
			}
			using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardsAndArtifacts))
			{
				return (from _ in sigils
					orderby Random.value
					select _).ToList();
			}
		}

		/// <summary>
		/// Walks the signpost pairs in shuffled order and takes the first pair where exactly one
		/// archetype is allowed. With only Persist allowed, the pair (Persist, Glass) qualifies and
		/// newArchetype becomes Glass. A pair with neither archetype allowed, or both allowed, is
		/// skipped. If nothing qualifies, the method returns null and newArchetype stays None.
		/// </summary>
		public SigilDefinition GetNewSignpostSigil(out SigilArchetype newArchetype)
		{
			newArchetype = SigilArchetype.None;
			CardSetDefinition signpostSet = null;
			KeyValuePair<(SigilArchetype, SigilArchetype), CardSetDefinition>[] entries = cardDataset.signpostCards.ToArray();
			entries.MMShuffle();
			for (int i = 0; i < entries.Length; i++)
			{
				KeyValuePair<(SigilArchetype, SigilArchetype), CardSetDefinition> entry = entries[i];
				if (!(allowedArchetypes.Contains(entry.Key.Item1) ^ allowedArchetypes.Contains(entry.Key.Item2)))
				{
					continue;
				}
				signpostSet = entry.Value;
				if (allowedArchetypes.Contains(entry.Key.Item1))
				{
					newArchetype = entry.Key.Item2;
				}
				else
				{
					newArchetype = entry.Key.Item1;
				}
				break;
			}
			if (signpostSet == null)
			{
				return null;
			}
			return signpostSet.GetRandom();
		}

		public SigilDefinition GetSignpostSigil(SigilArchetype archetypeOne, SigilArchetype archetypeTwo)
		{
			// Both key orders are tried because the pair may be stored either way round.
			if (cardDataset.signpostCards.TryGetValue((archetypeOne, archetypeTwo), out var value))
			{
				return value.GetRandom();
			}
			if (cardDataset.signpostCards.TryGetValue((archetypeTwo, archetypeOne), out var value2))
			{
				return value2.GetRandom();
			}
			Debug.LogError("Signpost Sigils Not Found!");
			return null;
		}

		public AshSigil GetAshSigil()
		{
			return cardDataset.ashRepresentation;
		}

		public SigilDefinition GetCurseSigil()
		{
			return cardDataset.curseRepresentation;
		}

		public List<int> AllPossibleStartingDecksForCharacter(PlayerClass characterClass)
		{
			return cardDataset.AllPossibleStartingDecksForCharacter(characterClass);
		}

		/// <summary>
		/// An unlocked starting card for any of the three classes counts as not locked, even if
		/// another class has it locked. The result is true only when some class lists the card as
		/// locked and none lists it as unlocked; a card that is no class's starting card gives
		/// false.
		/// </summary>
		public bool SigilIsLockedStartingCard(string internalName)
		{
			if (SigilIsUnlockedStartingCardForCharacter(internalName, new PlayerClass(PlayerClass.PlayerClassType.Persist)))
			{
				return false;
			}
			if (SigilIsUnlockedStartingCardForCharacter(internalName, new PlayerClass(PlayerClass.PlayerClassType.Glass)))
			{
				return false;
			}
			if (SigilIsUnlockedStartingCardForCharacter(internalName, new PlayerClass(PlayerClass.PlayerClassType.Burn)))
			{
				return false;
			}
			if (SigilIsLockedStartingCardForCharacter(internalName, new PlayerClass(PlayerClass.PlayerClassType.Persist)))
			{
				return true;
			}
			if (SigilIsLockedStartingCardForCharacter(internalName, new PlayerClass(PlayerClass.PlayerClassType.Glass)))
			{
				return true;
			}
			if (SigilIsLockedStartingCardForCharacter(internalName, new PlayerClass(PlayerClass.PlayerClassType.Burn)))
			{
				return true;
			}
			return false;
		}

		public bool SigilIsUnlockedStartingCardForCharacter(string internalName, PlayerClass characterClass)
		{
			foreach (SigilDefinition.SigilReference item in cardDataset.AllPossibleStartingCardsForCharacter(characterClass, excludeUnlocked: false, excludeLocked: true))
			{
				if (item.internalName == internalName)
				{
					return true;
				}
			}
			return false;
		}

		public bool SigilIsLockedStartingCardForCharacter(string internalName, PlayerClass characterClass)
		{
			foreach (SigilDefinition.SigilReference item in cardDataset.AllPossibleStartingCardsForCharacter(characterClass, excludeUnlocked: true, excludeLocked: false))
			{
				if (item.internalName == internalName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Uses the saved starting deck choice, but falls back to key 0 when the class is not in
		/// UnlockedClasses. Returns the replacement sigils of that variant, or an empty list when
		/// no variant matches.
		/// </summary>
		public List<SigilDefinition> GetCurrentAlternateStartingCardsForCharacter(PlayerClass.PlayerClassType playerClass)
		{
			int currentStartingDeckForCharacter = SaveUtility.metaProgressionData.GetCurrentStartingDeckForCharacter(playerClass);
			PlayerClass characterClass = new PlayerClass(playerClass);
			if (!SaveUtility.metaProgressionData.UnlockedClasses.Contains(characterClass))
			{
				currentStartingDeckForCharacter = 0;
			}
			if (!cardDataset.GetStartingDeckVariantForCharacter(characterClass, currentStartingDeckForCharacter, out var variant))
			{
				return new List<SigilDefinition>();
			}
			List<SigilDefinition> cards = new List<SigilDefinition>();
			foreach (CardDatasetDefinition.StartingDeckVariant.StartingCardReplacement replacement in variant.replacementList)
			{
				cards.Add(replacement.newSigil.GetSigilDefinition());
			}
			return cards;
		}

		public bool GetStartingDeckVariantForCharacter(PlayerClass playerClass, int startingDeckKey, out CardDatasetDefinition.StartingDeckVariant variant)
		{
			return cardDataset.GetStartingDeckVariantForCharacter(playerClass, startingDeckKey, out variant);
		}

		/// <summary>
		/// Rewrites runData's deck in place. Each card whose internal name matches a replacement's
		/// old sigil is swapped for a copy of the first matching new sigil. This uses the saved
		/// deck choice without the unlocked-class check that
		/// GetCurrentAlternateStartingCardsForCharacter applies.
		/// </summary>
		public void ApplyStartingDeckSubstitutions(SaveUtility.RunData runData)
		{
			PlayerClass playerClass = runData.playerClass;
			int currentStartingDeckForCharacter = SaveUtility.metaProgressionData.GetCurrentStartingDeckForCharacter(playerClass.playerType);
			CardDatasetDefinition.StartingDeckVariant variant;
			if (cardDataset.GetStartingDeckVariantForCharacter(playerClass, currentStartingDeckForCharacter, out variant))
			{
				for (int i = 0; i < runData.cardSet.cards.Count; i++)
				{
					SigilDefinition card = runData.cardSet.cards[i];
					int replacementIndex = variant.replacementList.FindIndex((CardDatasetDefinition.StartingDeckVariant.StartingCardReplacement item) => item.oldSigil.internalName == card._internalName);
					if (replacementIndex != -1)
					{
						SigilDefinition.SigilReference newSigil = variant.replacementList[replacementIndex].newSigil;
						SigilDefinition sigilDefinition = newSigil.GetSigilDefinition();
						// When the new sigil does not resolve to a definition, the original card
						// is kept.
						if (!(sigilDefinition == null))
						{
							runData.cardSet.cards[i] = sigilDefinition.Copy(true, false);
						}
					}
				}
			}
		}
	}
}
