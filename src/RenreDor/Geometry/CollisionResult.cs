/*
 * Collects colliding objects in a list kept index-aligned with the shapes they collided through,
 * plus a WithinContainerBounds flag that this class only stores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RenreDor.Geometry
{
    public class CollisionResult<T>
    {
        public List<T> CollidingObjects = new();
        public List<LocatedShape> CollidingShapes = new();

        public bool WithinContainerBounds = false;

        // Removes colliding objects where the func returns false given the object
        public void FilterBy(Func<T, bool> func) {
            // Advances only when an item is kept, since RemoveAt shifts the next pair into index
            // i.
            for (int i = 0; i < CollidingObjects.Count;) {
                if (!func(CollidingObjects[i])) {
                    CollidingObjects.RemoveAt(i);
                    CollidingShapes.RemoveAt(i);
                } else {
                    i++;
                }
            }
        }

        public bool Any(Func<T, bool> func) {
            // Stops at the first match; an empty result gives false.
            for (int i = 0; i < CollidingObjects.Count; i++) {
                if (func(CollidingObjects[i])) {
                    return true;
                }
            }

            return false;
        }

    }

}
