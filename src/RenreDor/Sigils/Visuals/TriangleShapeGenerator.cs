/*
 * Builds one clickable tile button for each tile of a shape inside a container. It uses a prefab
 * chosen per tile, or a default. The whole set is shrunk when the shape is too wide, and buttons
 * for certain tile types are disabled. Awake records the container's starting scale so that every
 * Generate sizes from that baseline instead of from the previous result. Clear destroys the
 * spawned buttons; Generate does not remove earlier ones itself.
 */
using System.Collections.Generic;
using Sirenix.Serialization;
using Unity.Mathematics;
using UnityEngine;
using static RenreDor.Geometry.Tile;

namespace RenreDor.Sigils.Visuals {
    public class TriangleShapeGenerator : MonoBehaviour {
        [OdinSerialize]
        Dictionary<Geometry.Tile, TileSelectorButton> tileSpawnedObjects = new();

        [SerializeField]
        TileSelectorButton defaultObject;

        [SerializeField]
        GameObject tileButtonContainer;

        public float scale = 1f;

        readonly List<GameObject> spawnedObjects = new();

        Vector3 tileButtonContainerInitialScale;
        /// <summary>
        /// The widest bounding box allowed, before scale is applied, before the container is
        /// shrunk.
        /// </summary>
        readonly float maxBoundingBoxWidth = 3.25f;

        void Awake() => tileButtonContainerInitialScale = tileButtonContainer.transform.localScale;

        public void Generate(Geometry.Shape shape, SigilTileSelector sourceTileSelector, List<TileTypes> tilesToDisable = null, TileTypes tileForSelect = TileTypes.Default) {
            tileButtonContainer.SetActive(true);

            var boundingBox = shape.CalculateBoundingBox(scale);

            // Z holds the box width. With scale 1 and a width of 6.5, the container scales to
            // 3.25/6.5 = 0.5 of its starting size; narrower shapes restore the starting scale.
            if (boundingBox.z > maxBoundingBoxWidth * scale) tileButtonContainer.transform.localScale = tileButtonContainerInitialScale * maxBoundingBoxWidth * scale / boundingBox.z;
            else tileButtonContainer.transform.localScale = tileButtonContainerInitialScale;

            // Tile positions are shifted by the box origin so that the buttons sit relative to the
            // shape's bounds.
            var boundingBoxOffset = new Vector3(boundingBox.x, boundingBox.y);

            foreach (var keyValuePair in shape.Tiles) {
                var tile = keyValuePair.Value;
                var position = keyValuePair.Key;
                float2 tilePos = position.ToXY(scale);
                Vector3 vecPos = new(tilePos.x, tilePos.y);
                if (!tileSpawnedObjects.TryGetValue(tile, out var selectedPrefab)) selectedPrefab = defaultObject;
                var followingObject = Instantiate(selectedPrefab, tileButtonContainer.transform);
                followingObject.Initialize(position, sourceTileSelector, tile.Type, tileForSelect);
                followingObject.transform.SetLocalPositionAndRotation(vecPos - boundingBoxOffset, Quaternion.identity);
                followingObject.transform.localScale = Vector3.one * scale;
                // Point-down tiles use the same prefab turned 180°, so that one triangle graphic
                // covers both orientations.
                if (position.IsPointDownCoordinate()) followingObject.transform.Rotate(Vector3.forward, 180);

                spawnedObjects.Add(followingObject.gameObject);

                // Buttons are always created and tracked; types listed in tilesToDisable are then
                // switched off but remain visible.
                if (tilesToDisable == null || !tilesToDisable.Contains(tile.Type)) continue;
                followingObject.SetEnabled(false);
            }
        }

        public void Clear() => spawnedObjects.ForEach(obj => Destroy(obj));

        public void SetButtonState(bool enabled) => tileButtonContainer.SetActive(enabled);
    }
}
