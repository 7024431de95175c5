/*
 * Holds the card, starter-deck and pack data as a ScriptableObject asset, and builds per-archetype
 * working copies of starter decks in the background. Initialize queues the startup archetypes and
 * starts WarmDecks, which copies each queued deck a few cards per frame into starterDeckCopies.
 * GetStartingDeckSafeCopy queues its archetype, sets a rush flag on CardSetManager that stops the
 * per-frame yields, and waits until warmingInProgress clears before it reads the copy. The other
 * getters read the serialized dictionaries directly, and alternate starter decks are addressed by
 * 1-based variant keys.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Cards;
using RenreDor.Sigils.Definitions;
using RenreDor.Shared;
using Sirenix.OdinInspector;
using BrivoTro.Utilities;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static RenreDor.Sigils.Definitions.CardPackSigilDefintion;
using static RenreDor.Sigils.Definitions.SigilDefinition;

namespace RenreDor.GameState
{
    [CreateAssetMenu(fileName = "CardDataset", menuName = "Card Set/Dataset", order = 4)]
    public class CardDatasetDefinition : SerializedScriptableObject
    {
        [Space]
        [SerializeField] public AshSigil ashRepresentation;
        [SerializeField] public SigilDefinition curseRepresentation;

        public Dictionary<SigilArchetype, CardSetDefinition> starterDecks_RawAccess = new Dictionary<SigilArchetype, CardSetDefinition>();
        public Dictionary<SigilArchetype, List<StartingDeckVariant>> alternateStarter_ReplacementMap = new Dictionary<SigilArchetype, List<StartingDeckVariant>>();
        [System.Serializable] public struct StartingDeckVariant
        {
            public List<StartingCardReplacement> replacementList;
            [System.Serializable]
            public struct StartingCardReplacement
            {
                public SigilReference oldSigil;
                public SigilReference newSigil;
            }
        }
        /// <summary>
        /// Warmed working copies by archetype, and the queue of archetypes still to be copied;
        /// WarmDecks drains that queue.
        /// </summary>
        private Dictionary<SigilArchetype, CardSetDefinition> starterDeckCopies = new Dictionary<SigilArchetype, CardSetDefinition>();
        private HashSet<SigilArchetype> starterDeckNeedingWarming = new HashSet<SigilArchetype>();
        /// <summary>
        /// The archetypes that Initialize queues for warming.
        /// </summary>
        private HashSet<SigilArchetype> starterDecksStartupWarming = new HashSet<SigilArchetype>() { SigilArchetype.Persist, SigilArchetype.Glass, SigilArchetype.Burn };

        public Dictionary<CardPack, List<SigilReference>> cardPackContentsData = new Dictionary<CardPack, List<SigilReference>>();
        public Dictionary<CardPack, CardPackSigilDefintion> cardPackLabelData = new Dictionary<CardPack, CardPackSigilDefintion>();
        public Dictionary<SigilArchetype, Dictionary<Rarity, CardSetDefinition>> cards = new Dictionary<SigilArchetype, Dictionary<Rarity, CardSetDefinition>>();
        [SerializeField] public Dictionary<CardPackSetKey, CardPackRewardSet> packRewardData = new Dictionary<CardPackSetKey, CardPackRewardSet>();
        public Dictionary<(SigilArchetype, SigilArchetype), CardSetDefinition> signpostCards = new Dictionary<(SigilArchetype, SigilArchetype), CardSetDefinition>();
        public Dictionary<SigilReference, SigilDefinition> sigilRefMap = new Dictionary<SigilReference, SigilDefinition>();

        #region Getters
        /// <summary>
        /// Returns a copy with its card-source link cleared; null when the reference has no entry.
        /// </summary>
        public SigilDefinition GetSafeSigilFromRef(SigilReference reference)
        {
            if (sigilRefMap.TryGetValue(reference, out SigilDefinition def))
            {
                return def.Copy(clearSigilSource: true);
            }

            return null;
        }
        /// <summary>
        /// Returns the shared asset instance, so changes to it alter the dataset itself; returns
        /// null when the reference has no entry.
        /// </summary>
        public SigilDefinition GetUnsafeSigilFromRef(SigilReference reference)
        {
            if (sigilRefMap.TryGetValue(reference, out SigilDefinition def))
            {
                return def;
            }

            return null;
        }
        public List<SigilReference> GetAllUnsafeSigilRefsFromPackCollection(CardPack cardPack)
        {
            List<SigilReference> cardrefs = new List<SigilReference>();
            // TryGetValue overwrites cardrefs, so a pack with no entry yields null rather than the
            // empty list.
            cardPackContentsData.TryGetValue(cardPack, out cardrefs);
            return cardrefs;
        }
        #endregion
        #region Runtime Warming code
        /// <summary>
        /// Number of card copies made before yielding a frame. For example, a 10-card deck yields
        /// after cards 2, 4, 6, 8 and 10, which is five frames plus the first frame WarmDecks
        /// always waits.
        /// </summary>
        const int warmedCardsPerFrame = 2;
        public void Initialize()
        {
            starterDeckNeedingWarming = new HashSet<SigilArchetype>(starterDecksStartupWarming);
            StartWarmingDecks();
        }

        public async UniTask<CardSetDefinition> GetStartingDeckSafeCopy(SigilArchetype archetype)
        {
            Debug.Log($"Getting Safe copy of {archetype}");
            // Add succeeds whenever the archetype is not already queued, including when it was
            // warmed earlier. In that case WarmDecks replaces the stored copy with a new one, and
            // a copy returned earlier is left untouched.
            if (starterDeckNeedingWarming.Add(archetype))
            {
                // If a warm is already running, nothing new starts here; the running loop checks
                // the queue count again and picks up the added archetype.
                StartWarmingDecks();
                // WarmDecks yields a frame before it copies anything, so wait for the pending
                // decks to finish before the lookup.
                await ForceWarmingCompletion();
                return starterDeckCopies[archetype];

            }
            Debug.Log($"Forcing Card Warming Completion!");
            await ForceWarmingCompletion();
            return starterDeckCopies[archetype];
        }
        private void StartWarmingDecks()
        {
            // The in-progress flag lives on CardSetManager, so only one WarmDecks loop runs at a
            // time.
            if (!CardSetManager.Instance.warmingInProgress)
            {
                Debug.Log("Warming Decks");
                WarmDecks().Forget();
            }
        }
        async private UniTask WarmDecks()
        {
            CardSetManager.Instance.warmingInProgress = true;
            // This runs synchronously before the first await, so a rush requested by
            // ForceWarmingCompletion just after the start is not cleared.
            CardSetManager.Instance.rushDeckWarming = false;
            await UniTask.NextFrame();

            while (starterDeckNeedingWarming.Count > 0)
            {
                // A HashSet has no defined order, so decks are warmed in whatever order
                // enumeration gives.
                SigilArchetype currentWarmTarget = starterDeckNeedingWarming.ElementAt(0);

                // Any earlier copy is dropped first, and the new copy is registered before it is
                // filled. A reader that did not wait for completion could therefore see a partial
                // deck.
                starterDeckCopies.Remove(currentWarmTarget);
                CardSetDefinition cardSetCopy = new CardSetDefinition();
                // Every archetype that is warmed needs an entry in starterDecks_RawAccess, or this
                // lookup throws.
                cardSetCopy.cards.Capacity = starterDecks_RawAccess[currentWarmTarget].cards.Count;
                starterDeckCopies.Add(currentWarmTarget, cardSetCopy);

                int warmedCycleCount = 0;
                foreach (SigilDefinition c in starterDecks_RawAccess[currentWarmTarget].cards)
                {
                    cardSetCopy.cards.Add(c.Copy(clearSigilSource: true));
                    warmedCycleCount++;
                    // Once rushDeckWarming is set, the rest of the work runs without yielding.
                    if (!CardSetManager.Instance.rushDeckWarming && warmedCycleCount >= warmedCardsPerFrame) 
                    {
                        warmedCycleCount = 0;
                        await UniTask.NextFrame();
                    }
                }
                // The archetype leaves the queue only after all its cards are copied.
                starterDeckNeedingWarming.Remove(currentWarmTarget);
            }
            CardSetManager.Instance.warmingInProgress = false;
            Debug.Log("Deck Warming Complete");
        }
          async private UniTask ForceWarmingCompletion()
        {
            // Removes the per-frame throttle, then polls until WarmDecks clears warmingInProgress
            // at the end of its loop.
            CardSetManager.Instance.rushDeckWarming = true;
                await STasync.WaitUntil(() =>
                {
                    return !CardSetManager.Instance.warmingInProgress;
                });
                Debug.Log("ForceWarmingComplete");
        }
        #endregion

        #region Getting Decks
        /// <summary>
        /// Merges the starter deck with every rarity set for the archetype into a HashSet, so cards
        /// repeated across sets appear once. It returns the shared definitions, not copies, and
        /// throws if the archetype is missing from either dictionary.
        /// </summary>
        public List<SigilDefinition> GetAllSigilsByCharacter(SigilArchetype characterArchetype)
        {
            HashSet<SigilDefinition> knownSigils = new HashSet<SigilDefinition>();

            foreach(SigilDefinition c in starterDecks_RawAccess[characterArchetype].cards)
            {
                knownSigils.Add(c);
            }

            foreach(CardSetDefinition set in cards[characterArchetype].Values)
            {
                foreach (SigilDefinition card in set.cards)
                {
                    knownSigils.Add(card);
                }
            }

            return knownSigils.ToList();
        }
        /// <summary>
        /// Lists 1-based variant keys. For example, three alternate decks give [1, 2, 3]. Key 0
        /// stands for the unmodified starter deck and is never listed.
        /// </summary>
        public List<int> AllPossibleStartingDecksForCharacter(PlayerClass characterClass)
        {
            List<int> variants = new List<int>();
            if (!alternateStarter_ReplacementMap.ContainsKey(characterClass.GetMainArchetype()))
            {
                return variants;
            }
            for (int i = 0; i < alternateStarter_ReplacementMap[characterClass.GetMainArchetype()].Count; i++)
            {
                variants.Add(i + 1);
            }
            return variants;
        }

        #nullable enable
        /// <summary>
        /// lockedOnly fills the excludeUnlocked slot, so when it is true only cards from
        /// still-locked variants are produced. Results come lazily in Persist, Glass, Burn order
        /// and may contain repeats.
        /// </summary>
        public IEnumerable<SigilReference> AllPossibleStartingCards(bool lockedOnly = false)
        {
            foreach(SigilReference r in AllPossibleStartingCardsForCharacter(new PlayerClass(PlayerClass.PlayerClassType.Persist), lockedOnly))
            {
                yield return r;
            }
            
            foreach (SigilReference r in AllPossibleStartingCardsForCharacter(new PlayerClass(PlayerClass.PlayerClassType.Glass), lockedOnly))
            {
                yield return r;
            }
            
            foreach (SigilReference r in AllPossibleStartingCardsForCharacter(new PlayerClass(PlayerClass.PlayerClassType.Burn), lockedOnly))
            {
                yield return r;
            }
        }

        public IEnumerable<SigilReference> AllPossibleStartingCardsForCharacter(PlayerClass characterClass, 
            bool excludeUnlocked = false, bool excludeLocked = false)
        {
            foreach (int possibleDeck in AllPossibleStartingDecksForCharacter(characterClass))
            {
                // Unlocked variants are skipped when excludeUnlocked is true, and locked ones when
                // excludeLocked is true. When both are set, nothing is produced.
                if (SaveUtility.metaProgressionData.AlternateStartingDeckIsUnlocked(characterClass.playerType, possibleDeck))
                {
                    if (excludeUnlocked) continue;
                }
                else if(excludeLocked) continue;
                
                if (GetStartingDeckVariantForCharacter(characterClass, possibleDeck, out StartingDeckVariant dVariant))
                {
                    foreach (var swap in dVariant.replacementList)
                    {
                        // Only the replacement cards are produced; the cards they swap out are
                        // not.
                        yield return swap.newSigil;
                    }
                }   
            }
        }
        #nullable disable

        /// <summary>
        /// Valid keys run from 1 to the variant count. For example, with one variant, key 2 fails
        /// the count check and returns false with a default variant. Key 0 always returns false.
        /// </summary>
        public bool GetStartingDeckVariantForCharacter(PlayerClass characterClass, int variantKey, out StartingDeckVariant variant)
        {
            if (variantKey == 0)
            {
                variant = default(StartingDeckVariant);
                return false;
            }
            SigilArchetype archetype = characterClass.GetMainArchetype();
            if (!alternateStarter_ReplacementMap.ContainsKey(archetype))
            {
                variant = default(StartingDeckVariant);
                return false;
            }
            if (alternateStarter_ReplacementMap[archetype].Count < variantKey)
            {
                variant = default(StartingDeckVariant);
                return false;
            }
            variant = alternateStarter_ReplacementMap[archetype][variantKey - 1];
            return true;
        }



        #endregion
    }
}
