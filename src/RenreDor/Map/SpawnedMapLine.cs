/*
 * Draws one connection between two map nodes and colours it by their visit and selection state.
 * Initialize stores both endpoints and gives the renderer its own material copy, and it must run
 * before UpdateVisuals or SetHidden, which both write to that copy. UpdateVisuals picks one of
 * three colour and glow pairs. SetHidden blanks the line and makes UpdateVisuals do nothing until
 * the line is shown again.
 */
using UnityEngine;

namespace RenreDor.Map
{
    public class SpawnedMapLine : MonoBehaviour
    {
        [SerializeField] private Color disabledColor = Color.white;
        [SerializeField] private Color enabledColor = Color.white;
        [SerializeField] private Color playerPathColor = Color.white;

        [SerializeField] private float disabledOverglow = 1;
        [SerializeField] private float enabledOverglow = 2.5f;
        [SerializeField] private float playerPathOverglow = 2f;
        [SerializeField] public LineRenderer lineRenderer;

        private Material lineRendererMaterial;
        public MapNode selfDestinationNode { get; private set; }
        public MapNode selfSourceNode { get; private set; }
        /// <summary>
        /// While true, UpdateVisuals returns at once, so state changes cannot make a hidden line
        /// visible.
        /// </summary>
        private bool isHidden;
        public void Initialize(MapNode destinationNode, MapNode sourceNode)
        {
            selfDestinationNode = destinationNode;
            selfSourceNode = sourceNode;
            lineRendererMaterial = new Material(lineRenderer.material);
        }

        public void UpdateVisuals(bool includeSelectable = true)
        {
            if (isHidden) return;
            var lineColor = disabledColor;
            var overglow = disabledOverglow;
            // The selectable branch wins over the walked-path branch. Example: source visited and
            // destination allowed with includeSelectable true gives enabledColor and glow 2.5.
            // With includeSelectable false, the same line falls through and gets playerPathColor
            // only if the destination was also visited, otherwise disabledColor and glow 1.
            if (includeSelectable && selfDestinationNode.IsAllowed() && selfSourceNode.WasVisited())
            {
                lineColor = enabledColor;
                overglow = enabledOverglow;
            }
            else if (selfDestinationNode.WasVisited() && selfSourceNode.WasVisited())
            {
                lineColor = playerPathColor;
                overglow = playerPathOverglow;
            }

            lineRenderer.startColor = lineColor;
            lineRenderer.endColor = lineColor;
            lineRendererMaterial.color = lineColor;
            // The chosen glow goes to the shader's "_LightenFactor" property, next to the tint
            // colour.
            lineRendererMaterial.SetFloat("_LightenFactor", overglow);
            lineRenderer.material = lineRendererMaterial;
        }

        public void SetHidden(bool hidden)
        {
            isHidden = hidden;
            if (isHidden)
            {
                lineRendererMaterial.SetFloat("_LightenFactor", 0);
                // Zero glow plus fully transparent black makes the line invisible while its
                // renderer stays enabled.
                lineRendererMaterial.color = new Color(0,0,0,0);
                lineRenderer.material = lineRendererMaterial;
            }
            else
            {
                // Unhiding redraws with includeSelectable at its default true.
                UpdateVisuals();
            }

            
        }
    }
}
