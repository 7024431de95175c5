/*
 * A serializable list of sigil definitions that can be deep-copied or sampled at random. The
 * sampling returns random unlocked cards without repeats until the unlocked set runs out.
 */
using RenreDor.Sigils.Definitions;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace RenreDor.Cards {
    [System.Serializable]
    public class CardSetDefinition {
        public List<SigilDefinition> cards = new List<SigilDefinition>();

        public CardSetDefinition Copy() {
            CardSetDefinition copy = new CardSetDefinition();

            copy.cards = new List<SigilDefinition>();
            // Each sigil is copied through its own Copy, so changes to the copy do not touch this
            // set's definitions.
            cards.ForEach(card => copy.cards.Add(card.Copy()));

            return copy;
        }

        public SigilDefinition GetRandom() {
            // Random.Range with ints excludes the upper bound, so any index from 0 to Count - 1
            // can come up.
            return cards[Random.Range(0, cards.Count)];
        }

        /// <summary>
        /// Lazy iterator that draws without replacement from non-null, unlocked cards and refills
        /// once they run out. With 3 unlocked cards and count 5, the first 3 are distinct and the
        /// last 2 may repeat earlier ones.
        /// </summary>
        public IEnumerable<SigilDefinition> GetRandom(int count, bool ignoreMastery = false) {
            var cardsCopy = new List<SigilDefinition>(cards);
            cardsCopy.RemoveAll(card => card == null || !MasteryManager.SigilIsUnlocked(card._internalName));

            for (int i = 0; i < count; i++) {
                if (cardsCopy.Count == 0) {
                    Debug.LogWarning("WARNING: Ran out of cards for random pick, duplicates may be shown!");

                    cardsCopy = new List<SigilDefinition>(cards);
                    cardsCopy.RemoveAll(card => card == null || !MasteryManager.SigilIsUnlocked(card._internalName));
                }

                int indexToPull = Random.Range(0, cardsCopy.Count);

                yield return cardsCopy[indexToPull];

                cardsCopy.RemoveAt(indexToPull);
            }
        }
    }
}
