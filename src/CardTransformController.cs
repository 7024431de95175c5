/*
 * Plays a timed sequence that shows a card with its old sigil, swaps in the new sigil with an
 * upgrade effect, and then hands the card to one of two acquisition controllers. ShowTransform
 * starts the async sequence without awaiting it, so callers return at once.
 */
using Cysharp.Threading.Tasks;
using RenreDor.Cards;
using RenreDor.Sigils.Definitions;
using UnityEngine;

public class CardTransformController : MonoBehaviour
{
    [SerializeField] CardInBrowser cardInBrowserPrefab;
    [SerializeField] GameObject transformCardContainer;
    [SerializeField] Animator cardParentAnimator;

    public static CardTransformController Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowTransform(SigilDefinition oldSigil, SigilDefinition newSigil, bool useAlternateAcquisitionController = false, float delay = 0f)
    {
        ShowTransform_Async(oldSigil, newSigil, useAlternateAcquisitionController, delay).Forget();
    }

    async UniTask ShowTransform_Async(SigilDefinition oldSigil, SigilDefinition newSigil, bool useAlternateAcquisitionController = false, float delay = 0f)
    {
        // Every wait in this sequence ignores time scale.
        await UniTask.WaitForSeconds(delay, true, PlayerLoopTiming.Update);
        cardParentAnimator.SetTrigger("Start");
        var card = Instantiate(cardInBrowserPrefab, transformCardContainer.transform);

        card.transform.localPosition = new Vector3(0, 0);

        card.Initialize(null, oldSigil, false, false, false);

        // The old sigil shows for 0.5 s and the upgraded card for 0.9 s, so the hand-off comes 1.4
        // s after the delay.
        await UniTask.WaitForSeconds(0.5f, true, PlayerLoopTiming.Update);

        card.card.sigil = newSigil;
        card.card.UpgradeCard();

        await UniTask.WaitForSeconds(0.9f, true, PlayerLoopTiming.Update);

        if(useAlternateAcquisitionController)
        {
            CardAcquisitionController_Alternate.AnimateCard(card);
        }
        else
        {
            CardAcquisitionController.AnimateCard(card);
        }
        
    }
}
