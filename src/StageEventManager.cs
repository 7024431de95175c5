/*
 * Runs the dialog events shown between and around fights. LoadStageEvent opens an event,
 * UpdateText builds a filtered button for each response, and clicking a button sends that
 * response's reward list to OnRewardSelected. OnRewardSelected applies the rewards in order,
 * usually by awaiting a selection prompt, and then closes the event. The inEvent and inReward
 * flags on the single Instance are shared with the static WaitForSpecialDialog helpers, which
 * chain several events by waiting on each step's OnComplete. OnRewardSelected invokes OnComplete
 * for special-dialog steps instead of saving the run and showing the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreDor.Ascension;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Selection.Targets;
using RenreDor.Encounters;
using RenreDor.Encounters.Dialog;
using RenreDor.GameState;
using RenreDor.Geometry;
using RenreDor.Items;
using RenreDor.Map;
using RenreDor.Rendering;
using RenreDor.Settings;
using RenreDor.Shared;
using RenreDor.Shared.RichText;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using MoreMountains.Tools;
using UnityEngine;
using Cysharp.Threading.Tasks;
using RenreDor.Audio;
using RenreDor.Combat.Selection;
using RenreDor.Environments;
using Sirenix.Utilities;
using TMPro;



using Unity.Mathematics;

using Febucci.UI;

using UnityEngine.UI;

/// <summary>
/// Scene component reached through the static Instance field. The static helpers below go through
/// Instance, so a StageEventManager must have run Awake before any of them is called.
/// </summary>
public class StageEventManager : MonoBehaviour
{
    /// <summary>
    /// Awake assigns this with no duplicate check, so the last instance to wake wins.
    /// WaitForSpecialDialog re-reads it after a timed wait and stops if it has become null.
    /// </summary>
    public static StageEventManager Instance;
    /// <summary>
    /// Controller navigation layout that LoadStageEvent pushes. Its startingControllerSelection is
    /// rewritten on each load so that controller focus starts on the top response button.
    /// </summary>
    [SerializeField]
    private ControllerUIInputManager.ControllerUILayout stageEventLayout;
    /// <summary>
    /// Driven only through its "Show" bool: LoadStageEvent sets it true and Clear sets it false.
    /// </summary>
    [SerializeField]
    private Animator primaryAnimator;
    [SerializeField]
    private Transform dialogOptionParent;
    [SerializeField]
    private DialogOption dialogOption_prefabRef;
    /// <summary>
    /// Its first child and the group itself are rebuilt at once after the buttons change, so their
    /// sizes are correct before the title is made visible.
    /// </summary>
    [SerializeField]
    private VerticalLayoutGroup verticalLayoutGroup;
    /// <summary>
    /// Title text of the event. UpdateText makes it transparent while the buttons are rebuilt and
    /// sets it back to white two frames later.
    /// </summary>
    public TextMeshProUGUI mainText;
    /// <summary>
    /// useTypeWriter is copied from each event's dialog set, so the typewriter reveal is switched
    /// on or off per event.
    /// </summary>
    [SerializeField]
    private TypewriterByCharacter typewriter;
    /// <summary>
    /// Buttons built for the current event. UpdateText destroys and clears them before it builds
    /// the new set, and entry 0 seeds the controller's starting selection.
    /// </summary>
    private List<DialogOption> liveDialogOptions = new List<DialogOption>();
    /// <summary>
    /// Set by LoadStageEvent. It is cleared after the map is shown, when a special-dialog step
    /// completes, or by WaitForSpecialDialog after a timed step loaded mid-combat.
    /// </summary>
    public bool inEvent = false;
    /// <summary>
    /// Guards OnRewardSelected against re-entry. It is set on the first click so that later clicks
    /// return at once while rewards resolve, and it is cleared after the reward loop or by the next
    /// LoadStageEvent.
    /// </summary>
    public bool inReward = false;

    /// <summary>
    /// Publishes the singleton and resets both flags, so a freshly loaded scene starts outside any
    /// event.
    /// </summary>
    private void Awake()
    {
        Instance = this;
        inEvent = false;
        inReward = false;
    }

    /// <summary>
    /// Opens an event. It marks the event active, tells the encounter router that it started, runs
    /// any astral transitions the data asks for, builds the text and buttons, shows the panel and
    /// pushes controller navigation. midCombatLoad is used only as the negated second argument to
    /// AddUILayout.
    /// </summary>
    public async UniTask LoadStageEvent(StageEventEncounterData data, bool midCombatLoad = false)
    {
        // Resetting inReward here means a new event always accepts a click, even if an earlier
        // reward flow returned before clearing the flag.
        this.inEvent = true;
        this.inReward = false;

        // The router is optional. Without it the event still loads and only the EncounterStart
        // message carrying the visual type is skipped.
        if(EncounterEventRouter.Instance != null)
        {
            EncounterEventRouter.EncounterEventMessage startEventTrigger = new EncounterEventRouter.EncounterEventMessage();
            startEventTrigger.trigger = EncounterEventRouter.EncounterTriggerType.EncounterStart;
            startEventTrigger.visualType = data.visuals.visualType;
            
            EncounterEventRouter.Instance.SendEncounterEvent(startEventTrigger);
        }
        
        // Both transitions are awaited before any text is built, so the dialog appears only after
        // them. If both flags are set, the astral world load runs first and then the in-place
        // appearance.
        if(data.isAstral)
        {
            await AstralWorldLoad();
        }

        if(data.loadAstralManInPlace)
        {
            await AstralMan_LoadInPlace();
        }

        // Not awaited, but the only await inside UpdateText is its final two-frame delay. The old
        // buttons are therefore destroyed and the new ones built before the next line runs, and
        // only the title fade-in happens later.
        UpdateText(data).Forget();

        primaryAnimator.SetBool("Show", true);
        // Closes the settings screen and the card browser so that neither remains open over the
        // dialog.
        SettingsManager.Instance.CloseSettings();

        SelectionManager.Instance.ClosePlayerCardBrowser();
        // UpdateText has already pointed the starting selection at the first button's root object;
        // this replaces it with that button's generic button object. If no option passed the
        // filters, the previously stored selection is kept.
        if (!liveDialogOptions.IsNullOrEmpty())
        {
            this.stageEventLayout.startingControllerSelection = liveDialogOptions[0].GetGenericButton().gameObject;
        }
        ControllerUIInputManager.Instance.AddUILayout(this.stageEventLayout, !midCombatLoad);

    }

    /// <summary>
    /// Rebuilds the title and one button per response option. An option is dropped when its total
    /// orb cost is nonzero and the orb has never been seen, or when the cost exceeds the current
    /// orb count, unless one of its rewards sets forceVisibility. It is also dropped when required
    /// items or a required ascension are missing, or a forbidden ascension is active. For example,
    /// rewards costing 1 and 2 sum to 3, so with 2 orbs the option is hidden unless forced visible.
    /// </summary>
    public async UniTask UpdateText(StageEventEncounterData data)
    {
        // The flag comes from the dialog set, not from the component, so each event decides
        // whether its title types out.
        this.typewriter.useTypeWriter = data.dialogSet.useTypewritter;

        // The title stays transparent until the final two-frame wait has passed.
        this.mainText.color = Color.clear;
        this.mainText.text = RichTextHelpers.stageEventText.ApplyToString(data.dialogSet.GetTitleString());
        // Unity defers Destroy until the end of the frame, but the list is cleared right away, so
        // nothing in this class refers to the old buttons afterwards.
        foreach (var item in liveDialogOptions)
        {
            Destroy(item.gameObject);
        }
        liveDialogOptions.Clear();
        foreach (var option in data.dialogSet.responseOptions)
        {
            // Sums the orb cost over all of the option's rewards. OnRewardSelected later subtracts
            // each reward's orbCost separately, which takes the same total.
            int totalOrbCost = 0;
            option.rewards.ForEach(reward => totalOrbCost += reward.orbCost);
            // One forceVisibility reward is enough to skip both orb checks below, so such an
            // option shows even when the player has too few orbs or has never seen the orb.
            bool isForceVisible = option.rewards.Any(reward => reward.forceVisibility == true);
            if (!isForceVisible)
            {
                if(totalOrbCost != 0 && SaveUtility.metaProgressionData.hasSeenOrb == false)
                {
                    continue;
                }
            }
            if (isForceVisible == false)
            {
                if(totalOrbCost > CardSetManager.Instance.CurrentOrbCount)
                {
                    continue;
                }
            }

            // The item and ascension checks apply whether or not the option is forced visible.
            if (option.PlayerHasRequiredItems() == false)
            {
                continue;
            }

            if (option.PlayerHasRequiredAscension() == false)
            {
                continue;
            }

            if (option.PlayerDoesNotHaveForbiddenAscension() == false)
            {
                continue;
            }
            
            // Each button is a new prefab instance under dialogOptionParent. Its click listeners
            // are cleared before the single handler is added, so one click triggers exactly one
            // OnRewardSelected call.
            var option_go = Instantiate(this.dialogOption_prefabRef, dialogOptionParent);
            option_go.SetText(option.GetResponseString());
            option_go.SetTooltipable(option.GetTooltipTerms());
            option_go.UpdateChoiceDisplay(option);
            option_go.onClick.RemoveAllListeners();
            // The lambda captures this iteration's option and the event data. C# gives each
            // foreach iteration its own variable, so every button sends its own reward list along
            // with the shared sourceInfo.
            option_go.onClick.AddListener(() =>
            {

                OnRewardSelected(option.rewards, data.sourceInfo, data);
            });
            liveDialogOptions.Add(option_go);
        }
        // Rebuilds the inner child first and then the group, so the group's size is measured from
        // the child's updated size in the same frame.
        LayoutRebuilder.ForceRebuildLayoutImmediate( this.verticalLayoutGroup.transform.GetChild(0).GetComponent<RectTransform>());
        LayoutRebuilder.ForceRebuildLayoutImmediate(verticalLayoutGroup.GetComponent<RectTransform>());
        // Fallback starting selection. When this is called from LoadStageEvent, that method
        // overwrites it with the button's generic button object once this method returns.
        if (!liveDialogOptions.IsNullOrEmpty())
        {
            this.stageEventLayout.startingControllerSelection = liveDialogOptions[0].gameObject;
        }
        // Waits two frames before the title color is restored to white, making the title visible
        // again.
        await UniTask.DelayFrame(2);
        this.mainText.color = Color.white;
    }

    /// <summary>
    /// Applies a chosen response's rewards one at a time, awaiting each prompt before starting the
    /// next, and then closes the event. It is async void, so a caller cannot await it or catch its
    /// exceptions, and inReward is its only guard against a second click starting a parallel run.
    /// Each reward's changes are in place before the next one starts.
    /// </summary>
    public async void OnRewardSelected(List<DialogSet.DialogReward> rewards, EncounterInfo sourceInfo, StageEventEncounterData originalData)
    {
        if (this.inReward)
        {
            return;
        }

        inReward = true;
        // Removes every controller layout, so controller navigation no longer reaches the dialog
        // buttons while reward prompts are open.
        ControllerUIInputManager.Instance.ClearAllLayouts();
        foreach (var reward in rewards)
        {
            // Each reward's orb cost is paid before its effect and is not returned if the prompt
            // that follows is skipped.
            if (reward.orbCost != 0)
            {
                CardSetManager.Instance.CurrentOrbCount -= reward.orbCost;
            }
            // A Dust reward always gives exactly one dust; reward.count is not read in this
            // branch.
            if (reward.type == DialogSet.DialogReward.RewardType.Dust)
            {
                CardSetManager.Instance.CurrentDustCount += 1;
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ShieldRune)
            {
                // Tile selection with sigil left null. AddRunesToSigil reads
                // tileSelectorArgs.sigil back from the result, so the prompt has to fill it in.
                // The normal args allow up to count tiles and the orb args allow twice that, so
                // count 2 gives 2 or 4.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddShieldRune,
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count*2,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddShieldRune,
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
                // The pattern match also fails on a null result, in which case the sigil is not
                // edited.
                if (result is TileFromSigilSelection tileSet)
                {
                    AddRunesToSigil(tileSet, Tile.TileTypes.Shield);
                }
            }

            else if (reward.type == DialogSet.DialogReward.RewardType.AttackRune)
            {
                // Same flow as ShieldRune, but the chosen positions become Damage tiles.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddDamageRune,
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count*2,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddDamageRune,
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
                if (result is TileFromSigilSelection tileSet)
                {
                    AddRunesToSigil(tileSet, Tile.TileTypes.Damage);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.RemoveTile)
            {

                // Same two limits as the rune rewards. Passing Empty makes AddRunesToSigil remove
                // the chosen tiles instead of adding any.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.RemoveTile,
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count*2,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.RemoveTile,
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
                if (result is TileFromSigilSelection tileSet)
                {
                    AddRunesToSigil(tileSet, Tile.TileTypes.Empty);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.TrashCard)
            {

                // Same limits as the rune rewards: up to count cards, or twice that with the orb
                // args. The cards chosen are read from unsafeSelectedSigils.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.TrashCard,
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count*2,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.TrashCard,
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
                if (result is TileFromSigilSelection tileSet)
                {
                    // Removes the chosen sigils from the live player card set returned by
                    // GetUnsafePlayerCardSet. List.Remove drops only the first equal entry for
                    // each selected sigil.
                    foreach (var card in tileSet.unsafeSelectedSigils)
                    {
                        CardSetManager.Instance.GetUnsafePlayerCardSet().cards.Remove(card);
                    }
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseFocus)
            {

                // The normal args add Focus with count stacks to up to count cards. The orb args
                // keep the same card limit but double the stacks, so count 1 gives 1 stack or 2.
                // Nothing is applied after the prompt returns, and its result is not read.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Focus,
                                stacks = reward.count
                            }
                        }
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count ,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Focus,
                                stacks = reward.count*2
                            }
                        }
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseInherent)
            {

                // The normal args give one Inherent stack to each of up to count cards, and the
                // orb args give one Overprepared stack instead. As with the other infusions,
                // nothing here reads the prompt's result.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Inherent,
                                stacks = 1
                            }
                        }
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count ,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Overprepared,
                                stacks = 1
                            }
                        }
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseEager)
            {

                // The normal args give one Eager stack, and the orb args give one Overeager stack
                // instead, on up to count cards.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Eager,
                                stacks = 1
                            }
                        }
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count ,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Overeager,
                                stacks = 1
                            }
                        }
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseBolster)
            {

                // Both variants add ShieldBoost on up to count cards, with count stacks normally
                // and count*2 with the orb args.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.ShieldBoost,
                                stacks = reward.count
                            }
                        }
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count ,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.ShieldBoost,
                                stacks = reward.count*2
                            }
                        }
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseFragile)
            {

                // Only tileSelectorArgs is filled in; tileSelectorOrbArgs is left unset. One
                // Fragile stack goes on each of up to count cards.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Fragile,
                                stacks = 1
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseRunestorm)
            {

                // Normal args only: one Runestorm stack on up to count cards.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Runestorm,
                                stacks = 1
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseAshen)
            {

                // Normal args only: one Ashen stack on up to count cards.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Ashen,
                                stacks = 1
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseMutating)
            {

                // Normal args only: one Mutating stack on up to count cards.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Mutating,
                                stacks = 1
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseRetain)
            {

                // Normal args only: one Retain stack on up to count cards.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Retain,
                                stacks = 1
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseExalted)
            {

                // Normal args only: one Exalted stack on up to count cards.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Exalted,
                                stacks = 1
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseMultistrike)
            {

                // The normal args add count stacks of Multistrike to up to count cards.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Multistrike,
                                stacks = reward.count
                            }
                        }
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Resonate,
                                stacks = reward.count*2
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseResonate)
            {

                // Both variants add Resonate on up to count cards, with count stacks normally and
                // count*2 with the orb args.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Resonate,
                                stacks = reward.count
                            }
                        }
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.Resonate,
                                stacks = reward.count*2
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.InfuseStatusFocus)
            {

                // Both variants add StatusFocus on up to count cards, with count stacks normally
                // and count*2 with the orb args.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.StatusFocus,
                                stacks = reward.count
                            }
                        }
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = reward.count,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.AddCardAttribute,
                        addedAttributes = new List<SpecialAttribute>
                        {
                            new SpecialAttribute
                            {
                                type = SpecialAttribute.attributeType.StatusFocus,
                                stacks = reward.count*2
                            }
                        }
                    },
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChoseCard)
            {
                // With New_LessCardRewards, the value passed as the second argument drops by one,
                // so a count of 3 becomes 2. The count > 0 test stops a count of 0 from becoming
                // -1.
                int reduction = 0;
                if(reward.count > 0 && AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_LessCardRewards))
                {
                    reduction = 1;
                }

                // countSecondary is passed first and the possibly reduced count second. The third
                // argument is false.
                var selectionTarget = SigilFromSetSelection.SingleFromCardReward(reward.countSecondary, reward.count-reduction, false);
                var result = await SelectionManager.Instance.SelectTarget(selectionTarget) as SigilFromSetSelection;
                // Each chosen card is added as one copy and the choice is logged. A null or empty
                // result can give one dust and is logged with an empty pick list.
                if (result != null && !result.targetedSigils.IsNullOrEmpty())
                {
                    result.targetedSigils.ForEach(
                       sigil =>
                       {
                           CardSetManager.Instance.AddCard(sigil, 1);
                       }
                   );
                    AnalyticsManager.CardChoiceMade(result.targetedSigils, selectionTarget.sigilOptions);
                }
                else
                {
                    if (RewardBrowser.ShouldGiveDustOnSkip())
                    {
                        CardSetManager.Instance.CurrentDustCount += 1;
                    }

                    AnalyticsManager.CardChoiceMade(new List<SigilDefinition> { }, selectionTarget.sigilOptions);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.TransformCard)
            {
                // Selection from the player's own deck of reward.count cards, with canceling
                // disabled. The prompt uses the singular text when count is 1 and otherwise the
                // plural text with the count filled in.
                var selectionTarget = SigilFromSetSelection.UnsafeSigilFromPlayerCollection((reward.count));
                if(reward.count == 1)
                {
                    selectionTarget.localizedPrompt = ScriptLocalization.SelectionSegments_EditDeck.TransformCardSingle;
                }
                else
                {
                    selectionTarget.localizedPrompt = string.Format(ScriptLocalization.SelectionSegments_EditDeck.TransformCardMany, reward.count);
                }
                var result = await SelectionManager.Instance.SelectTarget(selectionTarget, allowCanceling: false) as SigilFromSetSelection;
                if (result != null && !result.targetedSigils.IsNullOrEmpty())
                {
                    bool useAlternate = false;
                    // For each chosen card: remove it, add one generated replacement, play the
                    // transform animation, and wait 1.6 seconds ignoring time scale. useAlternate
                    // flips after each card, so the animations alternate between their two forms.
                    foreach (var card in result.targetedSigils)
                    {
                        var set = CardSetManager.Instance.GetUnsafePlayerCardSet();
                        set.cards.Remove(card);
                        
                        SigilDefinition newCard = CardSetManager.Instance.GetSigilsByArchetypeSlot(null, 0, 1).First();
                        // CardReward_LessUpgrades turns on the upgrade-slot override and lowers
                        // its value by one, clamped at zero: 2 becomes 1, and 0 becomes -1 and is
                        // clamped back to 0. wasEdited marks the definition as changed.
                        if(AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.CardReward_LessUpgrades))
                        {
                            newCard.overrideUpgradeSlots = true;
                            newCard.overrideUpgradeSlots_Value--;
                            newCard.overrideUpgradeSlots_Value = math.max(0, newCard.overrideUpgradeSlots_Value);
                            newCard.wasEdited = true;
                        }
                        set.cards.Add(newCard);
                        CardTransformController.Instance.ShowTransform(card, newCard, useAlternate);
                        await UniTask.WaitForSeconds(1.6f, true);
                        useAlternate = !useAlternate;
                    }
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChoseCardDraft)
            {
                // Runs countTertiary rounds. Each round draws three options with rarity weights of
                // 8 for Common and 1 for Uncommon, and the player keeps one. A skip in this branch
                // gives no dust.
                for (int i = 0; i < reward.countTertiary; i++)
                {
                    var preferredPicks = new WeightedRandom<SigilDefinition.Rarity.rarityType>
                    {
                        rarities = new()
                        {
                            {SigilDefinition.Rarity.rarityType.Common, 8},
                            {SigilDefinition.Rarity.rarityType.Uncommon, 1},
                        }
                    };
                    var choices = CardSetManager.Instance.GetSigilsByArchetypeSlot(preferredPicks, count: 3);
                    
                    // Each option gets the same clamped one-slot reduction, except cards of the
                    // Curse archetype, which keep their upgrade slots.
                    if(AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.CardReward_LessUpgrades))
                    {
                        foreach (var choice in choices)
                        {
                            if(choice.sigilArchetype != SigilArchetype.Curse)
                            {
                                choice.overrideUpgradeSlots = true;
                                choice.overrideUpgradeSlots_Value--;
                                choice.overrideUpgradeSlots_Value = math.max(0, choice.overrideUpgradeSlots_Value);
                                choice.wasEdited = true;
                            }
               
                        }
                    }
                        
                    // The second argument of 1 is the number of picks allowed from the three
                    // options.
                    var selectionTarget = SigilFromSetSelection.PickFromList(choices, 1);
                    var result = await SelectionManager.Instance.SelectTarget(selectionTarget) as SigilFromSetSelection;
                    if (result != null && !result.targetedSigils.IsNullOrEmpty())
                    {
                        result.targetedSigils.ForEach(
                            sigil =>
                            {
                                CardSetManager.Instance.AddCard(sigil, 1);
                            }
                        );
                        AnalyticsManager.CardChoiceMade(result.targetedSigils, selectionTarget.sigilOptions);
                    }
                    else
                    {
                        AnalyticsManager.CardChoiceMade(new List<SigilDefinition> { }, selectionTarget.sigilOptions);
                    }
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChoseCardGreater)
            {
                // Five options in all: three drawn from choicesRare, whose only weight is
                // Uncommon, then two drawn from choicesGreater, whose only weight is Rare,
                // appended in that order. The player keeps one, and a skip gives no dust.
                var choicesGreater = new WeightedRandom<SigilDefinition.Rarity.rarityType>
                {
                    rarities = new()
                    {
                        {SigilDefinition.Rarity.rarityType.Rare, 1}
                    }
                };
                var choicesRare = new WeightedRandom<SigilDefinition.Rarity.rarityType>
                {
                    rarities = new()
                    {
                        {SigilDefinition.Rarity.rarityType.Uncommon, 1}
                    }
                };

                var choices = CardSetManager.Instance.GetSigilsByArchetypeSlot(choicesRare, count: 3);
                choices.AddRange(CardSetManager.Instance.GetSigilsByArchetypeSlot(choicesGreater, count: 2));
                
                // Same clamped reduction as the draft branch, applied to all five options except
                // Curse cards.
                if(AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.CardReward_LessUpgrades))
                {
                    foreach (var choice in choices)
                    {
                        if(choice.sigilArchetype != SigilArchetype.Curse)
                        {
                            choice.overrideUpgradeSlots = true;
                            choice.overrideUpgradeSlots_Value--;
                            choice.overrideUpgradeSlots_Value = math.max(0, choice.overrideUpgradeSlots_Value);
                            choice.wasEdited = true;
                        }
                    }
                }
                
                    var selectionTarget = SigilFromSetSelection.PickFromList(choices
                    , 1);
                var result = await SelectionManager.Instance.SelectTarget(selectionTarget) as SigilFromSetSelection;
                if (result != null && !result.targetedSigils.IsNullOrEmpty())
                {
                    result.targetedSigils.ForEach(
                        sigil =>
                        {
                            CardSetManager.Instance.AddCard(sigil, 1);
                        }
                    );
                    AnalyticsManager.CardChoiceMade(result.targetedSigils, selectionTarget.sigilOptions);
                }
                else
                {
                    AnalyticsManager.CardChoiceMade(new List<SigilDefinition> { }, selectionTarget.sigilOptions);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChoseCardRare)
            {
                // Offers countSecondary options drawn from a Rare-only table and lets the player
                // pick up to count of them. A skip may give one dust.
                var choicesValue = new WeightedRandom<SigilDefinition.Rarity.rarityType>
                {
                    rarities = new()
                    {
                        {SigilDefinition.Rarity.rarityType.Rare, 1}
                    }
                };
                var choices = CardSetManager.Instance.GetSigilsByArchetypeSlot(choicesValue, count: reward.countSecondary);
                if(AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.CardReward_LessUpgrades))
                {
                    foreach (var choice in choices)
                    {
                        if(choice.sigilArchetype != SigilArchetype.Curse)
                        {
                            choice.overrideUpgradeSlots = true;
                            choice.overrideUpgradeSlots_Value--;
                            choice.overrideUpgradeSlots_Value = math.max(0, choice.overrideUpgradeSlots_Value);
                            choice.wasEdited = true;
                        }
                    }
                }
                    var selectionTarget = SigilFromSetSelection.PickFromList(choices
                    , reward.count);
                var result = await SelectionManager.Instance.SelectTarget(selectionTarget) as SigilFromSetSelection;
                if (result != null && !result.targetedSigils.IsNullOrEmpty())
                {
                    result.targetedSigils.ForEach(
                        sigil =>
                        {
                            CardSetManager.Instance.AddCard(sigil, 1);
                        }
                    );
                    AnalyticsManager.CardChoiceMade(result.targetedSigils, selectionTarget.sigilOptions);
                }
                else
                {
                    if (RewardBrowser.ShouldGiveDustOnSkip())
                    {
                        CardSetManager.Instance.CurrentDustCount += 1;
                    }

                    AnalyticsManager.CardChoiceMade(new List<SigilDefinition> { }, selectionTarget.sigilOptions);
                }

            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChoseCardAstral)
            {
                // Three cards from the Astral_Default pack, one to keep. rawResult is already cast
                // with as, so the else-if runs only for a non-null result with no picks; a null
                // result grants and logs nothing.
                var selectionTarget = SigilFromSetSelection.SingleFromPackReward(CardPack.Astral_Default, 3, 1);
                var rawResult = await SelectionManager.Instance.SelectTarget(selectionTarget) as SigilFromSetSelection;
                if (rawResult != null && !rawResult.targetedSigils.IsNullOrEmpty())
                {
                    rawResult.targetedSigils.ForEach(
                        sigil =>
                        {
                            CardSetManager.Instance.AddCard(sigil, 1);
                        }
                    );
                    AnalyticsManager.CardChoiceMade(rawResult.targetedSigils, rawResult.sigilOptions);
                }
                else if (rawResult is SigilFromSetSelection skippedResult)
                {
                    if (RewardBrowser.ShouldGiveDustOnSkip())
                    {
                        CardSetManager.Instance.CurrentDustCount += 1;
                    }
                    AnalyticsManager.CardChoiceMade(new List<SigilDefinition> { }, skippedResult.sigilOptions);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChosePackStandard)
            {
                // Offers one MajorImprovement pack of 4 cards costing 1 orb, two BuildSpecific
                // packs of 3, and one Standard pack of 3. The player picks one pack and then picks
                // a card from it.
                var packOptions = new List<PackGroupInfo>
                {
                    new()
                    {
                        packGroup = CardPackGroup.Standard_MajorImprovement,
                        packOptionCount = 1,
                        orbCost = 1,
                        multichar = false,
                        useOverrideCharacter = false,
                        cardCountInPack = 4
                    },
                    new()
                    {
                        packGroup = CardPackGroup.BuildSpecific,
                        packOptionCount = 2,
                        multichar = false,
                        useOverrideCharacter = false,
                        cardCountInPack = 3
                    },
                    new()
                    {
                        packGroup = CardPackGroup.Standard,
                        packOptionCount = 1,
                        multichar = false,
                        useOverrideCharacter = false,
                        cardCountInPack = 3
                    }
                };
               
                
                var selectionTarget = SigilFromSetSelection.SinglePackFromPackOptions(packOptions);
                // The first prompt chooses a pack sigil. false is passed as the second
                // SelectTarget argument, and a null or empty result is logged as an error before
                // returning.
                var result = await SelectionManager.Instance.SelectTarget(selectionTarget, false) as SigilFromSetSelection;
                if (result == null || result.targetedSigils.IsNullOrEmpty())
                {
                    Debug.LogError("Error: Pack type unexpected!");
                    return;
                }

                // Only the first picked sigil is used. Its orb cost is read from the result's
                // per-sigil map and is subtracted only when an entry exists.
                var finalPick = result.targetedSigils[0];
                int orbCost = 0;
                if (result.orbCostPerSigil.TryGetValue(finalPick, out orbCost))
                {
                    CardSetManager.Instance.CurrentOrbCount -= orbCost;
                }
                // The card count defaults to 3, is replaced by the result's per-pack value, and
                // drops by one under New_LessCardRewards, so the 4-card MajorImprovement pack
                // offers 3.
                int cardsInPack = 3;
                if (result.cardsInEachPack.TryGetValue(finalPick, out var tempCardsInPack))
                {
                    cardsInPack = tempCardsInPack;
                }
                if (AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.New_LessCardRewards))
                {
                    cardsInPack -= 1;
                }
                // The picked pack sigil is converted to its CardPack, and the card prompt opens
                // 600 milliseconds later.
                var finalPack = CardSetManager.Instance.GetCardPackFromSigil(result.targetedSigils[0] as CardPackSigilDefintion);
                selectionTarget = SigilFromSetSelection.SingleFromPackReward(finalPack, cardsInPack, 1);
                await UniTask.Delay(600);
                var rawResult = await SelectionManager.Instance.SelectTarget(selectionTarget);
                // Cards picked from the pack are added as one copy each. A non-null result with no
                // picks may give one dust and is logged as an empty choice.
                if (rawResult is SigilFromSetSelection cardResult &&
                    cardResult.targetedSigils.IsNullOrEmpty() == false)
                {
                    cardResult.targetedSigils.ForEach(
                       sigil =>
                       {
                           CardSetManager.Instance.AddCard(sigil, 1);
                       }
                    );
                    AnalyticsManager.CardChoiceMade(cardResult.targetedSigils, cardResult.sigilOptions);
                }
                else if (rawResult is SigilFromSetSelection skippedResult)
                {
                    if (RewardBrowser.ShouldGiveDustOnSkip())
                    {
                        CardSetManager.Instance.CurrentDustCount += 1;
                    }
                    AnalyticsManager.CardChoiceMade(new List<SigilDefinition> { }, skippedResult.sigilOptions);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChosePackMoonCards)
            {
                // Two moon pack groups: the Better group costs 1 orb and both hold 3 cards. The
                // flow after the pick matches the standard pack branch.
                var packOptions = new List<PackGroupInfo>
                {
                    new()
                    {
                        packGroup = CardPackGroup.Moon_Packs_Better,
                        packOptionCount = 1,
                        orbCost = 1,
                        multichar = false,
                        useOverrideCharacter = false,
                        cardCountInPack = 3
                    },
                    new()
                    {
                        packGroup = CardPackGroup.Moon_Packs,
                        packOptionCount = 1,
                        multichar = false,
                        useOverrideCharacter = false,
                        cardCountInPack = 3
                    }
                };
                
                
                var selectionTarget = SigilFromSetSelection.SinglePackFromPackOptions(packOptions);
                var result = await SelectionManager.Instance.SelectTarget(selectionTarget, false) as SigilFromSetSelection;
                if (result == null || result.targetedSigils.IsNullOrEmpty())
                {
                    Debug.LogError("Error: Pack type unexpected!");
                    return;
                }

                var finalPick = result.targetedSigils[0];
                int orbCost = 0;
                if (result.orbCostPerSigil.TryGetValue(finalPick, out orbCost))
                {
                    CardSetManager.Instance.CurrentOrbCount -= orbCost;
                }
                // This branch does not apply the New_LessCardRewards reduction, so the pack keeps
                // its mapped size.
                int cardsInPack = 3;
                if (result.cardsInEachPack.TryGetValue(finalPick, out var tempCardsInPack))
                {
                    cardsInPack = tempCardsInPack;
                }

                var finalPack = CardSetManager.Instance.GetCardPackFromSigil(result.targetedSigils[0] as CardPackSigilDefintion);
                selectionTarget = SigilFromSetSelection.SingleFromPackReward(finalPack, cardsInPack, 1);
                await UniTask.Delay(600);
                var rawResult = await SelectionManager.Instance.SelectTarget(selectionTarget);
                if (rawResult is SigilFromSetSelection cardResult &&
                    cardResult.targetedSigils.IsNullOrEmpty() == false)
                {
                    cardResult.targetedSigils.ForEach(
                       sigil =>
                       {
                           CardSetManager.Instance.AddCard(sigil, 1);
                       }
                    );
                    AnalyticsManager.CardChoiceMade(cardResult.targetedSigils, cardResult.sigilOptions);
                }
                else if (rawResult is SigilFromSetSelection skippedResult)
                {
                    if (RewardBrowser.ShouldGiveDustOnSkip())
                    {
                        CardSetManager.Instance.CurrentDustCount += 1;
                    }
                    AnalyticsManager.CardChoiceMade(new List<SigilDefinition> { }, skippedResult.sigilOptions);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChosePackStandard_Multichar)
            {
                // Adds one 4-card JustGrabBag for each class whose main archetype differs from the
                // current class's, using that archetype as the override character. The counter
                // goes down only when such a bag is added, so at most two are added. Classes
                // sharing the current archetype are skipped without using up the counter.
                var packOptions = new List<PackGroupInfo>();
                int safetyCounter = 2;
                foreach(var pClass in PlayerClass.AllClasses())
                {
                    if(safetyCounter <= 0)
                    {
                        break;
                    }
                    if(SaveUtility.currentPlayerClass.GetMainArchetype() != pClass.GetMainArchetype())
                    {
                        safetyCounter -= 1;
                        packOptions.Add(
                            new()
                            {
                                packGroup = CardPackGroup.JustGrabBag,
                                multichar = false,
                                useOverrideCharacter = true,
                                overrideCharacter = pClass.GetMainArchetype(),
                                packOptionCount = 1,
                                cardCountInPack = 4
                            }
                        );
                    }
                }
                // Only the grab bags are shuffled. The two inserts at index 0 then give the final
                // order: MajorImprovement, BuildSpecific, then the shuffled bags.
                packOptions.MMShuffle();
                packOptions.Insert(0, new()
                    {
                        packGroup = CardPackGroup.BuildSpecific,
                        multichar = false,
                        useOverrideCharacter = false,
                        packOptionCount = 1,
                        cardCountInPack = 3
                    });
                // Inserted last so that it ends up first. It is the only option here marked
                // multichar and the only one with an orb cost.
                packOptions.Insert(0, new()
                {
                    packGroup = CardPackGroup.Standard_MajorImprovement,
                    multichar = true,
                    packOptionCount = 1,
                    orbCost = 1,
                    cardCountInPack = 4
                });

                var selectionTarget = SigilFromSetSelection.SinglePackFromPackOptions(packOptions);
                var result = await SelectionManager.Instance.SelectTarget(selectionTarget, false) as SigilFromSetSelection;
                if (result == null || result.targetedSigils.IsNullOrEmpty())
                {
                    Debug.LogError("Error: Pack type unexpected!");
                    return;
                }

                var finalPick = result.targetedSigils[0];
                // The orb cost is read for the pick and subtracted only if the result's map holds
                // it.
                if (result.orbCostPerSigil.TryGetValue(finalPick, out var orbCost))
                {
                    CardSetManager.Instance.CurrentOrbCount -= orbCost;
                }

                var finalPack = CardSetManager.Instance.GetCardPackFromSigil(finalPick as CardPackSigilDefintion);
                // No ascension reduction is applied to the card count in this branch.
                int cardsInPack = 3;
                if (result.cardsInEachPack.TryGetValue(finalPick, out var tempCardsInPack))
                {
                    cardsInPack = tempCardsInPack;
                }
                selectionTarget = SigilFromSetSelection.SingleFromPackReward(finalPack, cardsInPack, 1);
                await UniTask.Delay(600);
                var rawResult = await SelectionManager.Instance.SelectTarget(selectionTarget);
                if (rawResult is SigilFromSetSelection cardResult &&
                    cardResult.targetedSigils.IsNullOrEmpty() == false)
                {
                    cardResult.targetedSigils.ForEach(
                       sigil =>
                       {
                           CardSetManager.Instance.AddCard(sigil, 1);
                       }
                    );
                    AnalyticsManager.CardChoiceMade(cardResult.targetedSigils, cardResult.sigilOptions);
                }
                else if (rawResult is SigilFromSetSelection skippedResult)
                {
                    if (RewardBrowser.ShouldGiveDustOnSkip())
                    {
                        CardSetManager.Instance.CurrentDustCount += 1;
                    }
                    AnalyticsManager.CardChoiceMade(new List<SigilDefinition> { }, skippedResult.sigilOptions);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChoseItem_Standard)
            {
                // Three item options. A pick is granted by key only if it is an
                // ItemSigilDefintion; otherwise, or on a skip, ShouldGiveDustOnSkip(false) decides
                // whether one dust is given. Only a granted item or a skip is logged as an
                // artifact choice.
                var selectionTarget = SigilFromSetSelection.SingleItemFromOptions(3);
                var rawResult = await SelectionManager.Instance.SelectTarget(selectionTarget);

                if (rawResult is SigilFromSetSelection result &&
                    result.targetedSigils.IsNullOrEmpty() == false)
                {
                    var selectedSigil = result.targetedSigils[0];
                    if (selectedSigil is ItemSigilDefintion itemSigil)
                    {
                        await ItemDataManager.AddItemByKey(itemSigil.itemkey);
                        AnalyticsManager.ArtifactChoiceMade(new List<SigilDefinition> { itemSigil }, selectionTarget.sigilOptions);
                    }
                    else
                    {
                        Debug.Log("Item is of wrong type, giving dust");
                        if (RewardBrowser.ShouldGiveDustOnSkip(false))
                        {
                            CardSetManager.Instance.CurrentDustCount += 1;
                        }
                    }
                }
                else
                {
                    Debug.Log("Item Rejected or Error");
                    if (RewardBrowser.ShouldGiveDustOnSkip(false))
                    {
                        CardSetManager.Instance.CurrentDustCount += 1;
                    }
                    AnalyticsManager.ArtifactChoiceMade(new List<SigilDefinition> { }, selectionTarget.sigilOptions);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChooseItem_TwoOptions)
            {
                // Same as the standard item reward but with two options.
                var selectionTarget = SigilFromSetSelection.SingleItemFromOptions(2);
                var rawResult = await SelectionManager.Instance.SelectTarget(selectionTarget);

                if (rawResult is SigilFromSetSelection result &&
                    result.targetedSigils.IsNullOrEmpty() == false)
                {
                    var selectedSigil = result.targetedSigils[0];
                    if (selectedSigil is ItemSigilDefintion itemSigil)
                    {
                        await ItemDataManager.AddItemByKey(itemSigil.itemkey);
                        AnalyticsManager.ArtifactChoiceMade(new List<SigilDefinition> { itemSigil }, selectionTarget.sigilOptions);
                    }
                    else
                    {
                        Debug.Log("Item is of wrong type, giving dust");
                        if (RewardBrowser.ShouldGiveDustOnSkip(false))
                        {
                            CardSetManager.Instance.CurrentDustCount += 1;
                        }
                    }
                }
                else
                {
                    Debug.Log("Item Rejected or Error");
                    if (RewardBrowser.ShouldGiveDustOnSkip(false))
                    {
                        CardSetManager.Instance.CurrentDustCount += 1;
                    }
                    AnalyticsManager.ArtifactChoiceMade(new List<SigilDefinition> { }, selectionTarget.sigilOptions);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ChooseItem_OneOption_Visible)
            {
                // Grants every item key the reward lists, one at a time in order, with no prompt.
                var visibleOptions = reward.GetSelectedItems();
                foreach (var item in visibleOptions)
                {
                    await ItemDataManager.AddItemByKey(item);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.AddFixedCardGood)
            {
                // Adds count copies of the fixed target sigil. The AddFixedCardBad branch below
                // makes the same call.
                CardSetManager.Instance.AddCard(reward.targetSigil, reward.count);

            }
            else if (reward.type == DialogSet.DialogReward.RewardType.AddFixedCardBad)
            {
                CardSetManager.Instance.AddCard(reward.targetSigil, reward.count);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.ReplaceCard)
            {
                // Every deck card whose _internalName matches the target is replaced in place by
                // its own Copy() of secondaryTargetSigil, so the matches never share one
                // definition. The list keeps its length, so indexing stays valid, and with no
                // match the deck is unchanged.
                var currentDeck = CardSetManager.Instance.GetUnsafePlayerCardSet();
                for (int i = 0; i < currentDeck.cards.Count; ++i)
                {
                    if (currentDeck.cards[i]._internalName == reward.targetSigil._internalName)
                    {
                        var newCardDef = reward.secondaryTargetSigil.Copy();
                        // Each replacement copy gets the same clamped one-slot reduction used by
                        // the card rewards.
                        if(AscensionDataManager.GetData().HasAscensionKey(AscensionOption.AscensionKey.CardReward_LessUpgrades))
                        {
                            newCardDef.overrideUpgradeSlots = true;
                            newCardDef.overrideUpgradeSlots_Value--;
                            newCardDef.overrideUpgradeSlots_Value = math.max(0, newCardDef.overrideUpgradeSlots_Value);
                            newCardDef.wasEdited = true;
                        }
                        currentDeck.cards[i] = newCardDef;
                    }
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.AddUpgradeSlots)
            {
                // One card only. Its upgrade slots change by count, or by count*2 with the orb
                // args.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = 1,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.DeltaUpgradeSlots,
                        upgradeSlotChange = reward.count,
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = 1,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.DeltaUpgradeSlots,
                        upgradeSlotChange = reward.count*2,
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.StandardHealPlayer)
            {
                // The amount comes from the reward's own GetStandardHealAmount. Heal and damage
                // rewards are awaited, so their effects finish before the next reward starts.
                await CombatManager.Instance.playerRepresentation.ProcessHealing_AndTrackStat(reward.GetStandardHealAmount());
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.CookEgg_Stage1)
            {
                // Only the first item at the stage 1 egg key moves to stage 2, and the whole item
                // list is written back. If the item is not held, nothing changes.
                var items = ItemDataManager.GetCurrentItems();
                var index = items.items.IndexOf(ItemKey.EggHatchAtHeal_State1);
                if (index != -1)
                {
                    items.items[index] = ItemKey.EggHatchAtHeal_State2;
                    ItemDataManager.SetCurrentItems(items);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.CookEgg_Stage2)
            {
                // Same as stage 1, moving the first stage 2 egg to stage 3.
                var items = ItemDataManager.GetCurrentItems();
                var index = items.items.IndexOf(ItemKey.EggHatchAtHeal_State2);
                if (index != -1)
                {
                    items.items[index] = ItemKey.EggHatchAtHeal_State3;
                    ItemDataManager.SetCurrentItems(items);
                }
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.FullHealPlayer)
            {
                // Heals by the player's maxHealth value.
                await CombatManager.Instance.playerRepresentation.ProcessHealing_AndTrackStat(CombatManager.Instance.playerRepresentation.state.maxHealth);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.FixedHealPlayer)
            {
                await CombatManager.Instance.playerRepresentation.ProcessHealing_AndTrackStat(reward.count);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.FixedMaxHealthWithHeal)
            {
                // Uses ProcessMaxHealthHealing with count as its argument.
                await CombatManager.Instance.playerRepresentation.ProcessMaxHealthHealing(reward.count);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.FixedDamagePlayer)
            {
                // Deals count damage through ProcessDamage, with both boolean arguments false.
                await CombatManager.Instance.playerRepresentation.ProcessDamage(reward.count, false, false);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.MaxHealthLoss_Precent)
            {
                // The amount comes from GetPrecentOfCurrentHealth(count), the same helper the
                // percent damage reward uses; here it lowers max health instead of dealing damage.
                await CombatManager.Instance.playerRepresentation.ProcessMaxHealthLoss(DialogSet.DialogReward.GetPrecentOfCurrentHealth(reward.count));
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.PrecentDamagePlayer)
            {
                

                await CombatManager.Instance.playerRepresentation.ProcessDamage(DialogSet.DialogReward.GetPrecentOfCurrentHealth(reward.count), false, false);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.AstralGem)
            {
                // An AstralGem reward adds exactly one orb.
                CardSetManager.Instance.CurrentOrbCount += 1;
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.FirstEncountersBypass)
            {
                MapGenerator.Instance.ReplaceStartingCombatEncountersWithRewards(2);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.DuplicateCard)
            {
                // One card, with identical normal and orb args.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = 1,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.DuplicateCard,
                    },
                    tileSelectorOrbArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = 1,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.DuplicateCard,
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
             else if (reward.type == DialogSet.DialogReward.RewardType.SwapShapes)
            {
                // One selection, and tileSelectorOrbArgs is left unset.
                var selectionTarget = new TileFromSigilSelection
                {
                    tileSelectorArgs = new SigilTileSelector.TileSelectorArgs
                    {
                        sigil = null,
                        maxSelectionCount = 1,
                        operationType = SigilTileSelector.TileSelectorArgs.OperationType.SwapShapes,
                    }
                };
                var result = await SelectionManager.Instance.PromptTileFromSigilSelection(selectionTarget);
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.SpawnLeveledEnemy)
            {
                // Sets the type on modifiedEncounter to Combat and has the encounter set manager
                // generate an encounter from it, cast to CombatEncounterData.
                var modifiedEncounter = sourceInfo;
                modifiedEncounter.type = new EncounterType { type = EncounterType.Type.Combat };
                var leveledCombatEncounter = (CombatEncounterData)EncounterSetManager.Instance.GenerateEncounter(modifiedEncounter);
                // Hides the panel, waits 0.625 seconds and starts the fight. The return skips
                // later rewards and the closing steps, so inEvent and inReward stay as they are
                // until the next LoadStageEvent resets inReward.
                Clear();
                await UniTask.Delay(TimeSpan.FromSeconds(0.625));
                await CombatManager.Instance.InitializeCombat(CardSetManager.Instance.GetCardSetCopy(), leveledCombatEncounter);
                return;
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.StartFinalBossFight)
            {
                // Plays the boss kill dialog to the end first. This nests a WaitForSpecialDialog
                // on the same Instance, whose LoadStageEvent resets inReward while this method is
                // still running.
                await WaitForSpecialDialog(EncounterSetManager.Instance.GetBossKillDialog(new Act(3), -1));
                CameraRig.Instance.TriggerFinalBossZoom();
                await UniTask.WaitForSeconds(1.25f, true);
                var modifiedEncounter = sourceInfo;
                modifiedEncounter.type = new EncounterType { type = EncounterType.Type.Combat };
                var leveledCombatEncounter = EncounterSetManager.Instance.GetFinalBossFight();
                Clear();

                // When this event is itself a special-dialog step, its flags are reset and
                // OnComplete fires here, so the awaiting WaitForSpecialDialog resumes while the
                // transition below is still playing.
                if(originalData != null && originalData.isFromSpecialDialog)
                {
                    inEvent = false;
                    inReward = false;
                    originalData.OnComplete.Invoke();
                }
                // Transition to the final fight: shake, fade in, reset zoom, load the final boss
                // background, fade out, astral figure appears, moons on, boss music, then combat
                // starts. forceUpdate is set before and after the fade.
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
                await UniTask.WaitForSeconds(1.225f, true);                        
                BasicTransitionManager.Instance.StartFadeIn();
                await UniTask.WaitForSeconds(0.4f, true);
                CameraRig.Instance.SetNormalZoom();
                await UniTask.NextFrame();
                await BackgroundLoader.Instance.LoadBackground(BackgroundType.FinalBossZone);
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
                await UniTask.NextFrame();
                BackgroundVisuals.forceUpdate = true;
                await BasicTransitionManager.Instance.StartFade(false);
                BackgroundVisuals.forceUpdate = true;
                await AstralMan_Controller.Instance.StartAppearance();                
                AstralMoonHelper.Instance.EnableMoons();
                await UniTask.WaitForSeconds(0.625f, true);
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
                AudioManager.SetMusicState(AudioManager.MusicState.Boss);
                await CombatManager.Instance.InitializeCombat(CardSetManager.Instance.GetCardSetCopy(), leveledCombatEncounter);
                await UniTask.NextFrame();
                AudioManager.SetMusicState(AudioManager.MusicState.Boss);
                ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
                return;
            }
            else if (reward.type == DialogSet.DialogReward.RewardType.BreakChain)
            {
                await CombatManager.Instance.ResolveBreakChainRewardAsync();
            }
        }

        // Normal exit: clear the reward guard, then hide the panel and send EncounterEnd through
        // Clear.
        inReward = false;
        Clear();

        // Astral events restore the act background before the event is treated as finished.
        if(originalData.isAstral)
        {
            await AstralWorldUnload();
        }

        // Special-dialog steps return control through OnComplete and skip the save. Other events
        // save at EncounterEnd, wait 0.625 seconds, clear inEvent and then show the map.
        if (originalData != null && originalData.isFromSpecialDialog)
        {
            inEvent = false;
            originalData.OnComplete.Invoke();
        }
        else
        {
            await SaveUtility.SaveCurrentRun(SaveUtility.RunData.RunSavePoint.EncounterEnd);
            await UniTask.Delay(TimeSpan.FromSeconds(0.625));
            this.inEvent = false;
            CombatManager.Instance.ShowMap(true);
        } 

        
    }

    /// <summary>
    /// Hides the board UI, waits 0.7 seconds in scaled time, and starts an ongoing shake. Its
    /// handle is kept so the shake can be stopped once the astral figure's timed appearance and the
    /// astral background load have finished. A massive shake and an instant appearance follow.
    /// </summary>
    private static async UniTask AstralWorldLoad()
    {
        CombatManager.Instance.boardManager.ShowBoardUI(false);
        await UniTask.WaitForSeconds(0.7f);
        var shakeHandle = ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.MediumOngoing);
        await AstralMan_Controller.Instance.StartAppearance_SpecialTimeBased();                        
        await BackgroundLoader.Instance.LoadBackground(BackgroundType.AstralPlane, true);
        await UniTask.NextFrame();
        AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
        ScreenShakeManager.StopShake(shakeHandle);
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
        AstralMan_Controller.Instance.InstantAppearance();
    }

    /// <summary>
    /// Same opening as AstralWorldLoad but with no background swap and no ongoing shake: only the
    /// figure appears and the music switches to non-combat. OnRewardSelected unloads only for
    /// isAstral events, not for this in-place load.
    /// </summary>
    private static async UniTask AstralMan_LoadInPlace()
    {
        CombatManager.Instance.boardManager.ShowBoardUI(false);
        await UniTask.WaitForSeconds(0.7f);
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
        await AstralMan_Controller.Instance.StartAppearance_SpecialTimeBased();                        
        AudioManager.SetMusicState(AudioManager.MusicState.NonCombat);
    }

    /// <summary>
    /// The disappearance is not awaited; it runs alongside massive shakes spaced 0.25 seconds apart
    /// in unscaled time. The current act's background is then reloaded from the cached run data.
    /// </summary>
    private static async UniTask AstralWorldUnload()
    {
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
        AstralMan_Controller.Instance.StartDisappearance().Forget();                        
        await UniTask.WaitForSeconds(0.25f, true);
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
        await UniTask.WaitForSeconds(0.25f, true);
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
        await UniTask.WaitForSeconds(0.25f, true);
        var actToLoad = SaveUtility.unsafe_cachedRunData.currentAct;
        BackgroundLoader.Instance.LoadBackgroundByAct(actToLoad);            
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
        await UniTask.WaitForSeconds(0.3f, true);
        ScreenShakeManager.Instance.Shake(ScreenShakeManager.ShakePresetType.Massive);
    }

    /// <summary>
    /// Foreground form: awaits the whole dialog with midCombatLoad false.
    /// </summary>
    public static async UniTask WaitForSpecialDialog(SpecialDialogData specialDialogue)
    {            
        await WaitForSpecialDialog(specialDialogue, false);
    }

    /// <summary>
    /// Useful if you're making a component to handle a face that might come
    /// at any time and don't want to hook into encounter events
    /// or want your stuff to sit in between vanilla dialog
    /// </summary>
    /// <param name="specialDialogue"></param>
    public static void WaitForSpecialDialogInBackground(SpecialDialogData specialDialogue)
    {
        // Passes true, so each step's layout is added with the mid-combat flag and timed steps
        // clear inEvent afterwards.
        WaitForSpecialDialog(specialDialogue, true).Forget();
    }

    /// <summary>
    /// Plays each step of a special dialog in order. A null dialog, or one with no steps, returns
    /// at once. A step with delayContinuation advances on a timer; any other step waits until its
    /// OnComplete fires, which OnRewardSelected does after the chosen response's rewards.
    /// </summary>
    public static async UniTask WaitForSpecialDialog(SpecialDialogData specialDialogue, bool midCombatLoad)
    {
        if (specialDialogue == null || specialDialogue.dialogSteps == null || specialDialogue.dialogSteps.Count == 0)
        {
            return;
        }

        for (int i = 0; i < specialDialogue.dialogSteps.Count; i++)
        {
            if (specialDialogue.dialogSteps[i].delayContinuation)
            {
                // Timed step: load it, wait delayAmount seconds in scaled time, remove the top
                // controller layout that LoadStageEvent pushed, then hide the panel.
                await StageEventManager.Instance.LoadStageEvent(specialDialogue.dialogSteps[i], midCombatLoad);
                await UniTask.WaitForSeconds(specialDialogue.dialogSteps[i].delayAmount);
                ControllerUIInputManager.Instance.ClearTopLayout();
                // Instance is read again after the wait; if it has become null, the remaining
                // steps are abandoned.
                if (StageEventManager.Instance == null)
                {
                    return;
                }
                StageEventManager.Instance.Clear();

                // Only timed steps loaded mid-combat clear inEvent here.
                if(midCombatLoad == true)
                {
                    StageEventManager.Instance.inEvent = false;
                }
            }
            else
            {
                bool dialogComplete = false;
                // RemoveAllListeners drops any earlier handler on this step's OnComplete,
                // including one added by an earlier playback of the same data, so only this wait's
                // local flag is set.
                specialDialogue.dialogSteps[i].OnComplete.RemoveAllListeners();
                specialDialogue.dialogSteps[i].OnComplete.AddListener(() => { dialogComplete = true; });
                await StageEventManager.Instance.LoadStageEvent(specialDialogue.dialogSteps[i], midCombatLoad);


                // Checks the flag once per frame. If OnComplete never fires, this await never
                // finishes and later steps never load.
                await UniTask.WaitUntil(
                    () =>
                    {
                        return dialogComplete;
                    }
                    );
            }
        }
    }

    /// <summary>
    /// Hides the panel and sends EncounterEnd. It leaves inEvent and inReward alone; callers reset
    /// those flags themselves.
    /// </summary>
    public void Clear()
    {
        primaryAnimator?.SetBool("Show", false);
        if(EncounterEventRouter.Instance != null)
        {
            EncounterEventRouter.EncounterEventMessage startEventTrigger = new EncounterEventRouter.EncounterEventMessage();
            startEventTrigger.trigger = EncounterEventRouter.EncounterTriggerType.EncounterEnd;
            
            EncounterEventRouter.Instance.SendEncounterEvent(startEventTrigger);
        }
    }

    /// <summary>
    /// Edits a copy of the chosen sigil's default shape. Each selected position that is not a
    /// vertex coordinate gets a new tile of tileType, or is removed when tileType is Empty, and the
    /// copy then replaces the shape through SetShape. For example, three positions of which one is
    /// a vertex change two tiles. A null selection, or one with no tiles, leaves the sigil
    /// untouched.
    /// </summary>
    public void AddRunesToSigil(TileFromSigilSelection tileSet, Tile.TileTypes tileType)
    {
        if (tileSet == null)
        {
            return;
        }
        if (!tileSet.targetedTiles.IsNullOrEmpty())
        {
            // Working on a copy means the shape changes only once, in the single SetShape call at
            // the end.
            var finalShape = tileSet.tileSelectorArgs.sigil._defaultShape.shape.Copy();
            bool hasOverwrote = false;
            foreach (var position in tileSet.targetedTiles)
            {
                if (!position.IsVertexCoordinate())
                {
                    hasOverwrote = true;
                    if (tileType != Tile.TileTypes.Empty)
                    {
                        finalShape.AddTile(position, new Tile(tileType));
                    }
                    else
                    {
                        finalShape.RemoveTile(position);
                    }
                }
            }
            // SetShape runs even when every selected position was a vertex coordinate, but
            // wasEdited is set only when at least one tile was added or removed.
            tileSet.tileSelectorArgs.sigil.SetShape(finalShape);
            if (hasOverwrote)
            {
                tileSet.tileSelectorArgs.sigil.wasEdited = true;
            }
        }
    }
}
