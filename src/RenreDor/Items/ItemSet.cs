/*
 * A serializable list of item keys whose Copy returns a set that does not share its list.
 */
using System;
using System.Collections.Generic;

namespace RenreDor.Items {
    [Serializable]
    public class ItemSet {
        public List<ItemKey> items = new();

        public ItemSet Copy() {
            // A null list gives an empty set; otherwise the keys are copied into a new list, so
            // edits to the copy leave this set alone.
            if (this == null || items == null) return new ItemSet();

            return new ItemSet {
                items = new List<ItemKey>(items)
            };
        }
    }
}
