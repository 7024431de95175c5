/*
 * A card pack sigil asset that adds display data: a main sprite, an icon sprite and a tint that
 * defaults to white. All three are marked ES3NonSerializable, so Easy Save leaves them out of
 * saves.
 */
using RenreDor.Combat.Parameters;
using UnityEngine;

namespace RenreDor.Sigils.Definitions
{
    [CreateAssetMenu(fileName = "CardPackSigil", menuName = "Sigils/CardPack", order = 10)]
    public class CardPackSigilDefintion : SigilDefinition
    {
        [Header("Card Pack Stuff")]
        [ES3NonSerializable]
        public Sprite mainSprite;
        [ES3NonSerializable]
        public Sprite iconSprite;
        [ES3NonSerializable]
        public Color color = Color.white;
    }
}
