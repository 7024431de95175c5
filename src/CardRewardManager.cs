/*
 * Rolls the rarity of card rewards and keeps a separate, repeatable Unity random stream for each
 * randomness category. Each category's Random.State sits in a dictionary. InitializeRNGState seeds
 * a category from its name, the run seed, the night number and a context value, then puts the
 * global state back. Inside a using block on RNG, the category's stream is swapped into Unity's
 * global Random, then saved and swapped out on Dispose. GetRarity draws inside such a block and
 * raises the rare chance after each miss, and UpdateAct must run first to pick the act's rarity
 * distribution.
 */
using System;
using System.Collections.Generic;
using RenreDor.GameState;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using RenreDor.Ascension;
using RenreDor.Items;
using System.Linq;
using Random = UnityEngine.Random;

public class CardRewardManager : MonoBehaviour
{
	[SerializeField]
	private CardRewardManager.RarePullParameters rarePullParameters;
	[SerializeField]
	private CardRewardManager.RarePullParameters demoRarePullParameters;
	/// <summary>
	/// Read by GetRarity and GetStartingRareLikelyhood; Awake fills it from rarePullParameters.
	/// </summary>
	private CardRewardManager.RarePullParameters activeParameters;
	/// <summary>
	/// The single slot for the global state saved before a stream swap and restored after it.
	/// </summary>
	private Random.State oldRandomState;
	[SerializeField]
	private WeightedRandom<SigilDefinition.Rarity> baseRarities = new WeightedRandom<SigilDefinition.Rarity>(null);
	[SerializeField]
	private List<CardRewardManager.ActRarityPair> raritiesPerAct = new List<CardRewardManager.ActRarityPair>();
	/// <summary>
	/// Set only by UpdateAct, so the non-rare path of GetRarity needs UpdateAct to have run first.
	/// </summary>
	private WeightedRandom<SigilDefinition.Rarity> currentRarityLikelihood;
	public Act currentAct { get; private set; }
	public bool completedTutorialThisRun;

	[Serializable]
	public struct ActRarityPair
	{
		public Act act;
		public WeightedRandom<SigilDefinition.Rarity> rarityDistribution;
	}

	/// <summary>
	/// Matches acts by actDepth, not by reference, and the first matching pair wins. If no pair
	/// matches, it falls back to baseRarities and logs the depth.
	/// </summary>
	public void UpdateAct(Act act)
	{
		currentAct = act;
		foreach (CardRewardManager.ActRarityPair actRarityPair in raritiesPerAct)
		{
			if (actRarityPair.act.actDepth == act.actDepth)
			{
				this.currentRarityLikelihood = actRarityPair.rarityDistribution.Copy();
				return;
			}
		}
		this.currentRarityLikelihood = this.baseRarities.Copy();
		Debug.Log("Hitting fallback rarity distribution for CardRewardManager. Act with depth " + act.actDepth + " not serialized.");
	}

	private void Awake()
	{
		this.SetInitialRareParameters();
		// Weights are applied here so that the distributions are ready before UpdateAct takes one
		// of them.
		this.baseRarities.ApplySerializedWeights();
		foreach (CardRewardManager.ActRarityPair actRarityPair in this.raritiesPerAct)
		{
			actRarityPair.rarityDistribution.ApplySerializedWeights();
		}
		// Gives oldRandomState a real value before any swap happens.
		this.oldRandomState = Random.state;
	}

	private void SetInitialRareParameters()
	{
		this.activeParameters = this.rarePullParameters;
	}

	public void OnBeforeRandomness_Arbitrary(CardRewardManager.RandomnessTypes type)
	{
		this.oldRandomState = Random.state;
		Random.state = this.GetRNGState(type);
	}

	public void OnAfterRandomness_Arbitrary(CardRewardManager.RandomnessTypes type)
	{
		// The stream is saved before the global state is restored. In the other order, the stored
		// stream would lose the draws just made and hold the caller's state instead.
		this.SetRNGState(type, Random.state);
		Random.state = this.oldRandomState;
	}

	public List<SigilDefinition.Rarity> GetRaritySequence(int count)
	{
		List<SigilDefinition.Rarity> rarities = new List<SigilDefinition.Rarity>();
		for (int i = 0; i < count; i++)
		{
			rarities.Add(this.GetRarity());
		}
		return rarities;
	}

	public SigilDefinition.Rarity GetRarity()
	{
		bool lessRares = AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_LessRares);
		using (CardRewardManager.RNGContext(CardRewardManager.RandomnessTypes.Rewards_CardRarity))
		{
			// This is a pity counter: each miss adds the increase, and a hit resets it. With a
			// start of 0.05 and an increase of 0.02, three misses raise the chance to 0.11.
			if (Random.value < this.currentRareLikelihood)
			{
				SigilDefinition.Rarity result = new SigilDefinition.Rarity
				{
					rarityVal = SigilDefinition.Rarity.rarityType.Rare
				};
				// The chance is reset only when it is above the base, so a value already at or
				// below the base is left as it is.
				if (this.currentRareLikelihood > this.activeParameters.baseRareLikelihood)
				{
					this.currentRareLikelihood = this.activeParameters.baseRareLikelihood;
					Debug.Log(string.Format("Reseting Rarity Rate to: {0}", this.currentRareLikelihood));
				}
				return result;
			}
			float rareIncrease = this.activeParameters.rareLikelihoodIncreasePerRoll;
			if (lessRares)
			{
				// With the less-rares key, an increase of 0.02 becomes 0.01 per miss.
				rareIncrease *= 0.5f;
			}
			this.currentRareLikelihood += rareIncrease;
			Debug.Log(string.Format("Incrementing Rarity Rate to: {0}", this.currentRareLikelihood));
			SigilDefinition.Rarity rarity = this.currentRarityLikelihood.SelectRandomUnsafe();
			// Because of short-circuiting, the extra Random.value is drawn only for an uncommon
			// under the key, so the number of draws taken from the stream varies.
			if (lessRares && rarity.rarityVal == SigilDefinition.Rarity.rarityType.Uncommon && Random.value < 0.15f)
			{
				rarity = new SigilDefinition.Rarity
				{
					rarityVal = SigilDefinition.Rarity.rarityType.Common
				};
			}
			// This runs after the demotion, so an uncommon demoted to common can still be upgraded
			// back to uncommon. The upgrade roll is drawn for every rarity, but only common (25%)
			// and uncommon (12.5%) change, by one step, and the item visuals fire only on an
			// upgrade.
			if (ItemDataManager.GetCurrentItems().items.Contains(ItemKey.IncreasedRarityInCombatRewards))
			{
				float upgradeRoll = Random.value;
				switch (rarity.rarityVal)
				{
				case SigilDefinition.Rarity.rarityType.Common:
					if (upgradeRoll < 0.25f)
					{
						rarity = new SigilDefinition.Rarity
						{
							rarityVal = SigilDefinition.Rarity.rarityType.Uncommon
						};
						ItemDataManager.ActivateItemVisuals(ItemKey.IncreasedRarityInCombatRewards);
					}
					break;
				case SigilDefinition.Rarity.rarityType.Uncommon:
					if (upgradeRoll < 0.125f)
					{
						rarity = new SigilDefinition.Rarity
						{
							rarityVal = SigilDefinition.Rarity.rarityType.Rare
						};
						ItemDataManager.ActivateItemVisuals(ItemKey.IncreasedRarityInCombatRewards);
					}
					break;
				}
			}
			return rarity;
		}
	}

	public float GetStartingRareLikelyhood()
	{
		return this.activeParameters.startingRareLikelihood;
	}

	/// <summary>
	/// Use it as using (RNGContext(type)) { ... }. The swap goes through
	/// CardSetManager.Instance.cardRewardManager, not through the instance calling it.
	/// </summary>
	public static CardRewardManager.RNG RNGContext(CardRewardManager.RandomnessTypes type)
	{
		return new CardRewardManager.RNG(type);
	}

	public Random.State GetRNGState(CardRewardManager.RandomnessTypes type)
	{
		// A category that was never initialized gets the current global state, with a warning, so
		// its draws are not tied to the run seed.
		if (!this.rngValues.ContainsKey(type))
		{
			Debug.LogWarning(string.Format("Warning! RNG State did not contain value {0}, replacing with default seed but may cause errors!", type));
			this.rngValues.Add(type, Random.state);
		}
		return this.rngValues[type];
	}

	public void SetRNGState(CardRewardManager.RandomnessTypes type, Random.State state)
	{
		if (!this.rngValues.ContainsKey(type))
		{
			this.rngValues.Add(type, state);
			return;
		}
		this.rngValues[type] = state;
	}

	public void InitializeRNGState(CardRewardManager.RandomnessTypes type, int runSeed, int nightNumber, int context = 0)
	{
		this.oldRandomState = Random.state;
		// For example, the seed string is "Rewards_CardRarity|1234|3|0", because the enum formats
		// as its name, and its hash becomes the integer seed.
		Random.InitState(string.Format("{0}|{1}|{2}|{3}", new object[]
		{
			type,
			runSeed,
			nightNumber,
			context
		}).GetHashCode());
		this.SetRNGState(type, Random.state);
		// Restores the caller's global state, so seeding has no effect on code running outside the
		// streams.
		Random.state = this.oldRandomState;
	}

	public void InitializeAllRNGStates(int runSeed, int nightNumber, int context = 0)
	{
		// Enum.GetValues covers all six categories, including the explicitly numbered ones.
		foreach (CardRewardManager.RandomnessTypes type in Enum.GetValues(typeof(CardRewardManager.RandomnessTypes)))
		{
			this.InitializeRNGState(type, runSeed, nightNumber, context);
		}
	}

	public void InitializeAllRNGStates()
	{
		// The encounter count loaded so far is used as the night number.
		this.InitializeAllRNGStates(SaveUtility.unsafe_cachedRunData.runSeed, EncounterSetManager.Instance.encountersLoaded, 0);
	}

	/// <summary>
	/// Carries over between calls and starts at 0.05 until the first roll changes it.
	/// </summary>
	public float currentRareLikelihood = 0.05f;
	private Dictionary<CardRewardManager.RandomnessTypes, Random.State> rngValues = new Dictionary<CardRewardManager.RandomnessTypes, Random.State>();

	public enum RandomnessTypes
	{
		Combat_CardOrdering,
		Combat_Other,
		Combat_EnemyLogic,
		Combat_EnemyEffects,
		/// <summary>
		/// Set explicitly to 10, which makes Rewards_CardRarity 11.
		/// </summary>
		Rewards_CardsAndArtifacts = 10,
		Rewards_CardRarity
	}

	[Serializable]
	public struct RarePullParameters
	{
		public float startingRareLikelihood;
		public float baseRareLikelihood;
		public float rareLikelihoodIncreasePerRoll;
	}

	public class RNG : IDisposable
	{
		public RNG(CardRewardManager.RandomnessTypes type)
		{
			CardSetManager.Instance.cardRewardManager.OnBeforeRandomness_Arbitrary(type);
			this.type = type;
		}

		public void Dispose()
		{
			CardSetManager.Instance.cardRewardManager.OnAfterRandomness_Arbitrary(this.type);
		}

		private CardRewardManager.RandomnessTypes type;
	}
}
