/*
 * Pairs a dictionary with a parallel key list, so lookups stay hashed while enumeration and
 * GetKeys follow insertion order. Each mutating method updates both together so they always hold
 * the same keys.
 */
using System.Collections;
using System.Collections.Generic;

namespace BrivoTro.Utilities
{
    public class STOrderedDictionary<Key, Value> : IEnumerable<KeyValuePair<Key, Value>>
    {
        #region Fields

        private Dictionary<Key, Value> internalDict = new Dictionary<Key, Value>();
        private List<Key> keyList = new List<Key>();

        #endregion

        #region Public

        /// <summary>
        /// Unlike Dictionary.Add, a duplicate key is ignored without error and the first value is
        /// kept; use the indexer to replace a value.
        /// </summary>
        public void Add(Key key, Value value)
        {
            if (internalDict.ContainsKey(key))
            {
                return;
            }
            
            internalDict.Add(key, value);
            keyList.Add(key);
        }
        
        public List<Key> GetKeys()
        {
            // Returns a copy, so callers may add or remove entries while walking it.
            return new List<Key>(keyList);
        }

        public bool Remove(Key key)
        {
            bool ret = internalDict.Remove(key);
            if (ret)
            {
                // Runs only when the key existed, which keeps the list in step. List.Remove scans
                // linearly, so removal cost grows with the count.
                keyList.Remove(key);
            }

            return ret;
        }
        
        public bool ContainsKey(Key key)
        {
            return internalDict.ContainsKey(key);
        }
        
        public void Clear()
        {
            internalDict.Clear();
            keyList.Clear();
        }

        #endregion        
        
        #region Interface Methods

        IEnumerator IEnumerable.GetEnumerator()
        {
            foreach (var key in keyList)
            {
                // Walks keyList in order; changing the collection during enumeration makes the
                // list enumerator throw InvalidOperationException on its next step.
                yield return new KeyValuePair<Key, Value>(key, internalDict[key]);
            }
        }

        public IEnumerator<KeyValuePair<Key, Value>> GetEnumerator()
        {
            // A null field is replaced with an empty collection before iteration starts.
            if (keyList == null)
            {
                keyList = new List<Key>();
            }
            
            if(internalDict == null)
            {
                internalDict = new Dictionary<Key, Value>();
            }
            
            foreach (var key in keyList)
            {
                yield return new KeyValuePair<Key, Value>(key, internalDict[key]);
            }
        }

        #endregion

        #region Property Indexers

        public Value this[Key key]
        {
            get
            {
                // A missing key throws KeyNotFoundException.
                return internalDict[key];
            }

            set
            {
                // Remove followed by Add moves the key to the end. With keys A, B, C, setting
                // this[A] leaves the order B, C, A, and a new key is simply appended.
                Remove(key);
                Add(key, value);
            }
        }

        #endregion
        
        
    }
}
