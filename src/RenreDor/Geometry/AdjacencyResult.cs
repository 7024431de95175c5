/*
 * Holds adjacent objects in two parallel lists, where the shape at each index belongs to the
 * object at the same index, and every method keeps both lists the same length and aligned. A
 * result is narrowed with FilterBy, grown with MergeWith from another adjacency or collision
 * result, and, for sigil definitions, put into a fixed order by SortBySigilDefintion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Geometry
{
    public class AdjacencyResult<_T>
    {
        public List<_T> AdjacentObjects = new();
        public List<LocatedShape> AdjacentShapes = new();

        // Removes adjacent objects where the func returns false given the object
        public void FilterBy(Func<_T, bool> func) {
            // The index only advances when an item is kept, because RemoveAt shifts the next pair
            // into slot i; both lists drop the same index so the pairs stay aligned.
            for (int i = 0; i < AdjacentObjects.Count;) {
                if (!func(AdjacentObjects[i])) {
                    AdjacentObjects.RemoveAt(i);
                    AdjacentShapes.RemoveAt(i);
                } else {
                    i++;
                }
            }
        }

        public void MergeWith(AdjacencyResult<_T> other) {

            for (int i = 0; i < other.AdjacentObjects.Count; i++) {
                // Contains uses the object's equality, so an object already present keeps its
                // first shape, and repeats inside other are skipped after their first copy because
                // the check runs against the growing list.
                if (!AdjacentObjects.Contains(other.AdjacentObjects[i])) {
                    AdjacentObjects.Add(other.AdjacentObjects[i]);
                    AdjacentShapes.Add(other.AdjacentShapes[i]);
                }
            }

        }

        public void MergeWith(CollisionResult<_T> other) {

            for (int i = 0; i < other.CollidingObjects.Count; i++) {
                if (!AdjacentObjects.Contains(other.CollidingObjects[i])) {
                    AdjacentObjects.Add(other.CollidingObjects[i]);
                    AdjacentShapes.Add(other.CollidingShapes[i]);
                }
            }

        }

        public void SortBySigilDefintion() {
            // Does nothing for any other _T, including a subclass of SigilDefinition.
            if (typeof(_T) != typeof(SigilDefinition)) {
                return;
            }

            int count = AdjacentObjects.Count;

            var outputs = new List<(_T adjacentObject, LocatedShape againstShape)>(count);

            for (int i = 0; i < count; i++) {
                outputs.Add((AdjacentObjects[i], AdjacentShapes[i]));
            }

            // Pairs are sorted together so shapes follow their objects: ascending priority for an
            // adjacency trigger, then by _internalName; for example b with priority 2, c with 1
            // and a with 1 end up as a, c, b.
            var trigger = new SigilTrigger() {
                type = SigilTrigger.SigilTriggerType.OnAdjacency,
            };

            // LowIsFirst

            outputs = outputs
                .OrderBy(obj => {
                    var def = obj.adjacentObject as SigilDefinition;
                    return def.GetPriority(trigger);
                })
                .ThenBy(obj => (obj.adjacentObject as SigilDefinition)._internalName)
                .ToList();

            for (int i = 0; i < count; i++) {
                AdjacentObjects[i] = outputs[i].adjacentObject;
                AdjacentShapes[i] = outputs[i].againstShape;
            }
        }

    }
}
