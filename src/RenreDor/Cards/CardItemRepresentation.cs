/*
 * Fills an item card's name, description and art from the ItemDefinition found by the sigil's item
 * key.
 */
using RenreDor.Items;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Cards
{
    public class CardItemRepresentation : MonoBehaviour
    {
        [SerializeField]
        private Image mainArt;

        [SerializeField]
        private TextMeshProUGUI nameText;

        [SerializeField]
        private TextMeshProUGUI descriptionText;
        public void Initialize(ItemSigilDefintion itemSigil)
        {
            ItemDefinition def = ItemDataManager.ItemFromKey(itemSigil.itemkey);
            // An unknown key leaves the existing text and sprite untouched.
            if(def == null)
            {
                return;
            }

            nameText.text = def.GetLocalizedName();
            descriptionText.text = def.GetLocalizedDescription();
            mainArt.sprite = def.GetIcon();
        }
    }
}
