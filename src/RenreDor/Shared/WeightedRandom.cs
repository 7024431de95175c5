/*
 * Provides weighted random picking and a pre-generated sequence built on it. WeightedRandom keeps
 * runtime weights in a dictionary that can be seeded from an inspector-serialized list, and picks
 * by walking a normalized cumulative distribution. WeightedRandomSequence turns those weights into
 * a shuffled pool whose item counts follow the probabilities. It hands items out from the front
 * and appends freshly generated batches whenever the pool drops below a minimum, so draws track
 * the weights more evenly than independent picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Random = UnityEngine.Random;

namespace RenreDor.Shared
{
    [Serializable]
    public class WeightedRandom<T>
    {
        [Serializable]
        public struct WeightedRandomPair<U>
        {
            public U value;
            public float weight;
        }

        [SerializeField]
        List<WeightedRandom<T>.WeightedRandomPair<T>> itemWeights;

        [NonSerialized]
        public Dictionary<T, float> rarities;

        /// <summary>
        /// Copies only the dictionary: the copy's itemWeights start empty, so calling ResetRarities
        /// on a copy leaves it with no weights.
        /// </summary>
        public WeightedRandom<T> Copy()
        {
            return new WeightedRandom<T>(rarities);
        }

        public WeightedRandom(Dictionary<T, float> rarities = null)
        {
            // Because the list is reset here, the ApplySerializedWeights call below adds no
            // serialized weights during construction.
            itemWeights = new List<WeightedRandomPair<T>>();

            if (rarities != null)
            {
                this.rarities = new Dictionary<T, float>(rarities);
            }
            else
            {
                this.rarities = new Dictionary<T, float>();
            }

            ApplySerializedWeights();
        }

        public void ResetRarities()
        {
            // Discards runtime changes and rebuilds rarities purely from the serialized list.
            rarities = null;
            ApplySerializedWeights();
        }

        public void ApplySerializedWeightsIfEmpty()
        {
            if (rarities == null || rarities.Count == 0)
            {
                ApplySerializedWeights();
            }
        }

        /// <summary>
        /// Adds on top of the existing weights: calling it twice doubles every serialized weight,
        /// and duplicate values in the list are summed.
        /// </summary>
        public void ApplySerializedWeights()
        {
            if (rarities == null) 
            {
                rarities = new Dictionary<T, float>();
            }

            rarities.EnsureCapacity(itemWeights.Count + rarities.Keys.Count);
            foreach (var pair in itemWeights)
            {
                AddWeight(pair.value, pair.weight);
            }
        }

        public void AddWeight(T key, float additionalWeight)
        {
            if (rarities.ContainsKey(key))
            {
                rarities[key] += additionalWeight;
            }
            else
            {
                rarities.Add(key, additionalWeight);
            }
        }

        public void RemoveKey(T key)
        {
            if (rarities.ContainsKey(key))
            {
                rarities.Remove(key);
            }
        }

        public float CalculateProbability(T key)
        {
            // Weights a:1, b:3 give b a probability of 3 / 4 = 0.75; a missing key throws from the
            // dictionary indexer.
            return rarities[key] / CalculateTotalWeights();
        }

        public float CalculateTotalWeights()
        {
            float totalWeight = 0;
            foreach (var weight in rarities.Values)
            {
                totalWeight += weight;
            }

            return totalWeight;
        }

        /// <summary>
        /// Draws without replacement from a fresh copy, lazily as the sequence is enumerated. Once
        /// the copy is empty, every further item is defaultValue; for example, keys a and b with
        /// count 3 yield both keys in random order, then defaultValue.
        /// </summary>
        public IEnumerable<T> SelectRandom(T defaultValue, int count)
        {
            WeightedRandom<T> copy = Copy();
            for (int i = 0; i < count; i++)
            {
                T selection = copy.SelectRandom(defaultValue);
                copy.RemoveKey(selection);
                yield return selection;
            }
        }

        public T SelectRandom(T defaultValue = default)
        {
            if (rarities == null || rarities.Count == 0)
            {
                return defaultValue;
            }
            else
            {
                return SelectRandomUnsafe();
            }
        }

        /// <summary>
        /// Requires at least one key; with none, the final keys[keys.Length - 1] index is out of
        /// range.
        /// </summary>
        public T SelectRandomUnsafe()
        {

            float[] distribution = new float[rarities.Count];
            T[] keys = new T[rarities.Count];

            int i = 0;
            float total = 0;
            foreach (var k in rarities.Keys)
            {
                keys[i] = k;
                // Builds a running sum: weights a:1, b:3 become [1, 4], and dividing by the total
                // below gives [0.25, 1].
                distribution[i] = rarities[k] + total;
                total = distribution[i];
                i++;
            }

            for (int j = 0; j < distribution.Length; j++)
            {
                distribution[j] /= total;
                if (j == distribution.Length - 1)
                {
                    // The last bound is forced above 1 so that a roll of exactly 1 (Random.value
                    // can return 1) or float rounding still lands on the last key. For example, a
                    // roll of 0.3 against [0.25, 1.1] picks b.
                    distribution[j] = 1.1f;
                }
            }


            float rand = Random.value;
            for (int j = 0; j < distribution.Length; j++)
            {
                if (rand <= distribution[j])
                {
                    return keys[j];
                }
            }

            return keys[keys.Length - 1];
        }
    }

    [Serializable]
    public class WeightedRandomSequence<T>
    {

        [SerializeField]
        WeightedRandom<T> weights = new WeightedRandom<T>();
        [SerializeField]
        int startingPoolSize = 20;
        [SerializeField]
        int minimumPoolSize = 10;
        [SerializeField]
        int poolInjectionSize = 10;

        /// <summary>
        /// Not serialized; it is created in the constructor and topped up by Pop and UpdateOptions.
        /// </summary>
        List<T> pool = new List<T>();

        public WeightedRandomSequence(
             WeightedRandom<T> weights = null,
            int startingPoolSize = -1,
            int poolInjectionSize = -1,
            int minimumPoolSize = -1,
            List<T> startingPool = null
            )
        {
            // Weights are added into the field's own instance, which the field initializer created
            // before this body runs; an empty source is first filled from its serialized list.
            if (weights != null)
            {
                if (weights.rarities == null || weights.rarities.Count == 0) 
                {
                    weights.ApplySerializedWeights();
                }
                foreach (var k in weights.rarities.Keys)
                {
                    this.weights.AddWeight(k, weights.rarities[k]);
                }
            }

            // -1 keeps the serialized default for each size.
            this.startingPoolSize = startingPoolSize == -1 ? this.startingPoolSize : startingPoolSize;
            this.poolInjectionSize = poolInjectionSize == -1 ? this.poolInjectionSize : poolInjectionSize;
            this.minimumPoolSize = minimumPoolSize == -1 ? this.minimumPoolSize : minimumPoolSize;

            if (startingPool != null)
            {
                foreach (var item in startingPool)
                {
                    pool.Add(item);
                }
            }

            // A short starting pool is topped up with generated items, but a starting pool already
            // at or above startingPoolSize is discarded and replaced by a freshly generated pool
            // of that size.
            if (pool.Count < this.startingPoolSize)
            {
                pool.AddRange(GeneratePool(this.startingPoolSize - pool.Count));
            }
            else
            {
                pool = GeneratePool(this.startingPoolSize);
            }

            Shuffle();
        }

        public void UpdateOptions(WeightedRandom<T> weights = null, int poolInjectionSize = -1, int minimumPoolSize = -1)
        {
            if (weights != null)
            {
                this.weights = weights.Copy();
            }

            if (poolInjectionSize != -1)
            {
                this.poolInjectionSize = poolInjectionSize;
            }

            if (minimumPoolSize != -1)
            {
                this.minimumPoolSize = minimumPoolSize;

                // The pool is topped up at once, and items already in it keep the weights they
                // were generated with.
                while (pool.Count < minimumPoolSize)
                {
                    AddNewPoolInjection();
                }
            }
        }

        List<T> GeneratePool(int size)
        {
            WeightedRandom<T> safetyRandom = new();
            List<T> nextPool = new List<T>();

            // Each key first gets floor(probability × size) copies, and its fractional remainder
            // becomes its weight in a second draw without replacement. For example, three equal
            // keys with size 10 give raw 3.33 each, so 9 items; one more key is then drawn from
            // remainders of 0.33 each to reach 10.
            foreach (var k in weights.rarities.Keys)
            {
                float raw = weights.CalculateProbability(k) * size;
                nextPool.AddRange(Enumerable.Repeat(k, Mathf.FloorToInt(raw)));
                safetyRandom.AddWeight(k, Helpers.Mod(raw, 1));
            }

            while (nextPool.Count < size)
            {

                // Stops when the remaining remainders are all zero, so the pool can come out
                // shorter than size, e.g. empty when there are no weights.
                if (safetyRandom.CalculateTotalWeights() == 0) 
                {
                    break;
                }

                T toAdd = safetyRandom.SelectRandomUnsafe();
                safetyRandom.RemoveKey(toAdd);
                nextPool.Add(toAdd);
            }

            // Sorting by a random key shuffles the batch.
            nextPool = nextPool.OrderBy(_ => Random.value).ToList();
            return nextPool;
        }

        /// <summary>
        /// Takes items in pool order from index 0, then refills in poolInjectionSize batches until
        /// at least minimumPoolSize items remain.
        /// </summary>
        public T Pop()
        {
            var ret = pool[0];
            pool.RemoveAt(0);

            while (pool.Count < minimumPoolSize)
            {
                AddNewPoolInjection();
            }

            return ret;
        }

        /// <summary>
        /// Lazy: nothing is removed until the sequence is enumerated.
        /// </summary>
        public IEnumerable<T> Pop(int count)
        {
            for (int i = 0; i < count; i++)
            {
                yield return Pop();
            }
        }

        void AddNewPoolInjection()
        {
            // The whole pool is reshuffled after each injection, so items already queued mix with
            // the new batch.
            pool.AddRange(GeneratePool(poolInjectionSize));
            Shuffle();
        }

        void Shuffle()
        {
            pool = pool.OrderBy(_ => Random.value).ToList();
        }

        void UpdateWeights(WeightedRandom<T> newWeights)
        {
            weights = newWeights.Copy();
        }
    }
}
