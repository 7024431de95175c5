/*
 * Forwards OnUnhoverComplete to its CardInBrowser, which returns the sorting order to base if the
 * card is not hovered again.
 */
using UnityEngine;
using RenreDor.Sigils.Definitions;
using RenreDor.Combat.Selection;
using RenreDor.Combat;
using UnityEngine.Rendering;
using RenreDor.Audio;

namespace RenreDor.Cards
{
    public class CardInBrowserAnimationListener : MonoBehaviour
    {
        [SerializeField]
        private CardInBrowser cardInBrowser;

        public void OnUnhoverComplete()
        {
            cardInBrowser.OnUnhoverComplete();
        }
    }
}
