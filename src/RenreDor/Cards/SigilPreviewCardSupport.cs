/*
 * Prepares a card for sigil preview by turning default preview off and switching tooltips and
 * attribute expansion on. Cleanup does nothing.
 */
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Cards
{
    [RequireComponent(typeof(Card))]
    public class SigilPreviewCardSupport : CardSupport
    {
        [SerializeField]
        Card card;

        public override void Initialize()
        {
            card.allowDefaultPreview = false;
            card.ShowTooltips = true;
            card.SetAttributeExpansion(true);
        }

        public override void Cleanup()
        {

        }
    }
}
