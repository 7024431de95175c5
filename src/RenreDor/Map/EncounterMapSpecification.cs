/*
 * Unity asset holding encounter-map settings: a map length, rules that tie index ranges to
 * weighted encounter-type picks, per-type scores with a fallback, and tuning values for balancing
 * and variety. Score lookup scans the configured list by type. Expected frequencies blend each
 * rule's per-type probabilities, weighted by how many indexes its range covers, into shares of all
 * covered indexes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Shared;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;

namespace RenreDor.Map
{
    [CreateAssetMenu(fileName = "EncounterMapSpecification", menuName = "Encounters/Map Specification",
        order = 100)]
    public class EncounterMapSpecification : SerializedScriptableObject
    {
        [SerializeField] private int mapLength;
        
        [OdinSerialize] public List<EncounterMapRule> encounterRules;

        [SerializeField] private int defaultEncounterScore = 0;
        [SerializeField] private List<EncounterTypeScore> encounterScores;

        [SerializeField] public BalancingParameters balancingParameters;
        [SerializeField] public VarietyParameters varietyParameters;

        public class EncounterMapRule
        {
            [OdinSerialize] public RangeSet range;
            [OdinSerialize] private WeightedRandom<EncounterType> encounterWeights;

            public WeightedRandom<EncounterType> GetEncounterWeights()
            {
                // Returns the result of Copy() rather than the stored field, so the
                // ApplySerializedWeights call in ExpectedEncounterFrequencies acts on that result
                // and not on the field itself.
                return encounterWeights.Copy();
            }
        }

        [Serializable]
        public class EncounterTypeScore
        {
            public EncounterType.Type type;
            public int score;
        }

        [Serializable]
        public class BalancingParameters
        {
            public int entireMapGenerationIterations = 10;
            public int chokePointBalanceIterations = 20;
            public int pathPoolBalanceIterations = 20;
            public int pathBalanceIterations = 20;
            
            [Space]
            public int randDefaultPoolSize = 20;
            public int randMinimumPoolSize = 10;
            public int randPoolInjectionSize = 10;
            
            public int unusedEncounterRollsCount = 5;
            
            [Space]
            public float balanceWeight = 1;
        }

        [Serializable]
        public class VarietyParameters
        {
            public List<EncounterType.Type> allowedTwoInARow = new ();
            public List<EncounterType.Type> allowedThreeInARow = new ();
            
            [Space]
            public float varietyWeight = 1;
        }

        #region Methods

        /// <summary>
        /// Returns the first matching entry, so a later duplicate entry for the same type has no
        /// effect; types with no entry fall back to defaultEncounterScore.
        /// </summary>
        public int CalculateEncounterScore(EncounterType.Type type)
        {
            foreach(var score in encounterScores)
            {
                if(score.type == type)
                    return score.score;
            }

            return defaultEncounterScore;
        }
        
        public Dictionary<EncounterType.Type, float> ExpectedEncounterFrequencies()
        {
            var frequencies = new Dictionary<EncounterType.Type, float>();

            int totalIndexCount = 0;
            foreach (var rule in encounterRules)
            {
                // Get the total number of indexes for this rule
                var count = rule.range.AllValidValues().Count();
                var weights = rule.GetEncounterWeights();
                // When the rarities dictionary is null or empty, it is filled from the serialized
                // weights before any probability is read.
                if (weights.rarities == null || weights.rarities.Count == 0)
                    weights.ApplySerializedWeights();
            
                // Compute the frequencies for each encounter type
                foreach (var key in weights.rarities.Keys)
                {
                    float prob = weights.CalculateProbability(key);
                    if (!frequencies.ContainsKey(key.type))
                        frequencies.Add(key.type, 0f);
                    // Adds the expected number of occurrences: a rule covering 10 indexes with
                    // probability 0.3 for a type contributes 3.
                    frequencies[key.type] += prob * count;
                }

                totalIndexCount += count;
            }

            // Convert counts to percentages
            foreach (var key in frequencies.Keys.ToList())
                frequencies[key] /= totalIndexCount;

            return frequencies;
        }

        #endregion
    }
}
