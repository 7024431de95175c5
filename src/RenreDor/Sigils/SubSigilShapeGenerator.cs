/*
 * Draws one closed outline of a sigil with layered SpriteShape controllers (outer edge, additional
 * fill, inner edge, scrolling border and an unplaceable overlay) plus a polygon collider.
 * Initialize assigns sprite shapes and materials and tints them from the sigil's visual options.
 * ApplyOutline then runs a coroutine that rebuilds each controller's spline from the outline at
 * different insets, keeps the controllers enabled across two frames and then switches them off.
 * Update combines a decaying flash curve with a held minimum into one overglow value and writes it
 * to slot 1 of the three edge renderers. ApplyOutline must follow Initialize, because the rebuild
 * reads the source sigil and the materials Initialize sets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Geometry;
using Unity.Mathematics;
using UnityEngine;
using UnityEngine.U2D;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Visuals;
using RenreDor.Combat;

namespace RenreDor.Sigils
{
    public class SubSigilShapeGenerator : MonoBehaviour
    {
        [SerializeField] private SpriteShapeController outerEdge;
        [SerializeField] private SpriteShapeController additionalFill;
        [SerializeField] private SpriteShapeController innerEdge;
        [SerializeField] private SpriteShapeController scrollingBorder;
        /// <summary>
        /// Overlay whose GameObject EnableUnplaceableOverlay switches on and off.
        /// </summary>
        [SerializeField] private SpriteShapeController unplaceableOverlay;


        [SerializeField] private GameObject edgeVFXPrefab;

        /// <summary>
        /// Sampled with the seconds since the last flash restart and multiplied by
        /// overglowIntensity, giving the flash part of the overglow.
        /// </summary>
        [SerializeField] private AnimationCurve overglowOnPlay;

        [SerializeField] private SpriteShapeRenderer outerEdgeRenderer;
        [SerializeField] private SpriteShapeRenderer innerEdgeRenderer;
        [SerializeField] private SpriteShapeRenderer scrollingBorderRenderer;
        [SerializeField] private SpriteShapeRenderer unplaceableRenderer;

        /// <summary>
        /// Enabled at the end of each outline rebuild only for filled outlines that are not enemy
        /// regions.
        /// </summary>
        [SerializeField] private PolygonCollider2D polyCol;

        private List<Material> overglowMaterials = new List<Material>();


        /// <summary>
        /// Peak of the current flash, set by FlashOverglow and SpawnEdgeVFX.
        /// </summary>
        private float overglowIntensity;
        /// <summary>
        /// Unscaled seconds since the last flash restart, advanced every frame in Update.
        /// </summary>
        private float age;
        /// <summary>
        /// Last value written to the materials. Starting at -1 means the first write happens unless
        /// the first value is within 0.001 of -1.
        /// </summary>
        private float lastOverglowValue = -1f;
        /// <summary>
        /// Floor under the flash value, set by HoldMinOverglow.
        /// </summary>
        private float minOverglowIntensity;

        private bool renderersShowing = true;

        private SigilDefinition sourceSigil;
        private bool isEnemyRegion;

        [Space]
        [SerializeField] private SigilExtendedVisualOptions infernalPreplacementVisualOptions;

        /// <summary>
        /// Handle of the running ApplyOutlineRoutine, used to stop it when a new outline arrives.
        /// </summary>
        private Coroutine activeRebuildRoutine;
        /// <summary>
        /// True from the start of ApplyOutlineRoutine until its last step, so a finished routine's
        /// handle is not stopped again.
        /// </summary>
        private bool isApplyingOutline;
        /// <summary>
        /// Set while a spread or enemy-region rebuild has zeroed the glow colors. Together with the
        /// two saved colors below, it lets an interrupted rebuild restore them.
        /// </summary>
        private bool glowBlackedOut;
        private Color blackedOutOuterGlowColor;
        private Color blackedOutInnerGlowColor;

        private void Awake()
        {
            // On each of these renderers, index 1 is the edge material slot and index 0 holds the
            // fill or base material.
            overglowMaterials.Add(outerEdgeRenderer.materials[1]);
            overglowMaterials.Add(innerEdgeRenderer.materials[1]);
            overglowMaterials.Add(scrollingBorderRenderer.materials[1]);
        }

        public void Initialize(SigilDefinition sigil, SigilVisualDefinition.SigilVisualSettings visualSettings, UnityEngine.U2D.SpriteShape additionalFillShape, SigilArchetype overrideArchetype, bool hasInfernalInHand, bool singleTile = false)
        {
            this.sourceSigil = sigil;

            outerEdge.spriteShape = visualSettings.outerOutline;
            // The outer edge takes both slots from the settings, while the other renderers keep
            // their existing slot 0 and replace only slot 1.
            outerEdgeRenderer.materials = new Material[2] { visualSettings.fillMat, visualSettings.outerMat };

            innerEdge.spriteShape = visualSettings.innerOutline;
            innerEdgeRenderer.materials = new Material[2] { innerEdgeRenderer.materials[0], visualSettings.innerMat };

            scrollingBorder.spriteShape = visualSettings.animatedOutline;
            scrollingBorderRenderer.materials = new Material[2] { scrollingBorderRenderer.materials[0], visualSettings.animatedMat };

            unplaceableOverlay.spriteShape = visualSettings.unplaceableOverlay;
            unplaceableRenderer.materials = new Material[2] { unplaceableRenderer.materials[0], visualSettings.unplaceableMat };

            additionalFill.spriteShape = additionalFillShape;


            // Random near-white color: any hue, saturation at most 0.1 and value between 0.8625
            // and 1. Multiplied by the primary or secondary tint, it makes each subsigil differ
            // slightly.
            Color color = UnityEngine.Random.ColorHSV(0f, 1f, 0f, 0.1f, 0.8625f, 1f);
            var visualOptions = sigil.GetExtendedVisualOptions(overrideArchetype);

            // Preplaced previews switch to the infernal options when an infernal is in hand,
            // unless the sigil has the Priority attribute.
            if (overrideArchetype == SigilArchetype.Preplaced && hasInfernalInHand && !sigil.HasAttribute(SpecialAttribute.attributeType.Priority, SpecialAttributeFilter.All))
            {
                visualOptions = infernalPreplacementVisualOptions;
            }

            // The scrolling border takes the secondary tint directly, without the random color.
            scrollingBorderRenderer.materials[1].SetColor("_TintColor", visualOptions.secondaryTint);

            outerEdgeRenderer.materials[0].SetColor("_TintColor", color * visualOptions.primaryTint);
            outerEdgeRenderer.materials[1].SetColor("_TintColor", color * visualOptions.primaryTint);
            innerEdgeRenderer.materials[1].SetColor("_TintColor", color * visualOptions.secondaryTint);

            outerEdgeRenderer.materials[0].SetFloat("_HueShift", visualOptions.primaryHueShift);
            outerEdgeRenderer.materials[1].SetFloat("_HueShift", visualOptions.primaryHueShift);
            innerEdgeRenderer.materials[1].SetFloat("_HueShift", visualOptions.secondaryHueShift);

            // Ghost sigils get swirly, pulsing edges and a fill whose alpha is set to 0.25, with
            // raised HDR and slower edge light.
            if (sourceSigil.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All))
            {
                outerEdgeRenderer.materials[1].SetFloat("_Swirliness", 0.5f);
                outerEdgeRenderer.materials[1].SetFloat("_PulseAlpha", 1f);

                innerEdgeRenderer.materials[1].SetFloat("_Swirliness", 0.5f);
                innerEdgeRenderer.materials[1].SetFloat("_PulseAlpha", 1f);
                scrollingBorderRenderer.materials[1].SetFloat("_Swirliness", 0.5f);

                if (singleTile)
                {
                    // On single tiles the ghost glow is cut to a quarter in RGB and keeps its
                    // alpha. For example, (0.8, 0.4, 1, 1) becomes (0.2, 0.1, 0.25, 1).
                    scrollingBorderRenderer.materials[1].SetColor("_GlowColor", scrollingBorderRenderer.materials[1].GetColor("_GlowColor") * new Color(0.25f, 0.25f, 0.25f, 1f));
                    innerEdgeRenderer.materials[1].SetColor("_GlowColor", innerEdgeRenderer.materials[1].GetColor("_GlowColor") * new Color(0.25f, 0.25f, 0.25f, 1f));

                }

                var newColor = outerEdgeRenderer.materials[0].GetColor("_Color");
                newColor.a = 0.25f;
                outerEdgeRenderer.materials[0].SetColor("_Color", newColor);

                outerEdgeRenderer.materials[0].SetFloat("_HDR", 3.5f);
                outerEdgeRenderer.materials[0].SetFloat("_EdgeLightTimescale", 0.2f);
                outerEdgeRenderer.materials[0].SetFloat("_ScrollTimescale", 1f);
            }

            // If there is no addendum, the null-conditionals make both comparisons false and the
            // else branch runs. An addendum that adds attributes or effects shows the scrolling
            // border in place of the inner edge.
            if ((sigil.adjacencyAddendum?.addedSpecialAttributes?.Count > 0 || sigil.adjacencyAddendum?.effectChain?.effects.Count > 0))
            {
                scrollingBorderRenderer.enabled = true;
                innerEdgeRenderer.enabled = false;
            }
            else
            {
                scrollingBorderRenderer.enabled = false;
                innerEdgeRenderer.enabled = true;
            }


            // Any non-null addendum raises the outer edge's overglow multiplier, even one that
            // adds nothing.
            if (sourceSigil.adjacencyAddendum != null)
            {
                outerEdgeRenderer.materials[1].SetFloat("_OverglowMult", 12.5f);
            }
        }

        private void Update()
        {
            // Unscaled time keeps the flash advancing while Time.timeScale is 0.
            age += Time.unscaledDeltaTime;

            // The larger of the held floor and the decaying flash is used. SetAllOverglows then
            // skips the material writes if the value barely changed.
            SetAllOverglows(Mathf.Max(minOverglowIntensity, GetCurrentFlashOverglow()));
        }


        private float GetCurrentFlashOverglow()
        {
            return overglowOnPlay.Evaluate(age) * overglowIntensity;
        }

        public void FlashOverglow(float intensity)
        {
            // A weaker flash never cuts short a stronger one. For example, if the curve gives 0.5
            // at intensity 10 (value 5), a flash of 3 is ignored, while a flash of 8 restarts at
            // age 0 with peak 8.
            if (GetCurrentFlashOverglow() < intensity)
            {
                age = 0f;
                overglowIntensity = intensity;
            }
        }

        public void HoldMinOverglow(float intensity)
        {
            minOverglowIntensity = intensity;
        }

        /// <summary>
        /// Stores the enemy-region flag for the collider decision and restarts the rebuild
        /// coroutine, stopping any rebuild already in progress first.
        /// </summary>
        public void ApplyOutline(ShapeOutline outline, bool singleTile = false, bool isSpreadOutline = false, bool isEnemyRegion = false, bool noFill = false)
        {
            this.isEnemyRegion = isEnemyRegion;

            if (activeRebuildRoutine != null && isApplyingOutline)
            {
                StopCoroutine(activeRebuildRoutine);
                // A stopped routine never reaches its restore step, so the glow colors it zeroed
                // are put back here. Otherwise they would stay transparent black.
                if (glowBlackedOut)
                {
                    outerEdgeRenderer.materials[1].SetColor("_GlowColor", blackedOutOuterGlowColor);
                    innerEdgeRenderer.materials[1].SetColor("_GlowColor", blackedOutInnerGlowColor);
                    glowBlackedOut = false;
                }
            }

            // A destroyed Unity object compares equal to null, and coroutines cannot be started on
            // an inactive object, so in either case no rebuild runs.
            if (this == null || gameObject == null || !gameObject.activeInHierarchy)
            {
                return;
            }

            activeRebuildRoutine = StartCoroutine(ApplyOutlineRoutine(outline, singleTile, isSpreadOutline, isEnemyRegion, noFill));
        }

        private IEnumerator ApplyOutlineRoutine(ShapeOutline outline, bool singleTile = false, bool isSpreadOutline = false, bool isEnemyRegion = false, bool noFill = false)
        {
            isApplyingOutline = true;
            // Base inset. Ghosts add 0.2 and enemy regions add 0.025, so a ghost enemy region uses
            // 0.235.
            float scaleModifier = 0.01f;
            if (sourceSigil.HasAttribute(SpecialAttribute.attributeType.Ghost, SpecialAttributeFilter.All))
                scaleModifier += 0.2f;
            
            if (isEnemyRegion)
                scaleModifier += 0.025f;

            UpdateSplineFromOutline(outerEdge.spline, outline, insetAmount: scaleModifier, roundedness: 0.04f);
            outerEdge.RefreshSpriteShape();

            UpdateSplineFromOutline(additionalFill.spline, outline, insetAmount: scaleModifier, roundedness: 0.04f);
            additionalFill.RefreshSpriteShape();

            UpdateSplineFromOutline(unplaceableOverlay.spline, outline, insetAmount: scaleModifier, roundedness: 0.04f);
            unplaceableOverlay.RefreshSpriteShape();


            // The inner edge sits 0.2 further inside than the outer edge, fill and overlay.
            UpdateSplineFromOutline(innerEdge.spline, outline, insetAmount: scaleModifier + 0.2f, roundedness: 0.04f);
            innerEdge.RefreshSpriteShape();

            // Only the scrolling border uses the reduced value. For a plain single tile, 0.01
            // becomes 0.008, giving an inset of 0.208 instead of 0.21.
            if (singleTile) scaleModifier *= 0.8f;

            UpdateSplineFromOutline(scrollingBorder.spline, outline, insetAmount: scaleModifier + 0.2f, roundedness: 0.08f);
            scrollingBorder.RefreshSpriteShape();

            // The controllers stay enabled across the two yielded frames below and are switched
            // off at the end of the routine.
            outerEdge.enabled = true;
            additionalFill.enabled = true;
            innerEdge.enabled = true;
            scrollingBorder.enabled = true;
            unplaceableOverlay.enabled = true;

            // Read after the splines are rebuilt but before the blackout, so these are the colors
            // to restore one frame later.
            var previousOuterGlowColor = outerEdgeRenderer.materials[1].GetColor("_GlowColor");
            var previousInnerGlowColor = innerEdgeRenderer.materials[1].GetColor("_GlowColor");

            // Spread and enemy-region outlines show a transparent black glow for one frame. The
            // saved copies let ApplyOutline restore the colors if this routine is stopped during
            // that frame.
            if (isSpreadOutline || isEnemyRegion)
            {
                blackedOutOuterGlowColor = previousOuterGlowColor;
                blackedOutInnerGlowColor = previousInnerGlowColor;
                glowBlackedOut = true;
                outerEdgeRenderer.materials[1].SetColor("_GlowColor", new Color(0f, 0f, 0f, 0f));
                innerEdgeRenderer.materials[1].SetColor("_GlowColor", new Color(0f, 0f, 0f, 0f));
            }
            yield return null;

            if (isSpreadOutline || isEnemyRegion)
            {
                outerEdgeRenderer.materials[1].SetColor("_GlowColor", previousOuterGlowColor);
                innerEdgeRenderer.materials[1].SetColor("_GlowColor", previousInnerGlowColor);
                glowBlackedOut = false;
            }
            yield return null;

            // Uses the stored field, which ApplyOutline set to the same value as the parameter.
            polyCol.enabled = !this.isEnemyRegion && !noFill;

            outerEdge.enabled = false;
            additionalFill.enabled = false;
            innerEdge.enabled = false;
            scrollingBorder.enabled = false;
            unplaceableOverlay.enabled = false;
            isApplyingOutline = false;
        }

        /// <summary>
        /// Refreshes the overlay and keeps its controller enabled for one frame, then disables the
        /// controller. After the yield the object may have been destroyed, hence the null checks.
        /// </summary>
        private IEnumerator UpdateUnplaceableOverlay()
        {
            unplaceableOverlay.RefreshSpriteShape();
            unplaceableOverlay.enabled = true;
            yield return null;
            if (gameObject != null && unplaceableOverlay != null)
            {
                unplaceableOverlay.enabled = false;
            }
        }


        /// <summary>
        /// Places one edge VFX at the midpoint of every edge of the closed outline, turned
        /// perpendicular to that edge. It sets the flash peak to 12 without resetting age, so the
        /// flash value follows the curve's current age.
        /// </summary>
        public void SpawnEdgeVFX(ShapeOutline outline)
        {
            overglowIntensity = 12f;
            for (int i = 0; i < outline.Outline.Count; i++)
            {
                // Wraps the last point back to the first, so an outline of n points yields n
                // edges.
                int next = (i + 1) % outline.Outline.Count;
                var start = outline.Outline[i].ToXY() * Sigil.SCALE;
                var end = outline.Outline[next].ToXY() * Sigil.SCALE;

                // Midpoint for position
                Vector2 midpoint = new Vector2((start.x + end.x) / 2f, (start.y + end.y) / 2f);

                // Direction along the edge
                float angleRad = math.atan2(end.y - start.y, end.x - start.x);

                // Perpendicular outward vector
                float outwardAngle = angleRad + math.PI;
                // This is (-sin, cos) of the edge angle plus π. For an edge running along +x
                // (angle 0), it gives (0, -1).
                Vector2 outwardDir = new Vector2(-math.sin(outwardAngle), math.cos(outwardAngle));

                GameObject edgeVFX = Instantiate(edgeVFXPrefab, transform);
                edgeVFX.transform.localPosition = midpoint;
                // With forward along Z, LookRotation turns the VFX so its local up points along
                // outwardDir.
                edgeVFX.transform.localRotation = Quaternion.LookRotation(Vector3.forward, outwardDir);
            }
        }

        public void EnableUnplaceableOverlay(bool enable)
        {
            // The overlay object is toggled at once, but the controller refresh needs a coroutine,
            // so it only happens while this subsigil is active in the hierarchy.
            unplaceableOverlay.gameObject.SetActive(enable);
            if (gameObject.activeInHierarchy)
            {
                StartCoroutine(UpdateUnplaceableOverlay());
            }
        }

        private static void UpdateSplineFromOutline(Spline spline, ShapeOutline outline)
        {
            UpdateSplineFromOutline(spline, outline, 0f, 0f);
        }

        /// <summary>
        /// Rebuilds the spline from scratch. Each inset point of the outline, scaled by
        /// Sigil.SCALE, is inserted in order with continuous tangents taken from the point's left
        /// and right wings.
        /// </summary>
        private static void UpdateSplineFromOutline(Spline spline, ShapeOutline outline, float insetAmount, float roundedness)
        {
            spline.Clear();
            int i = 0;
            foreach (var splinePoint in outline.Inset(insetAmount, Sigil.SCALE, roundedness))
            {
                ShapeOutline.SplinePoint point = splinePoint;
                spline.InsertPointAt(i, new Vector3(point.position.x, point.position.y, 0f));
                spline.SetTangentMode(i, ShapeTangentMode.Continuous);
                spline.SetLeftTangent(i, new Vector2(point.leftWing.x, point.leftWing.y));
                spline.SetRightTangent(i, new Vector2(point.rightWing.x, point.rightWing.y));
                i++;
            }
        }

        private void SetAllOverglows(float overglow)
        {
            // Skips the three material writes when the value moved by less than 0.001.
            if (Mathf.Abs(overglow - lastOverglowValue) < 0.001f)
                return;

            lastOverglowValue = overglow;

            SetRendererOverglow(outerEdgeRenderer.materials[1], overglow); // outer
            SetRendererOverglow(innerEdgeRenderer.materials[1], overglow); // inner
            SetRendererOverglow(scrollingBorderRenderer.materials[1], overglow); // scroll
        }

        private void SetRendererOverglow(Material mat, float overglow)
        {
            mat.SetFloat("_OverglowIntensity", overglow);
        }

        /// <summary>
        /// Shows or hides the edge renderers. They are not shown again during the first turn tutorial.
        /// </summary>
        internal void ShowRenderers(bool show)
        {
            // CombatManager.Instance is checked for null so that showing still works when no
            // combat manager exists.
            if (show && CombatManager.Instance != null && CombatManager.Instance.FirstTurnTutorial())
                return;

            renderersShowing = show;
            outerEdgeRenderer.enabled = show;
            innerEdgeRenderer.enabled = show;

            // After the renderer change, the edge controllers are enabled for one frame and then
            // disabled again.
            StartCoroutine(ShowRenderersCoroutine());
        }

        private IEnumerator ShowRenderersCoroutine()
        {
            outerEdge.enabled = true;
            innerEdge.enabled = true;
            yield return null;
            outerEdge.enabled = false;
            innerEdge.enabled = false;
        }

    }
}
