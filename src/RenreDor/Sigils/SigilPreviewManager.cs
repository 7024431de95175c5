/*
 * Shows one shared preview card for a hovered sigil definition and removes it again.
 * GeneratePreview first clears any earlier preview, then fills the reusable sigilPreviewCard from
 * the pool. The fake-hover path for in-hand cards runs only when its private flag is true, and the
 * flag starts false. GeneratePreview also sets the cursor magnifier, and ClearPreview turns it
 * off. SigilIsBeingPreviewed lets a sigil check whether the current preview is its own before
 * clearing it.
 */
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection;
using RenreDor.Interaction;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Sigils
{
    public class SigilPreviewManager : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so the last manager to wake replaces any earlier one.
        /// </summary>
        public static SigilPreviewManager Instance;
        
        public Card sigilPreviewCard;
        
        private bool USE_FAKE_HOVER_FOR_IN_HAND_CARDS = false;
        
        public void Awake()
        {
            Instance = this;
        }
        
        public void GeneratePreview(SigilDefinition sigilDefinition, CombatManager combatManager, bool isBlueprint = false)
        {
            // Returning the card to the pool before reinitializing keeps a new preview from
            // stacking on the previous one.
            ClearPreview();
            
            if (USE_FAKE_HOVER_FOR_IN_HAND_CARDS && SelectionManager.Instance.SigilIsInHandCard(sigilDefinition))
            {
                SelectionManager.Instance.SetFakeHoveredCard(sigilDefinition);
            }
            else
            {
                sigilPreviewCard.InitializeFromPool(sigilDefinition, combatManager, true);
                sigilPreviewCard.SetDetailVisuals_ForController(ControllerUIInputManager.Instance.ControllerOrKnownHandheld());
            }
            
            // if we're not in mouse mode (in controller or steam deck) we should attempt to enable the mag window
            if (!isBlueprint)
            {
                // Sigils that are not in the preview state turn the magnifier on, and previewed
                // ones force it off.
                RaycastInputManager.Instance.SetCursorMagState(true);
            }
            else
            {
                // if we're in blueprint, don't, and make sure it's disabled
                RaycastInputManager.Instance.SetCursorMagState(false);
            }
            
        }

        public void ClearPreview()
        {
            if(USE_FAKE_HOVER_FOR_IN_HAND_CARDS) SelectionManager.Instance.ClearFakeHoveredCard();
            sigilPreviewCard.CleanupForPool();
            RaycastInputManager.Instance.SetCursorMagState(false);
        }
        
        public bool SigilIsBeingPreviewed(SigilDefinition sigil)
        {
            if (SelectionManager.Instance == null)
            {
                return false;
            }
            // Compares definitions by reference. The ?. covers the case where no card is
            // fake-hovered.
            return sigilPreviewCard.sigil == sigil || SelectionManager.Instance.fakeHoveredCard?.sigil == sigil;
        }
    }
}
