/*
 * Adapts a Card for the reward browser. It forwards select to CardInRewardBrowser.OnClickDown and
 * wraps hover with tooltips and attribute expansion. Initialize and Cleanup do nothing.
 */
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using RenreDor.Audio;

namespace RenreDor.Cards
{
    [RequireComponent(typeof(Card))]
    public class InRewardCardSupport : CardSupport
    {
        [SerializeField]
        Card card;

        [SerializeField]
        CardInRewardBrowser cardInRewardBrowser;

        bool hovered;

        UnityEngine.Events.UnityAction cursorPoseListener;

        public override void Initialize()
        {

        }

        public override void Cleanup()
        {

        }

        public void OnSelect()
        {
            cardInRewardBrowser.OnClickDown();
        }

        public void OnHoverStart()
        {
            card.ShowTooltips = true;
            hovered = true;
            // The browser may ignore this while hover or interaction is disabled, but tooltips and
            // expansion still switch on.
            cardInRewardBrowser.OnHoverEnter();
            card.SetAttributeExpansion(true);
        }

        public void OnHoverEnd()
        {
            card.ShowTooltips = false;
            hovered = false;
            cardInRewardBrowser.OnHoverExit();
            card.SetAttributeExpansion(false);
        }

       
    }
}
