/*
 * A singleton overlay that shows an enlarged, controller-navigable view of one sigil's card and
 * closes on almost any combat input. Awake subscribes each combat action to CloseViewerIfOpen.
 * OpenViewer draws the card, groups its slots, picks a starting controller selection and registers
 * the layout. isOpen blocks reopening. wasOpenLastFrame turns true one frame after opening, so the
 * opening input cannot close the viewer. wasOpenRecently stays true for 0.1 seconds after closing.
 */
using System.Collections;
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;
using UnityEngine;
using UnityEngine.InputSystem;
using Cysharp.Threading.Tasks;
using RenreDor.Cards;
using RenreDor.Audio;
using Sirenix.Utilities;

public class CardDetailViewer : MonoBehaviour
{
    public static CardDetailViewer Instance;

    MainInput input;
    InputAction selectAction;
    InputAction cancelAction;
    InputAction detailAction;
    InputAction mapAction;
    InputAction settingsAction;
    InputAction playerDeck;
    InputAction controller_SelectAction;
    InputAction drawPileAction;
    InputAction discardPileAction;
    InputAction exhaustPileAction;

    /// <summary>
    /// Holds the Card0 to Card11 actions. They are subscribed so they close the viewer, but this
    /// component never enables or disables them.
    /// </summary>
    List<InputAction> cardNumberActions = new();

    [SerializeField] FixedCardSupport fixedCard;
    [SerializeField] ControllerUIInputManager.ControllerUILayout layout;

    //for special context
    bool wasOpenLastFrame = false;
    /// <summary>
    /// Stays true from opening until 0.1 unscaled seconds after closing; it is read through
    /// WasRecentlyOpen.
    /// </summary>
    bool wasOpenRecently = false;
    bool isOpen = false;

    private void Awake()
    {
        Instance = this;
        input = ControllerUIInputManager.GetMainInput();

        // Without the shared input asset, no actions are fetched or subscribed. OnDestroy checks
        // the same condition before unsubscribing.
        if (input == null) return;

        selectAction = input.Combat.Select;
        cancelAction = input.Combat.Cancel;
        detailAction = input.Combat.Detail_ControllerOnly;
        mapAction = input.Combat.Map;
        settingsAction = input.Combat.Settings_NOREBIND;
        playerDeck = input.Combat.PlayerDeck;

        drawPileAction = input.Combat.DrawPile;
        discardPileAction = input.Combat.DiscardPile;
        exhaustPileAction = input.Combat.ExhaustPile;

        cardNumberActions.Add(input.Combat.Card0);
        cardNumberActions.Add(input.Combat.Card1);
        cardNumberActions.Add(input.Combat.Card2);
        cardNumberActions.Add(input.Combat.Card3);
        cardNumberActions.Add(input.Combat.Card4);
        cardNumberActions.Add(input.Combat.Card5);
        cardNumberActions.Add(input.Combat.Card6);
        cardNumberActions.Add(input.Combat.Card7);
        cardNumberActions.Add(input.Combat.Card8);
        cardNumberActions.Add(input.Combat.Card9);
        cardNumberActions.Add(input.Combat.Card10);
        cardNumberActions.Add(input.Combat.Card11);
        controller_SelectAction = input.Combat.Select_ControllerOnly_UI;

        selectAction.performed += CloseViewerIfOpen;
        cancelAction.performed += CloseViewerIfOpen;
        detailAction.performed += CloseViewerIfOpen;
        mapAction.performed += CloseViewerIfOpen;
        settingsAction.performed += CloseViewerIfOpen;
        playerDeck.performed += CloseViewerIfOpen;
        controller_SelectAction.performed += CloseViewerIfOpen;
        drawPileAction.performed += CloseViewerIfOpen;
        discardPileAction.performed += CloseViewerIfOpen;
        exhaustPileAction.performed += CloseViewerIfOpen;

        // Pressing any card-number key also closes the viewer.
        foreach (var action in cardNumberActions)
        {
            action.performed += CloseViewerIfOpen;
        }
    }

    private void OnEnable()
    {
        selectAction.Enable();
        cancelAction.Enable();
        detailAction.Enable();
        mapAction.Enable();
        settingsAction.Enable();
        playerDeck.Enable();
        controller_SelectAction.Enable();
        drawPileAction.Enable();
        discardPileAction.Enable();
        exhaustPileAction.Enable();
    }

    private void OnDisable()
    {
        selectAction.Disable();
        cancelAction.Disable();
        detailAction.Disable();
        settingsAction.Disable();
        mapAction.Disable();
        playerDeck.Disable();
        controller_SelectAction.Disable();
        drawPileAction.Disable();
        discardPileAction.Disable();
        exhaustPileAction.Disable();
    }

    private void OnDestroy()
    {
        if (input == null) return;
        selectAction.performed -= CloseViewerIfOpen;
        cancelAction.performed -= CloseViewerIfOpen;
        detailAction.performed -= CloseViewerIfOpen;
        mapAction.performed -= CloseViewerIfOpen;
        settingsAction.performed -= CloseViewerIfOpen;
        playerDeck.performed -= CloseViewerIfOpen;
        controller_SelectAction.performed -= CloseViewerIfOpen;
        drawPileAction.performed -= CloseViewerIfOpen;
        discardPileAction.performed -= CloseViewerIfOpen;
        exhaustPileAction.performed -= CloseViewerIfOpen;
        foreach (var action in cardNumberActions)
        {
            action.performed -= CloseViewerIfOpen;
        }
    }



    public void OpenViewer(SigilDefinition sigil)
    {
        // Card packs and item sigils are never shown here; the method returns before the selection
        // sound plays.
        if (sigil is CardPackSigilDefintion || sigil is ItemSigilDefintion)
        {
            return;
        }
        AudioManager.Trigger(AudioTrigger.TriggerType.Sigil_Select);
        // The sound plays even when the viewer is already open, but a second call makes no other
        // change.
        if (isOpen) return;
        isOpen = true;
        wasOpenRecently = true;
        // The first child holds the visible viewer and is shown or hidden as a whole.
        transform.GetChild(0).gameObject.SetActive(true);
        fixedCard.Redraw(sigil, true, false);

        //fetch starting controller selection position

        //assign the layout to the card
        var card = fixedCard.GetCard();

        // Attribute, action and addendum slots all go into the layout's first button group, so the
        // controller can move between them once the layout is active.
        foreach (var slot in card.GetAttributeSlots_Unsafe())
        {
            slot.selectableGroup = layout.buttonGroups[0];
        }

        foreach (var slot in card.GetActionSlotElements_Unsafe())
        {
            slot.selectableGroup = layout.buttonGroups[0];
        }

        foreach (var slot in card.GetAddenumSlotElements_Unsafe())
        {
            slot.selectableGroup = layout.buttonGroups[0];
        }
        ControllerUIInputManager.Instance.AddUILayout(layout);

        // The starting selection is the first interactable attribute slot. If there is none, it is
        // the first interactable action slot; if neither exists, it stays null.
        GameObject selectObj = null;
        var attrs = card.GetAttributeSlots_Unsafe();
        if (!attrs.IsNullOrEmpty())
        {
            foreach (var attr in attrs)
            {
                if (attr.IsInteractable())
                {
                    selectObj = attr.gameObject;
                    break;
                }
            }
        }

        var actions = card.GetActionSlotElements_Unsafe();
        if (selectObj == null && !actions.IsNullOrEmpty())
        {
            foreach (var action in actions)
            {
                if (action.IsInteractable())
                {
                    selectObj = action.gameObject;
                    break;
                }
            }
        }

        layout.startingControllerSelection = selectObj;

        // The layout is cleared and added again after startingControllerSelection is set, so it is
        // registered with the chosen starting slot.
        ControllerUIInputManager.Instance.ClearMatchingLayouts(layout);
        ControllerUIInputManager.Instance.AddUILayout(layout);



        // Stops a pending SetOpenLastFrame from an earlier open before scheduling a new one.
        StopAllCoroutines();
        StartCoroutine(SetOpenLastFrame());
    }

    IEnumerator SetOpenLastFrame()
    {
        // Waiting one frame means an input performed in the frame that opened the viewer still
        // finds wasOpenLastFrame false, so it does not close the viewer.
        yield return null;
        wasOpenLastFrame = true;
    }

    void CloseViewerIfOpen(InputAction.CallbackContext a)
    {
        // Every subscribed action calls this, so presses while closed, or in the opening frame, do
        // nothing.
        if (!wasOpenLastFrame) return;

        wasOpenLastFrame = false;
        isOpen = false;
        

        transform.GetChild(0).gameObject.SetActive(false);
        ControllerUIInputManager.Instance.ClearMatchingLayouts(layout);
        // The countdown runs without being awaited; wasOpenRecently clears 0.1 seconds later.
        RecentlyCountdown().Forget();
    }

    async UniTaskVoid RecentlyCountdown()
    {
        // The true argument ignores time scale, so the countdown still ends when time scale is
        // zero.
        await UniTask.WaitForSeconds(0.1f, true, PlayerLoopTiming.Update);
        wasOpenRecently = false;
    }


    /// <summary>
    /// True while open and for 0.1 seconds after closing, so callers can recognise the press that
    /// just closed the viewer.
    /// </summary>
    public bool WasRecentlyOpen()
    {
        return isOpen || wasOpenRecently;
    }
}
