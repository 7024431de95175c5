/*
 * Shows a list of term tooltips while the object is hovered and can make a set of renderers and UI
 * images glow during that time. The terms come from the Inspector or from OverrideTooltipTerms.
 * ShowTooltips(true) asks TooltipManager for a new TooltipGroup and fills it with the terms, and
 * ShowTooltips(false) clears that group. An optional marker object is switched on only while the
 * term list has entries. When autoRegisterRaycastRouter is set, Start wires these show and hide
 * calls to a RaycastRouter on the same GameObject.
 */
using System.Collections.Generic;
using RenreDor.Interaction;
using RenreDor.UI;
using RenreDor.UI.Utilities;
using QFSW.QC;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Interface
{
    public class Tooltipable : MonoBehaviour
    {
        [SerializeField] private float glowAmount = 1.5f;
        [Space]
        [SerializeField] private List<DefinedTerm> tooltipTerms = new List<DefinedTerm>();
        [SerializeField] private bool autoRegisterRaycastRouter;
        [SerializeField] private Transform overrideTooltipTransform; // for showing tooltips attached to cards
        [SerializeField] private List<Renderer> glowOnTooltipRenderer = new List<Renderer>();
        [SerializeField] private List<Image> glowOnTooltipRenderer_Image = new List<Image>();
        [Space]
        [SerializeField] private TooltipGroup.TooltipGroupSettings tooltipSettings;
        private TooltipGroup tooltipGroup;
        [Space]
        //for enemy tooltips if this slot is overridden
        [SerializeField] private Transform altTransform;
        [SerializeField] private TooltipGroup.TooltipGroupSettings altSettings;

        //tooltip is available mark
        [SerializeField] private GameObject tooltipAvailableMark;

        public void ShowTooltips(bool show = true)
        {
            // Tooltips are shown only when there is at least one term, the component is enabled
            // and no group is held yet, so a show request made while a group already exists does
            // nothing.
            if (show && !tooltipTerms.IsNullOrEmpty() && enabled && tooltipGroup == null)
            {
                //GLOW
                glowOnTooltipRenderer.ForEach(rend => rend.material.SetFloat("_HDR", glowAmount));
                glowOnTooltipRenderer_Image.ForEach(rend => rend.material.SetFloat("_HDR", glowAmount));
                
                //TOOLTIP
                if (overrideTooltipTransform == null) tooltipGroup = TooltipManager.Instance.NewTooltipGroup(transform, tooltipSettings, altTransform, altSettings);
                else tooltipGroup = TooltipManager.Instance.NewTooltipGroup(overrideTooltipTransform, tooltipSettings, altTransform, altSettings);
                tooltipGroup.Generate(tooltipTerms);
            }
            else if (!show)
            {
                //GLOW
                glowOnTooltipRenderer.ForEach(rend => rend.material.SetFloat("_HDR", 0));
                glowOnTooltipRenderer_Image.ForEach(rend => rend.materialForRendering.SetFloat("_HDR", 0));
                
                //TOOLTIP
                if (tooltipGroup != null) tooltipGroup.Clear(true);
            }
        }

        /// <summary>
        /// Stores the given list itself rather than a copy, then refreshes the marker so it matches
        /// the new terms.
        /// </summary>
        public void OverrideTooltipTerms(List<DefinedTerm> newTooltipTerms) {
            tooltipTerms = newTooltipTerms;
            UpdateHasTooltipMark();
        }
        public void OverrideTooltipTerms(DefinedTerm newTooltipSingleTerm) {
            OverrideTooltipTerms(new List<DefinedTerm>() { newTooltipSingleTerm });
        }

        /// <summary>
        /// Returns false when the term list is null or has no entries.
        /// </summary>
        public bool HasTerms() {
            return !tooltipTerms.IsNullOrEmpty();
        }

        public void Start() {
            UpdateHasTooltipMark();

            // Hover wiring is added only when the flag is set and a RaycastRouter sits on the same
            // GameObject; otherwise ShowTooltips has to be called from elsewhere.
            if (autoRegisterRaycastRouter && TryGetComponent(out RaycastRouter raycastRouter)) {
                raycastRouter.OnStartHoverEvent.AddListener(() => ShowTooltips(true));
                raycastRouter.OnEndHoverEvent.AddListener(() => ShowTooltips(false));
            }
        }

        void UpdateHasTooltipMark() {
            // The marker is optional, so a missing marker is skipped.
            if (tooltipAvailableMark == null) return;

            tooltipAvailableMark.SetActive(!tooltipTerms.IsNullOrEmpty());
        }
    }
}
