/*
 * Drives one dialog choice row: it shows the response text and a more-info button tied to the
 * first sigil among its tooltip terms, and fires its click event at most once. UpdateChoiceDisplay
 * totals the orb costs of a response's rewards and picks an icon. It disables the button when the
 * current orb count is below that total.
 */
using System.Collections.Generic;
using RenreDor.GameState;
using RenreDor.Interface;
using RenreDor.Items;
using RenreDor.Sigils.Definitions;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RenreDor.Encounters.Dialog
{
    public class DialogOption : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI textMesh;
        [SerializeField] private GenericButtonManager buttonManager;
        [SerializeField] private GenericButtonManager buttonManager_MoreInfo;
        [SerializeField] private Tooltipable tooltipable;
        [SerializeField] private Image rewardIconImage;
        [SerializeField] private Sprite defaultOrbSprite;
        public GameObject orbVisuals;
        
        [HideInInspector]
        public UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// Set by the first TriggerClick, so later clicks return without invoking onClick again.
        /// </summary>
        private bool wasClicked = false;

        /// <summary>
        /// Filled by SetTooltipable; TryShowInfo does nothing while it is null.
        /// </summary>
        private SigilDefinition cardForTooltip;

        
        public void TriggerClick()
        {
            if (wasClicked)
                return;

            wasClicked = true;
            onClick.Invoke();
        }

        public void TryShowInfo()
        {
            if (cardForTooltip == null)
                return;
            CardDetailViewer.Instance.OpenViewer(cardForTooltip);
        }

        public void SetText(string text)
        {
            textMesh.text = text;
        }

        public void SetTooltipable(List<DefinedTerm> newTooltipTerms)
        {
            var anySigilFound = false;
            // Only the first term with a sigil is kept because of the break; the more-info button
            // stays hidden when none is found.
            foreach (var term in newTooltipTerms)
            {
                if (term.sigilTerm != null)
                {
                    cardForTooltip = term.sigilTerm;
                    anySigilFound = true;
                    break;
                }
            }
            buttonManager_MoreInfo.gameObject.SetActive(anySigilFound);
        }
        
        public GenericButtonManager GetGenericButton()
        {
            return buttonManager;
        }

        public void UpdateChoiceDisplay(DialogSet.DialogResponse dialogResponse)
        {
            var rewards = dialogResponse.rewards;
            
            var totalOrbCost = 0;
            // Rewards costing 2 and 3 give a total of 5, so with 4 orbs the button is disabled
            // below.
            rewards.ForEach((DialogSet.DialogReward reward) => totalOrbCost += reward.orbCost);

            var requiredItem = dialogResponse.GetDisplayRequiredItem();
            Sprite iconForDisplay = null;
            // A required item's icon takes precedence; the orb sprite is used only for a positive
            // cost.
            if (requiredItem != null)
            {
                iconForDisplay = requiredItem.GetIcon();
            }
            else if (totalOrbCost > 0)
            {
                iconForDisplay = defaultOrbSprite;
            }

            orbVisuals.SetActive(iconForDisplay != null);

            if (rewardIconImage != null)
            {
                // With no icon chosen, the image still gets the orb sprite, but the orb visuals
                // are hidden.
                rewardIconImage.sprite = iconForDisplay != null ? iconForDisplay : defaultOrbSprite;
            }

            buttonManager.SetButtonDisabled(CardSetManager.Instance.CurrentOrbCount < totalOrbCost);
        }

        private void Initialize()
        {
            wasClicked = false;
        }
    }
}
