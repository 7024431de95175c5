/*
 * An asset that holds the sprite shapes and materials for drawing sigils. The main visuals are
 * chosen by sigil archetype. Each archetype's settings bundle a prefab for the shape generator,
 * outline shapes, materials and tile icons keyed by tile type. The extra fill shape is chosen by
 * the sigil's attributes or adjacency data through GetSpriteShapeFor. Dictionaries are serialized
 * by Odin.
 */
using System.Collections.Generic;
using RenreDor.Geometry;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.U2D;

namespace RenreDor.Sigils.Visuals {
    [CreateAssetMenu(fileName = "SigilVisualDefinition", menuName = "Visual Definitions/Sigil", order = 2)]
    public class SigilVisualDefinition : SerializedScriptableObject {
        public Dictionary<SigilArchetype, SigilVisualSettings> visualsByArchetype;
        public VisualsByAttribute visualsByAttribute;

        [System.Serializable]
        public class SigilVisualSettings {
            public SubSigilShapeGenerator shapeGeneratorPrefabReference;
            [Space]
            public SpriteShape innerOutline;
            public SpriteShape animatedOutline;
            public SpriteShape outerOutline;
            public SpriteShape unplaceableOverlay;

            [Space]
            public Material innerMat;
            public Material animatedMat;
            public Material outerMat;
            public Material fillMat;
            public Material unplaceableMat;

            [Space]
            public Dictionary<Tile.TileTypes, TileIcon> tileIconsByType;
        }

        [System.Serializable]
        public class VisualsByAttribute {
            public SpriteShape defaultAdditionalFill;
            public SpriteShape adjacencyAdditionalFill;

            public SpriteShape spreadAdditionalFill;
            public SpriteShape emptyAdditionalFill;

            [System.Serializable]
            public struct AttributeSpriteShapePair {
                public SpecialAttribute.attributeType attribute;
                public SpriteShape spriteShape;
            }

            public List<AttributeSpriteShapePair> additionalFillByAttribute;

            /// <summary>
            /// Priority order: the first listed attribute that the sigil has, then the adjacency
            /// fill, then the default.
            /// </summary>
            public SpriteShape GetSpriteShapeFor(SigilDefinition sigil) {
                // List order decides the result: when a sigil has several listed attributes, the
                // earliest entry wins.
                foreach (AttributeSpriteShapePair valuePair in additionalFillByAttribute) {
                    if (sigil.HasAttribute(valuePair.attribute, SpecialAttributeFilter.All)) {
                        return valuePair.spriteShape;
                    }
                }

                if (sigil.adjacencyAddendum != null) {
                    // The null-conditional counts make a missing attribute list or effect chain
                    // compare as false, so an addendum counts only if it actually adds attributes
                    // or effects.
                    if (sigil.adjacencyAddendum.addedSpecialAttributes?.Count > 0 || sigil.adjacencyAddendum.effectChain?.effects.Count > 0) {
                        return adjacencyAdditionalFill;
                    }
                }

                return defaultAdditionalFill;
            }
        }
    }
}
