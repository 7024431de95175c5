/*
 * Fills one tooltip element in one of two ways: for most terms, a bold title followed by a smaller
 * description; for sigil terms, the title plus a freshly instantiated card preview under
 * cardParent. Layout settles over several frames in TooltipSizingWorkaround. That coroutine sizes
 * the description, then toggles the ContentSizeFitter off and on so the layout is rebuilt. It then
 * waits a short realtime delay and asks the owning TooltipGroup to nudge the stack back on screen,
 * and only after that opens the animator. sourceGroup is set at the start of each display call and
 * read by the coroutine, so a display call must come before sizing runs. RemoveTooltip destroys
 * any preview, closes the animator and stops pending coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using RenreDor.Cards;
using Sirenix.Utilities;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Interface
{
    public class Tooltip : MonoBehaviour
    {
        /// <summary>
        /// Group that created this tooltip; the sizing coroutine calls back into it to keep the
        /// whole stack inside the screen.
        /// </summary>
        TooltipGroup sourceGroup;
        [SerializeField] RectTransform selfRectTransform;
        [SerializeField] TextMeshProUGUI tooltipText;
        [SerializeField] Animator tooltipAnimator;
        [SerializeField] LayoutElement descriptionLayoutElement;

        [SerializeField] Transform cardParent;
        [SerializeField] float maxWidth;

        /// <summary>
        /// Prefab cloned for sigil previews. currentCard holds the live clone, and there is at most
        /// one at a time because each new preview destroys the previous one.
        /// </summary>
        [SerializeField] Card cardInTooltip;
        Card currentCard;

        public void DisplayTooltip(DefinedTerm definedTerm, TooltipGroup tooltipGroup, string appendedTitleString = "")
        {
            sourceGroup = tooltipGroup;

            // A null term logs and returns before any text or coroutine starts, so the tooltip is
            // never opened.
            if (definedTerm == null)
            {
                Debug.LogWarning("Null defined term when attempting to display tooltip!");
                return;
            }


            // Sigil terms take a separate path that shows a card preview instead of a description.
            if (definedTerm.term == DefinedTerm.Term.SigilTerm)
            {
                DisplaySigilTooltip(definedTerm, tooltipGroup);
                return;
            }





            // The size tag is never closed, so everything after the title renders at 89%.
            // appendedTitleString sits inside the bold title, so a suffix such as " (Q)" appears
            // bold after the name.
            tooltipText.text = "<b>" + definedTerm.GetTitle() + appendedTitleString + "</b>\n" + "<size=89%>" + definedTerm.GetDescription();
            StartCoroutine(TooltipSizingWorkaround());


        }

        void DisplaySigilTooltip(DefinedTerm sigilTerm, TooltipGroup tooltipGroup)
        {
            sourceGroup = tooltipGroup;

            // Without a sigil definition nothing is shown. The warning names the current card's
            // sigil when one is available.
            if (sigilTerm.sigilTerm == null)
            {
                if (currentCard == null || currentCard.sigil == null || currentCard.sigil._internalName == null)
                {
                    UnityEngine.Debug.LogWarning("Null sigil defintion term when attempting to display tooltip on null card!");
                }
                else
                {
                    UnityEngine.Debug.LogWarning($"Null sigil defintion term when attempting to display tooltip on {currentCard.sigil._internalName}");
                }

                return;
            }



            tooltipText.text = sigilTerm.GetTitle();


            // Replaces any earlier preview so repeated calls don't stack cards under cardParent.
            if (currentCard != null)
            {
                Destroy(currentCard.gameObject);
            }
            currentCard = Instantiate(cardInTooltip, cardParent);
            currentCard.InitializeFromPool(sigilTerm.sigilTerm, null, true);


            StartCoroutine(TooltipSizingWorkaround());
        }

        IEnumerator TooltipSizingWorkaround()
        {
            // Each null yield waits one frame, so the layout changes from the previous step are
            // applied before the next step reads them.
            yield return null;
            SizeTooltip();
            yield return null;
            // Disabling and re-enabling the fitter on separate frames forces it to recompute the
            // tooltip's size from the new preferred width.
            GetComponent<ContentSizeFitter>().enabled = false;
            yield return null;
            GetComponent<ContentSizeFitter>().enabled = true;
            // A realtime wait, so it still elapses while Time.timeScale is zero.
            yield return new WaitForSecondsRealtime(0.075f);
            // Before opening, the group shifts vertically if the stack crosses the screen top or
            // bottom; this call also updates isLeftOffscreen.
            sourceGroup.NudgeScreenBounds();
            
            yield return null;
            yield return null;

			// Two frames pass first, during which TooltipGroup.LateUpdate may switch to its
			// alternate follow target; the bounds are then measured again.
			if (sourceGroup.isLeftOffscreen)
			{
				sourceGroup.NudgeScreenBounds();
			}

            tooltipAnimator.SetBool("Open", true);

            // SafeIsUnityNull also treats a destroyed card as null. The preview is refreshed in
            // two passes two frames apart, then its attribute section is expanded.
            if (!currentCard.SafeIsUnityNull())
            {
                currentCard.UpdateVisuals(true, false, false);
                yield return null;
                yield return null;
                currentCard.UpdateVisuals(false, true, false);
                currentCard.SetAttributeExpansion(true);
            }



        }
        public RectTransform GetRectTransform()
        {
            return selfRectTransform;
        }
        
        public void OnValidate()
        {
            
        }






        /// <summary>
        /// Sigil previews get a fixed 9 x 13.5 size. Otherwise the width is the text's preferred
        /// width capped at maxWidth, and the cap is raised 1.3x in handheld visual mode. With
        /// maxWidth 300 in that mode the cap is 390, so text preferring 450 gets 390 and text
        /// preferring 200 keeps 200.
        /// </summary>
        void SizeTooltip()
        {
            if (currentCard != null)
            {
                descriptionLayoutElement.preferredWidth = 9f;
                descriptionLayoutElement.preferredHeight = 13.5f;
                return;
            }

            float max = maxWidth;
            if (ControllerUIInputManager.IS_HANDHELD_VISUAL_MODE)
            {
                max *= 1.3f;
            }

            if (tooltipText.preferredWidth > max)
            {
                descriptionLayoutElement.preferredWidth = max;
            }
            else
            {
                descriptionLayoutElement.preferredWidth = tooltipText.preferredWidth;
            }
        }

        public void RemoveTooltip()
        {
            if (currentCard != null)
            {
                Destroy(currentCard.gameObject);
            }
            tooltipAnimator.SetBool("Open", false);
            // Stopping coroutines prevents a pending sizing pass from reopening the animator after
            // close.
            StopAllCoroutines();
        }
    }
}
