/*
 * Describes a set of integers as a union of ranges and single values, or as all numbers. It
 * answers membership tests and lists the members. RangeSet defers to each Range, returning true on
 * the first match.
 */
using UnityEngine;
using System.Collections.Generic;
using Sirenix.Serialization;

namespace RenreDor.Map
{
    [System.Serializable]
    public class RangeSet
    {
        [SerializeField] private bool allNumbers = false;
        [SerializeField] private List<Range> rangesToApply = new List<Range>();
        
        public bool ShouldApply(int value)
        {
            if (allNumbers)
            {
                return true;
            }
            foreach(Range range in rangesToApply)
            {
                if (range.ShouldApply(value))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// When allNumbers is set, this yields nothing. Otherwise it skips values already produced
        /// by earlier ranges, so a range 1–3 followed by a single 2 yields 1, 2, 3 once each.
        /// </summary>
        public IEnumerable<int> AllValidValues()
        {
            if (allNumbers)
            {
                yield break;
            }
            HashSet<int> encountered = new HashSet<int>();
            foreach (Range range in rangesToApply)
            {
                foreach (int value in range.AllValidValues())
                {
                    if (encountered.Contains(value))
                    {
                        continue;
                    }
                    encountered.Add(value);
                    yield return value;
                }
            }
        }

        [System.Serializable]
        public class Range
        {
            public bool singleNumber = false;
            public int minimum = 0;
            public int maximum = 5;
            
            /// <summary>
            /// Read only when singleNumber is true, in which case minimum and maximum are ignored.
            /// </summary>
            public int value = 5;

            /// <summary>
            /// Bounds are inclusive: with minimum 0 and maximum 5, both 0 and 5 pass. A minimum
            /// above the maximum matches nothing, and AllValidValues then yields nothing.
            /// </summary>
            public bool ShouldApply(int testValue)
            {
                if (singleNumber)
                {
                    return testValue == value;
                }

                return testValue >= minimum && testValue <= maximum;
            }
            
            public IEnumerable<int> AllValidValues()
            {
                if (singleNumber)
                {
                    yield return value;
                }
                else
                {
                    for (int i = minimum; i <= maximum; i++)
                    {
                        yield return i;
                    }
                }
            }
        }
    }
}
