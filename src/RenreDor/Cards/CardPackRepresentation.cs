/*
 * Displays a card pack sigil: the localized name styled by the card-pack rich-text rule, the main
 * art, the icon and the foil tint.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Shared.RichText;

namespace RenreDor.Cards
{
    public class CardPackRepresentation : MonoBehaviour
    {
        [SerializeField]
        private Image mainArt;

        [SerializeField]
        private Image packIcon;

        [SerializeField]
        private Image packFoil;

        [SerializeField]
        private TextMeshProUGUI packNameText;

        [SerializeField]
        private GameObject astralGemLabel;

        public void Initialize(CardPackSigilDefintion cardPackSigil)
        {
            packNameText.text = RichTextHelpers.cardPackName.ApplyToString(cardPackSigil.GetLocalizedName(true));
            this.mainArt.sprite = cardPackSigil.mainSprite;

            this.packIcon.sprite = cardPackSigil.iconSprite;

            this.packFoil.color = cardPackSigil.color;
            // Any non-white foil color shows the astral gem label. This method only ever activates
            // the label and never hides it.
            if(cardPackSigil.color != Color.white)
            {
                astralGemLabel.SetActive(true);
            }
        }
    }
}
