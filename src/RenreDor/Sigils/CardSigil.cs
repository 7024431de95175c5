/*
 * Draws a sigil on a card from a shape. It reorients the shape and rebuilds the tile and rune-fade
 * icons only when the result differs from the last drawn shape. It then positions and scales the
 * backplate from the shape's bounding box. lastDrawnShape holds the baseline for that comparison,
 * and Clear removes all icons and resets it.
 */
using UnityEngine;
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;
using RenreDor;
using RenreDor.Cards.Visuals;
using Unity.Mathematics;

namespace RenreDor.Sigils
{
    /// <summary>
    /// Script para generar sigilos hexagonales y poder 
    /// personalizar elementos visuales del sigilo
    /// </summary>
    public class CardSigil : MonoBehaviour
    {

        [SerializeField] private CardSigilVisualDefinition visualDefinition;

        [SerializeField] private TileIconContainer tileIconGenerator;

        [SerializeField] private RunefadeIconContainer runefadeIconGenerator;
        [SerializeField] private CardSigilBackplate cardSigilBackplate;

        /// <summary>
        /// Baseline compared in UpdateVisuals; it starts as a new Shape and is replaced after every
        /// draw.
        /// </summary>
        private Shape lastDrawnShape = new Shape();

        public static readonly float SCALE = 10f;

        
        public void UpdateVisuals(Shape shape, SigilArchetype archetype, SigilDefinition sigil) 
        {
            var orientedShape = shape.ReorientedAfterShapeChange();
            var settings = visualDefinition.visuals;
            // Icons are rebuilt if either the boundary comparison or the equality check fails;
            // otherwise the existing icons stay and only the backplate is updated.
            if(!this.lastDrawnShape.CompareBoundary(orientedShape) || !this.lastDrawnShape.Equals(orientedShape))
            {   
                tileIconGenerator.Clear();
                tileIconGenerator.GenerateIconsFromShape(orientedShape, settings.tileIconsByType); 
                // Old rune-fade icons are always removed; new ones are generated only when
                // rune-fade positions are given.
                runefadeIconGenerator.Clear();
                if(sigil.runeFadePositions != null)
                {
                    runefadeIconGenerator.GenerateIconsFromSet(sigil.runeFadePositions, orientedShape);
                }
            }
            // The negated x and y of the box offset the backplate, and z and w are compared with
            // multiples of Sigil.SCALE to choose its scale.
            float4 bounds = orientedShape.CalculateBoundingBox(Sigil.SCALE);
            this.cardSigilBackplate.transform.localPosition = new Vector3(-bounds.x, -bounds.y);

            var newScale = 1f;
            // In scale units, z above 5.5 or w above 4.5 shrinks the backplate to 0.7, and both
            // under 2 enlarge it to 1.2. For example, z of 6 gives 0.7, z and w of 1.5 give 1.2,
            // and 3 by 3 stays at 1. The two ranges never overlap, so only one branch can apply.
            if(bounds.z > Sigil.SCALE * 5.5f || bounds.w > Sigil.SCALE * 4.5f)
        {
            newScale = .7f;
        }
        if (bounds.z < Sigil.SCALE*2f && bounds.w < Sigil.SCALE*2f)
        {
            newScale = 1.2f;
        }
            this.cardSigilBackplate.transform.localScale = new Vector3(newScale, newScale);
            this.cardSigilBackplate.UpdateBackplate();
            // Saved after drawing so the next call compares against what is now on screen.
            this.lastDrawnShape = orientedShape.Copy();
        }

        public void Clear()
        {
            tileIconGenerator.Clear();
            runefadeIconGenerator.Clear();
            // A fresh Shape becomes the comparison baseline for the next UpdateVisuals call.
            this.lastDrawnShape = new Shape();
        }

        public void SetRotationFromPose(Pose pose)
        {
            this.transform.localRotation = pose.Rotation.ToQuaternion();
        }
        
    }
}
