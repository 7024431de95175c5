/*
 * Shows a mastery-unlock popup. Show clears earlier entries, sets the mastery and character texts,
 * pushes a controller layout and grants a per-class achievement at maximum mastery. The unlock
 * entries are built one frame later by a coroutine, with storedUnlockInfo carrying the contents
 * across and cleared after use. Show_Async wraps Show and completes once IsFullyHidden holds,
 * which requires Hide to have cleared the Show flag and parent to be inactive; this class never
 * deactivates parent itself.
 */
using System.Collections;
using Cysharp.Threading.Tasks;
using RenreDor.Cards;
using RenreDor.GameState;
using RenreDor.Items;
using RenreDor.Shared;
using RenreDor.Sigils.Definitions;
using BrivoTro.Utilities;
using TMPro;
using UnityEngine;

public class UnlockPopup : MonoBehaviour
{
    #region Variables
    [SerializeField]
    private GameObject parent;

    [SerializeField]
    private Animator animator;

    [SerializeField]
    private CardInBrowser cardUnlockPrefab;

    [SerializeField]
    private GameObject startingDeckLabelPrefab;

    [SerializeField]
    private ArtifactInCompendium artifactInUnlockPrefab;

    [SerializeField]
    private ControllerUIInputManager.ControllerUILayout layout;

    [SerializeField]
    private GameObject unlockContentContainer;

    [SerializeField]
    private GameObject itemUnlockContainer;

    [SerializeField]
    private TMP_Text characterNameText;

    [SerializeField]
    private TMP_Text masteryLevelText;

    /// <summary>
    /// Handoff from Show to InstantiateCardsCoroutine.
    /// </summary>
    private MasteryDefinition.UnlockContents storedUnlockInfo;
    #endregion

    #region Functions

    public async UniTask Show_Async
    (
        MasteryDefinition.UnlockContents unlockInfo = null
	,   int masteryLevel = 0
    )
    {
        Show(unlockInfo, masteryLevel);

        await STasync.WaitUntil(IsFullyHidden);
    }

    public void Show(MasteryDefinition.UnlockContents unlockInfo = null, int masteryLevel = 0)
    {
        // Old entries are destroyed before new ones are queued, so repeated shows do not stack
        // earlier unlocks.
        DestroyAllOldUnlocks();

        storedUnlockInfo = unlockInfo;

        animator.SetBool("Show", true);

        StartCoroutine(InstantiateCardsCoroutine());
        // If the localized template fails to format with the level, the text falls back to a
        // placeholder.
        try {
            masteryLevelText.text = string.Format(I2.Loc.ScriptLocalization.UI_UnlockScreen.Mastery, masteryLevel);
        }
        catch {
            masteryLevelText.text = "loc error";
        }
        characterNameText.text = SaveUtility.currentPlayerClass.LocalizeName();

        // The popup's layout is added for controller navigation here and cleared again in Hide.
        ControllerUIInputManager.Instance.AddUILayout(layout, false);

        // The achievement is granted when the shown level reaches or exceeds the maximum; player
        // types other than the three listed grant nothing.
        if (MasteryManager.MaximumMasteryLevel() <= masteryLevel)
        {
            switch (SaveUtility.currentPlayerClass.playerType)
            {
                case PlayerClass.PlayerClassType.Persist:
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Mastery_Char1, true);
                    break;
                case PlayerClass.PlayerClassType.Glass:
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Mastery_Char2, true);
                    break;
                case PlayerClass.PlayerClassType.Burn:
                    SteamworksHelper.Steamworks_SetAchievement(SteamworksHelper.Achievement.Mastery_Char3, true);
                    break;
                default:
                    break;
            }
        }
    }

    public IEnumerator InstantiateCardsCoroutine()
    {
        // Waiting until the end of the frame lets the deferred Destroy calls from
        // DestroyAllOldUnlocks finish before new children are added.
        yield return new WaitForEndOfFrame();

        SetUnlocks(storedUnlockInfo);
        storedUnlockInfo = null;
    }

    public void Hide()
    {
        animator.SetBool("Show", false);

        ControllerUIInputManager.Instance.ClearMatchingLayouts(layout);
    }

    /// <summary>
    /// Both conditions are needed: Hide clears the animator flag, but parent must also have been
    /// deactivated.
    /// </summary>
    public bool IsFullyHidden()
    {
        return (
            !parent.activeSelf
            && !animator.GetBool("Show")
        );
    }

    private void DestroyAllOldUnlocks()
    {
        foreach(Transform t in unlockContentContainer.transform)
        {
            Destroy(t.gameObject);
        }

        foreach(Transform t in itemUnlockContainer.transform)
        {
            Destroy(t.gameObject);
        }
    }

    /// <summary>
    /// A null argument leaves the containers empty.
    /// </summary>
    public void SetUnlocks(MasteryDefinition.UnlockContents unlocks)
    {
        if (unlocks == null)
        {
            return;
        }

        foreach(SigilDefinition.SigilReference sigilRef in unlocks.cards)
        {
            CardInBrowser card = Instantiate(cardUnlockPrefab, unlockContentContainer.transform);
            card.Initialize(null, sigilRef.GetSigilDefinition(), true);
            // Cards are pulled forward in world space, while items below set a local offset
            // instead.
            card.gameObject.transform.position += new Vector3(0f, 0f, -2f);
        }

        if (unlocks.items != null)
        {
            foreach(ItemKey item in unlocks.items)
            {
                ArtifactInCompendium newItem = Instantiate(artifactInUnlockPrefab, itemUnlockContainer.transform);
                newItem.Initialize(item, true);
                newItem.gameObject.transform.localPosition = new Vector3(0f, 0f, -2f);
            }
        }

        if (unlocks.startingDecks != null)
        {
            foreach(int index in unlocks.startingDecks)
            {
                // Only variants with at least one replacement are unlocked in the save data and
                // shown, as their replacement cards.
                if (CardSetManager.Instance.GetStartingDeckVariantForCharacter(SaveUtility.currentPlayerClass, index, out var variant) && variant.replacementList.Count > 0)
                {
                    SaveUtility.metaProgressionData.UnlockStartingDeckForCharacter(SaveUtility.currentPlayerClass.playerType, index);

                    bool firstCard = true;
                    foreach(var card in variant.replacementList)
                    {
                        CardInBrowser newCard = Instantiate(cardUnlockPrefab, unlockContentContainer.transform);
                        newCard.Initialize(null, card.newSigil.GetSigilDefinition(), true);
                        newCard.gameObject.transform.position += new Vector3(0f, 0f, -2f);

                        // The label is placed right after each variant's first card, so that
                        // variant's entries read card, label, then the remaining cards.
                        if (firstCard)
                        {
                            Instantiate(startingDeckLabelPrefab, unlockContentContainer.transform).gameObject.transform.position += new Vector3(0f, 0f, -2f);
                            firstCard = false;
                        }
                    }
                }
            }
        }
    }
    #endregion
}
