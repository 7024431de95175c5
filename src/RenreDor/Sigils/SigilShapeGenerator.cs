/*
 * Builds and maintains the child subsigil objects that draw a sigil's shape: each outline of the
 * sigil's current shape, and of its preview spread shape when one exists, gets its own
 * SubSigilShapeGenerator instantiated under this transform. Initialize stores a copy of the sigil
 * and creates subsigils. UpdateShape compares a new sigil against that stored copy and rebuilds
 * only the regular or spread set that changed. Clear and Clear_SpreadShapes destroy each set. The
 * two subsigil lists are the shared state that the overlay, overglow and renderer calls fan out
 * over, and Initialize must run before UpdateShape, which reads the stored copy and visual
 * definition.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using RenreDor.Geometry;
using UnityEngine;
using UnityEngine.U2D;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Visuals;
using RenreDor.Combat;



namespace RenreDor.Sigils
{
    /// <summary>
    /// All SigilShapeGenerator does is generate all of the subsigils based on the outlines of the represented sigil's shape.
    /// </summary>
    public class SigilShapeGenerator : MonoBehaviour
    {
        /// <summary>
        /// Source of the per-archetype and per-attribute visual settings. Initialize sets it, and
        /// UpdateShape reuses it by passing it back into Initialize.
        /// </summary>
        private SigilVisualDefinition visualDefinition;

        /// <summary>
        /// Subsigils built from the current shape's outlines. The overglow and ShowRenderers calls
        /// reach only this list.
        /// </summary>
        private List<SubSigilShapeGenerator> subsigilGenerators = new List<SubSigilShapeGenerator>();
        /// <summary>
        /// Subsigils built from the preview spread shape's outlines. They are kept apart so they
        /// can be cleared and rebuilt without touching the regular set.
        /// </summary>
        private List<SubSigilShapeGenerator> spreadSubsigilGenerators = new List<SubSigilShapeGenerator>();

        /// <summary>
        /// Copy taken in Initialize. UpdateShape compares incoming sigils against it, and every
        /// subsigil created afterwards is given this copy rather than the caller's instance.
        /// </summary>
        private SigilDefinition representedSigil;

        /// <summary>
        /// When this is null, CreateSubSigil falls back to the settings for the represented sigil's
        /// archetype.
        /// </summary>
        private SigilVisualDefinition.SigilVisualSettings overrideVisualSettings;
        private SigilArchetype overrideArchetype = SigilArchetype.None;

        private bool renderersShowing = true;


        public void Initialize(SigilDefinition sigil, SigilVisualDefinition visualDefinition, bool enableVFX = false, bool startWithRedOverlay = false, SigilVisualDefinition.SigilVisualSettings overrideVisualSettings = null, SigilArchetype overrideArchetype = SigilArchetype.None, bool hasInfernalInHand = false, bool updateRegularSubsigils = true, bool updateSpreadSubsigils = true, bool isEnemyRegion = false)
        {
            // Copying keeps later changes to the caller's sigil from altering the state that
            // UpdateShape compares against. It runs even when only the spreads are rebuilt, so the
            // copy always matches the latest sigil passed in.
            representedSigil = sigil.Copy(false, false);

            bool isBossMoonBackground = false;
            if (representedSigil.sigilArchetype == SigilArchetype.BossMoonBackground)
            {
                isBossMoonBackground = true;
            }

            this.visualDefinition = visualDefinition;
            // Each outline returned becomes its own subsigil in the loop below.
            List<ShapeOutline> outlines = new List<ShapeOutline>(representedSigil.currentShape.shape.ToOutlines());

            // These are stored before any CreateSubSigil call, because CreateSubSigil reads the
            // fields rather than taking them as parameters.
            this.overrideVisualSettings = overrideVisualSettings;
            this.overrideArchetype = overrideArchetype;

            if (updateRegularSubsigils)
                foreach (ShapeOutline outline in outlines)
                {
                    bool singleTile = outline.IsSingleTile();
                    // Boss moon backgrounds get the empty additional fill, and their subsigils
                    // leave the polygon collider off.
                    SubSigilShapeGenerator newSubsigil = CreateSubSigil(outline, startWithRedOverlay, singleTile, hasInfernalInHand, isEnemyRegion: isEnemyRegion, noFill: isBossMoonBackground);

                    // Edge VFX are only requested for regular subsigils, and UpdateShape always
                    // passes false for enableVFX.
                    if (enableVFX)
                        newSubsigil.SpawnEdgeVFX(outline);
                }

            if (updateSpreadSubsigils)
                Initialize_SpreadOutline(hasInfernalInHand);
        }

        /// <summary>
        /// Builds spread subsigils from previewSpreadShape and does nothing when it is null. It
        /// does not clear the existing spread list, so the old entries remain unless
        /// Clear_SpreadShapes ran first.
        /// </summary>
        public void Initialize_SpreadOutline(bool hasInfernalInHand = false)
        {
            if (representedSigil.previewSpreadShape != null)
            {
                List<ShapeOutline> outlines = new List<ShapeOutline>(representedSigil.previewSpreadShape.shape.ToOutlines());
                foreach (ShapeOutline outline in outlines)
                {
                    bool singleTile = outline.IsSingleTile();
                    // Spread subsigils never start with the red overlay. Because CreateSubSigil
                    // reapplies the overlay flag to every subsigil, each one created here also
                    // sets the overlay off on the regular set.
                    CreateSubSigil(outline, isSpreadOutline: true, singleTile: singleTile, hasInfernalInHand: hasInfernalInHand);
                }
            }
        }



        /// <summary>
        /// Updates the shape of a sigil (if needed). <br />
        /// Checks for visual changes to the sigil shape, archetype, and attributes. <br />
        /// If there are no changes, will return without updating anything, unless forceUpdate is true <br />
        /// If there are, will update the shape and visual outline of the sigil.
        /// </summary>
        /// <param name="sigil">The sigil to update to</param>
        /// <param name="onBoardSigil">The sigil already placed on the board (if any)</param>
        /// <param name="startWithRedOverlay">Should start unplacable with red border</param>
        /// <param name="overrideVisualSettings">The current overriden visual settings from `SigilCreationWindow`</param>
        /// <param name="overrideArchetype">The overriden archetype from `SigilCreationWindow`</param>
        /// <param name="forceUpdate">If true, ignores all checks and updates no matter what. Used for getting visuals right in SigilCreationWindow</param>
        public void UpdateShape(SigilDefinition sigil, Sigil onBoardSigil = null, bool startWithRedOverlay = false, SigilVisualDefinition.SigilVisualSettings overrideVisualSettings = null, SigilArchetype overrideArchetype = SigilArchetype.None, bool forceUpdate = false, bool hasInfernalInHand = false)
        {
            // This is true when both sigils lack a spread shape, or when both have one with
            // matching boundaries. One null and one present counts as changed.
            bool compareSpreads = representedSigil.previewSpreadShape == null && sigil.previewSpreadShape == null
                || (representedSigil.previewSpreadShape != null && sigil.previewSpreadShape != null &&
                    representedSigil.previewSpreadShape.shape.CompareBoundary(sigil.previewSpreadShape.shape));

            // Regular outlines count as unchanged only if the boundary, the archetype and the
            // attributes all match, since archetype and attributes select the visuals.
            bool compareRegular = representedSigil.currentShape.shape.CompareBoundary(sigil.currentShape.shape)
                            && representedSigil.sigilArchetype == sigil.sigilArchetype
                            && representedSigil.MatchesAttributes(sigil);


            // A different override archetype changes the visuals of both sets, so it forces a full
            // rebuild even when the shapes match.
            if (this.overrideArchetype != overrideArchetype)
                forceUpdate = true;

            // When nothing changed, the existing subsigils and the stored copy are left as they
            // are.
            if (compareRegular && compareSpreads && !forceUpdate)
                return;

            // Each set is cleared only when the matching flag passed to Initialize below will
            // rebuild it.
            if (!compareSpreads || forceUpdate)
                Clear_SpreadShapes();

            if (!compareRegular || forceUpdate)
                Clear();


            //Initialize - draw sub-sigil shapes
            Initialize(sigil, visualDefinition, false, startWithRedOverlay, overrideVisualSettings, overrideArchetype, hasInfernalInHand, updateRegularSubsigils: !compareRegular || forceUpdate, updateSpreadSubsigils: !compareSpreads || forceUpdate);
        }


        /// <summary>
        /// Destroys the regular subsigils' GameObjects and empties the list. Unity defers Destroy
        /// to the end of the frame, but the list is emptied at once, so new subsigils can be added
        /// immediately.
        /// </summary>
        public void Clear()
        {
            foreach (var subsigil in subsigilGenerators)
            {
                Destroy(subsigil.gameObject);
            }
            subsigilGenerators.Clear();
        }

        /// <summary>
        /// Does the same as Clear, for the spread list only.
        /// </summary>
        public void Clear_SpreadShapes()
        {
            foreach (var subsigil in spreadSubsigilGenerators)
            {
                Destroy(subsigil.gameObject);
            }
            spreadSubsigilGenerators.Clear();
        }

        /// <summary>
        /// Picks visual settings and an additional fill for one outline, instantiates the chosen
        /// prefab as a child, initializes it and applies the outline. A spread outline takes
        /// precedence over an enemy region, which takes precedence over noFill. Only the last
        /// branch picks a fill based on the represented sigil.
        /// </summary>
        private SubSigilShapeGenerator CreateSubSigil(ShapeOutline outline, bool startWithRedOverlay = false, bool singleTile = false, bool hasInfernalInHand = false, bool isSpreadOutline = false, bool isEnemyRegion = false, bool noFill = false)
        {
            // Starts from the stored override. The spread and enemy-region branches replace it,
            // and the other two keep it.
            SigilVisualDefinition.SigilVisualSettings currentVisualSettings = overrideVisualSettings;
            UnityEngine.U2D.SpriteShape currentAdditionalFill = null;
            
            if (isSpreadOutline)
            {
                currentVisualSettings = visualDefinition.visualsByArchetype[SigilArchetype.SpreadOutline];
                currentAdditionalFill = visualDefinition.visualsByAttribute.spreadAdditionalFill;
            }
            else if (isEnemyRegion)
            {
                currentVisualSettings = visualDefinition.visualsByArchetype[SigilArchetype.EnemyRegionOutline];
                currentAdditionalFill = visualDefinition.visualsByAttribute.spreadAdditionalFill;
            }
            else if (noFill)
            {
                currentAdditionalFill = visualDefinition.visualsByAttribute.emptyAdditionalFill;
            }
            else
            {
                currentAdditionalFill = visualDefinition.visualsByAttribute.GetSpriteShapeFor(representedSigil);
            }
            
            // This fallback uses the sigil's own archetype, not overrideArchetype. For example, a
            // Preplaced sigil with no override settings uses visualsByArchetype[Preplaced].
            if (currentVisualSettings == null)
            {
                currentVisualSettings = visualDefinition.visualsByArchetype[representedSigil.sigilArchetype];
            }

            

            var newSubsigilGenerator = Instantiate(currentVisualSettings.shapeGeneratorPrefabReference, transform);

            // This must come before ApplyOutline. It assigns the sprite shapes and materials that
            // the outline rebuild and glow handling read, and sets the source sigil that the ghost
            // inset checks.
            newSubsigilGenerator.Initialize(representedSigil, currentVisualSettings, currentAdditionalFill, overrideArchetype, hasInfernalInHand, singleTile);

            // The list chosen here decides whether Clear or Clear_SpreadShapes destroys this
            // subsigil later.
            if (isSpreadOutline)
            {
                spreadSubsigilGenerators.Add(newSubsigilGenerator);
            }
            else
            {
                subsigilGenerators.Add(newSubsigilGenerator);
            }
            

            // This runs over every subsigil in both lists, not just the new one, so the flag from
            // the most recent creation applies to all of them.
            EnableUnplaceableOverlay(startWithRedOverlay);
            // This starts a coroutine on the subsigil, so the outline is only built if the new
            // object is active in the hierarchy.
            newSubsigilGenerator.ApplyOutline(outline, singleTile, isSpreadOutline, isEnemyRegion, noFill);

            return newSubsigilGenerator;
        }



        /// <summary>
        /// Lazily yields from the live list. The list must not be modified while a caller is
        /// iterating, or List's enumerator throws.
        /// </summary>
        private IEnumerable<SubSigilShapeGenerator> GetSubsigils()
        {
            foreach (var subsigil in subsigilGenerators)
            {
                yield return subsigil;
            }
        }

        private IEnumerable<SubSigilShapeGenerator> GetSubsigils_SpreadOutline()
        {
            foreach (var subsigil in spreadSubsigilGenerators)
            {
                yield return subsigil;
            }
        }

        /// <summary>
        /// Unlike the overglow methods, this reaches both regular and spread subsigils.
        /// </summary>
        public void EnableUnplaceableOverlay(bool enable)
        {
            foreach (var subsigil in GetSubsigils())
                subsigil.EnableUnplaceableOverlay(enable);
            foreach (SubSigilShapeGenerator subsigil in GetSubsigils_SpreadOutline())
                subsigil.EnableUnplaceableOverlay(enable);
        }

        /// <summary>
        /// Forwards to the regular subsigils only. Each one restarts its flash only if the new
        /// intensity beats its current flash value.
        /// </summary>
        public void FlashOverglow(float intensity)
        {
            foreach (var subsigil in subsigilGenerators)
                subsigil.FlashOverglow(intensity);
        }

        /// <summary>
        /// Sets a floor that each regular subsigil's overglow will not drop below until this is
        /// called again. Passing 0 removes the floor as long as the flash value stays non-negative.
        /// </summary>
        public void HoldMinOverglow(float intensity)
        {
            foreach (var subsigil in subsigilGenerators)
                subsigil.HoldMinOverglow(intensity);
        }

        /// <summary>
        /// Forwards to the regular subsigils only, so spread subsigils keep their current renderer
        /// state.
        /// </summary>
        internal void ShowRenderers(bool show)
        {
            renderersShowing = true;
            foreach (SubSigilShapeGenerator subsigil in subsigilGenerators)
            {
                subsigil.ShowRenderers(show);
            }
        }
    }
}
