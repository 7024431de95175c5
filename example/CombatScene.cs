// Scene 2, "CombatScene": the run. The save loader resumes the saved run into the map, events, combat,
// rewards and game over; each manager is an object of its own, and references between them are the scene's
// one object of each type.
using System.Collections.Generic;
using System.Linq;
using MoreMountains.Feedbacks;
using RenreDor.Audio;
using RenreDor.Cards;
using RenreDor.Combat;
using RenreDor.Combat.Interface;
using RenreDor.Combat.Selection;
using RenreDor.Environments;
using RenreDor.GameState;
using RenreDor.Interaction;
using RenreDor.Interface;
using RenreDor.Map;
using RenreDor.Rendering;
using RenreDor.Settings;
using RenreDor.Shared;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using RenreDor.Sigils.Visuals;
using UnityEngine;
using UnityEngine.UI;
using static Example.SceneBuilder;

namespace Example
{
    public static class CombatScene
    {
        public static void Build()
        {
            GameObject combat = Root("Combat");
            Assets.Configure(Child<CombatManager>(combat));
            Children(combat, typeof(PlayerRepresentation),
                typeof(PlayerHealthBarController), typeof(TurnStartToast), typeof(TutorialNonBlockingToast),
                typeof(SelectionPromptUI), typeof(CancelButtonController), typeof(TargetingArrow), typeof(RewardBrowser),
                typeof(CardDetailViewer), typeof(BossMoonSelector));
            // The gem and dust counter: its tooltip shows while a gamepad player has it selected.
            var orbs = Child<OrbDisplay>(combat);
            var orbsTooltip = orbs.gameObject.AddComponent<Tooltipable>();
            Parts.Add(orbsTooltip);
            Set(orbs, "tooltipable", orbsTooltip);
            orbs.gameObject.AddComponent<SmartSelectable>();
            // The end-turn button's preview warning starts hidden.
            var endTurn = Child<EndTurnButtonManager>(combat);
            endTurn.warning = Child(endTurn.gameObject, "Warning");
            endTurn.warning.SetActive(false);
            var visualizer = Assets.Configure(Child<CombatVisualizer>(combat));
            var selection = Assets.Configure(Child<SelectionManager>(combat));
            var browser = Child<CardBrowser>(combat, "CardBrowser");
            Set(browser, "cardLayout", new ControllerUIInputManager.ControllerUILayout { buttonGroups = new List<SelectableGroup> { ScriptableObject.CreateInstance<SelectableGroup>() } });
            Set(selection, "cardBrowser", browser);
            Set(selection, "playerCardBrowser", Child<CardBrowser>(combat, "PlayerCardBrowser"));
            // The card-edit picker: its own card browser (the owner of the browsers' shared card pool), the card's
            // shape as toggle buttons, and its confirm, skip and orb buttons.
            var tileSelector = Child<SigilTileSelector>(combat);
            var pickBrowser = Child<CardBrowser>(tileSelector.gameObject, "CardBrowser");
            Set(pickBrowser, "isPoolOwner", true);
            Set(pickBrowser, "cardLayout", new ControllerUIInputManager.ControllerUILayout { buttonGroups = new List<SelectableGroup> { ScriptableObject.CreateInstance<SelectableGroup>() } });
            Set(tileSelector, "cardBrowser", pickBrowser);
            var shapes = Child<TriangleShapeGenerator>(tileSelector.gameObject);
            Set(shapes, "defaultObject", TileButton());
            Set(shapes, "tileButtonContainer", Child(shapes.gameObject, "TileButtons"));
            foreach (string button in new[] { "confirmButton", "skipButton", "orbButton" })
            {
                Set(tileSelector, button, Child<GenericButtonManager>(tileSelector.gameObject, button));
            }
            Children(combat, typeof(CardAcquisitionController), typeof(ViewDeckButtonVFX));

            GameObject board = Root("Board");
            var boardManager = Assets.Configure(board.AddComponent<BoardVisualizationManager>());
            Set(visualizer, "visualizationManagers", new List<VisualizationManager> { visualizer, boardManager });
            Children(board, typeof(CursorFollower), typeof(BoardPreviewer), typeof(BoardContainer), typeof(ValidTileIndicator),
                typeof(EnemyRegionIndicatorManager), typeof(SigilPreviewManager));
            var anchors = new List<Transform>();
            for (int i = 0; i < 12; i++)
            {
                anchors.Add(Child(board, "EnemyAnchor" + i).transform);
            }
            Set(boardManager, "enemyAnchorMap", anchors);

            GameObject run = Root("Run");
            var stageEvents = Assets.Configure(Child<StageEventManager>(run));
            var dialogLayout = Child<VerticalLayoutGroup>(stageEvents.gameObject, "DialogLayout");
            Child<RectTransform>(dialogLayout.gameObject, "DialogText");
            Set(stageEvents, "verticalLayoutGroup", dialogLayout);
            Children(run, typeof(SaveGameLoader), typeof(RunTimer), typeof(MapManager), typeof(VictoryFlow), typeof(EncounterEventRouter));
            // The game-over screen's continue button goes back to the menu.
            var gameOver = Assets.Configure(Child<GameOverUI>(run));
            var menuButton = Child<GenericButtonManager>(gameOver.gameObject, "continueButton");
            Set(gameOver, "continueButton", menuButton);
            menuButton.Selected.AddListener(gameOver.OnMenuButtonClicked);
            Assets.Configure(Child<FullScreenPopupManager>(run));
            Assets.Configure(Child<AstralMan_Controller>(run));
            PlaceRewardsAndEnding(combat, run, gameOver);
            WireMoonSelector(combat);

            GameObject services = Root("Services");
            Assets.Configure(Child<BackgroundLoader>(services));
            var cameraRig = Child<CameraRig>(services);
            GameObject wiggle = Child<MMWiggle>(cameraRig.gameObject, "CameraWiggle").gameObject;
            Set(cameraRig, "enviromentCamera", Child<Camera>(wiggle, "EnvironmentCamera"));
            Set(cameraRig, "mainCamera", Child<Camera>(wiggle, "MainCamera"));
            Assets.Configure(Child<VisualDefinitionManager>(services));
            Assets.Configure(Child<TooltipManager>(services));
            Children(services, typeof(TimeManager), typeof(AudioManager), typeof(ScreenShakeManager), typeof(BasicTransitionManager),
                typeof(SettingsManager), typeof(RaycastInputManager), typeof(StatusIconManager));

            PlaceCancelButton(combat, selection);
            PlaceCardDetailLayout(combat);
            PlaceDeckAndPileButtons(combat, selection);
            PlacePopupButtons(run);
            PlaceMapControls(combat, run);
            PlaceBlueprintContainer(board);
            PlaceMainCamera(cameraRig);
            PlaceScreenShake(services);
            Wake(services, RunManagers.Build(), board, combat, run);
        }

        // A button whose Selected runs the given call, as a scene file's persistent listener does, with the input
        // action of its hotkey. A button has no collider here for raycasts to hit, so a hotkey button has no router
        // of its own for its "nothing covers the button" check to compare with.
        static GenericButtonManager Button(GameObject parent, string name, UnityEngine.Events.UnityAction onSelected, UnityEngine.InputSystem.InputAction hotkey = null)
        {
            var button = Child<GenericButtonManager>(parent, name);
            if (hotkey != null)
            {
                Set(button, "buttonHotkey", UnityEngine.InputSystem.InputActionReference.Create(hotkey));
                LeftEmpty.Add((button, "raycastRouter"));
            }
            button.Selected.AddListener(onSelected);
            return button;
        }

        // The prompt's cancel button cancels the prompt.
        static void PlaceCancelButton(GameObject combat, SelectionManager selection)
        {
            var cancel = combat.GetComponentInChildren<CancelButtonController>(true);
            Set(cancel, "button", Button(cancel.gameObject, "button", selection.OnCancelButtonPressed));
        }

        // The card detail viewer's controller layout: one button group its card's slots join.
        static void PlaceCardDetailLayout(GameObject combat)
        {
            Set(combat.GetComponentInChildren<CardDetailViewer>(true), "layout", new ControllerUIInputManager.ControllerUILayout { buttonGroups = new List<SelectableGroup> { ScriptableObject.CreateInstance<SelectableGroup>() } });
        }

        // The deck button and the draw, discard and exhaust pile previews, each a button with its hotkey; the browser
        // they open has a button group for its cards and a close button.
        static void PlaceDeckAndPileButtons(GameObject combat, SelectionManager selection)
        {
            var browser = combat.GetComponentsInChildren<CardBrowser>(true).Single(b => b.name == "PlayerCardBrowser");
            Set(browser, "cardLayout", new ControllerUIInputManager.ControllerUILayout { buttonGroups = new List<SelectableGroup> { ScriptableObject.CreateInstance<SelectableGroup>() } });
            Button(browser.gameObject, "CloseButton", selection.ClosePlayerCardBrowser);
            var actions = ControllerUIInputManager.GetMainInput().Combat;
            Button(combat, "DeckButton", selection.TogglePlayerCardBrowser, actions.PlayerDeck);
            var previews = Child<CardPilePreviews>(combat);
            foreach (var (field, hotkey) in new[] { ("DrawPile", actions.DrawPile), ("DiscardPile", actions.DiscardPile), ("TrashPile", actions.ExhaustPile) })
            {
                var preview = Child<CardPilePreview>(previews.gameObject, field);
                Set(previews, field, preview);
                var listener = preview.gameObject.AddComponent<CardPilePreviewMouseListener>();
                Set(listener, "cardPilePreview", preview);
                Button(preview.gameObject, "Button", listener.OnSelect, hotkey);
            }
        }

        // The help popup's continue and back buttons.
        static void PlacePopupButtons(GameObject run)
        {
            var popups = run.GetComponentInChildren<FullScreenPopupManager>(true);
            Set(popups, "continueButtons", new List<GenericButtonManager> { Button(popups.gameObject, "ContinueButton", popups.Advance) });
            Set(popups, "backButtons", new List<GenericButtonManager> { Button(popups.gameObject, "BackButton", popups.GoBack) });
        }

        // The map button (hotkey Map) and the map's scroll buttons.
        static void PlaceMapControls(GameObject combat, GameObject run)
        {
            var combatManager = combat.GetComponentInChildren<CombatManager>(true);
            Button(combat, "MapButton", combatManager.ToggleMap, ControllerUIInputManager.GetMainInput().Combat.Map);
            var scroll = Child<MapScrollHandler>(run.GetComponentInChildren<MapManager>(true).gameObject);
            Set(scroll, "scrollForwardButton", Child<GenericButtonManager>(scroll.gameObject, "scrollForwardButton"));
            Set(scroll, "scrollBackwardButton", Child<GenericButtonManager>(scroll.gameObject, "scrollBackwardButton"));
        }

        // The main camera stands back from the board and the hand and looks at them (along +z), so a ray from it
        // through a card's point meets the card.
        static void PlaceMainCamera(CameraRig cameraRig)
        {
            cameraRig.mainCamera.transform.localPosition = new Vector3(0, 0, -10);
        }

        static GameObject previewContainer;

        // The blueprint previewer's container prefab: the container, its pivot, and the pivot's holder the sigil goes in.
        static void PlaceBlueprintContainer(GameObject board)
        {
            if (previewContainer == null)
            {
                previewContainer = Prefab("PreviewSigilContainer");
                Child(Child(previewContainer, "Pivot"), "Holder");
            }
            Set(board.GetComponentInChildren<BoardPreviewer>(true), "previewSigilContainerPrefab", previewContainer);
        }

        // The item and card-pack reward animations (with the items' zone an item flies to and the sigil an item acts
        // as), the final act's moons, the victory screen (its inner object hidden until shown, then its clip and its
        // continue button proceed) and the game over's unlock popup (its close button hides it, its closing clip hides
        // its parent).
        static void PlaceRewardsAndEnding(GameObject combat, GameObject run, GameOverUI gameOver)
        {
            Assets.Configure(Child<ItemAcquisitionController>(combat));
            Assets.Configure(Child<ItemZoneDisplay>(combat));
            Set(combat.GetComponentInChildren<CombatManager>(true), "sharedItemSigil", Assets.Named<SigilDefinition>("ItemSigil"));
            Assets.Configure(Child<CardPackOpeningController>(combat));
            // The pack labels are offered as saved, never copied: a saved sigil asset holds the effect map its Init
            // builds, which the data files leave out.
            foreach (SigilDefinition pack in Assets.Named<CardDatasetDefinition>("CardDataset").cardPackLabelData.Values)
            {
                pack.Init();
            }
            var moons = Child<AstralMoonHelper>(run);
            for (int i = 0; i < 2; i++)
            {
                GameObject moon = Child(moons.gameObject, "Moon" + i);
                moon.SetActive(false);
                moons.moons.Add(moon);
            }

            var victory = run.GetComponentInChildren<VictoryFlow>(true);
            GameObject inner = Child(victory.gameObject, "inner");
            inner.SetActive(false);
            Set(victory, "inner", inner);
            Set(inner.AddComponent<VictoryFlow_Receiver>(), "flow", victory);
            inner.AddComponent<Animator>().AddAnimationEvent("Entry", nameof(VictoryFlow_Receiver.Proceed_AnimCallback));
            inner.AddComponent<EntryClip>();
            var proceed = Child<GenericButtonManager>(inner, "continueButton");
            Set(victory, "continueButton", proceed);
            proceed.Selected.AddListener(victory.Proceed);

            var popup = Child<UnlockPopup>(gameOver.gameObject);
            Set(gameOver, "unlockPopup", popup);
            GameObject parent = Child(popup.gameObject, "parent");
            parent.SetActive(false);
            Set(popup, "parent", parent);
            var animator = popup.gameObject.AddComponent<Animator>();
            Set(popup, "animator", animator);
            var curve = popup.gameObject.AddComponent<ActiveCurve>();
            curve.animator = animator;
            curve.parameter = "Show";
            curve.target = parent;
            Child<GenericButtonManager>(parent, "closeButton").Selected.AddListener(popup.Hide);
        }

        // The final boss's moon selector: a select button for each side, each side's cancel button and the confirm
        // button, under its inner container; the runes its chosen moons place on the board.
        static void WireMoonSelector(GameObject combat)
        {
            var manager = combat.GetComponentInChildren<CombatManager>(true);
            Set(manager, "_finalBoss_AttackRuneSigil", Assets.Named<SigilDefinition>("FinalBoss_AttackRune"));
            Set(manager, "_finalBoss_ShieldRuneSigil", Assets.Named<SigilDefinition>("FinalBoss_ShieldRune"));
            var selector = combat.GetComponentInChildren<BossMoonSelector>(true);
            Assets.Configure(selector);
            GameObject inner = Child(selector.gameObject, "innerContainer");
            Set(selector, "innerContainer", inner);
            foreach (bool left in new[] { true, false })
            {
                string side = left ? "left" : "right";
                GameObject buttons = Child(inner, side + "SelectButtonContainer");
                Set(selector, side + "SelectButtonContainer", buttons);
                Child<GenericButtonManager>(buttons, "selectButton").Selected.AddListener(() => selector.SelectSigil_Sync(left));
                var cancel = Child<GenericButtonManager>(inner, side + "CancelButton");
                Set(selector, side + "CancelButton", cancel);
                cancel.Selected.AddListener(() => selector.CancelSigil(left));
            }
            var confirm = Child<GenericButtonManager>(inner, "confirmButton");
            Set(selector, "confirmButton", confirm);
            confirm.Selected.AddListener(selector.ConfirmButtonPressed);
        }

        static ScreenShakeFeedbackInstance shakeInstance;

        // The screen shake's instance prefab: its camera-shake feedback and rotation shaker, as a shake with its own
        // settings (the true victory's) spawns one.
        static void PlaceScreenShake(GameObject services)
        {
            if (shakeInstance == null)
            {
                shakeInstance = (ScreenShakeFeedbackInstance)Prefab("ScreenShakeInstance", typeof(ScreenShakeFeedbackInstance));
                var feedbacks = shakeInstance.gameObject.AddComponent<MMFeedbacks>();
                feedbacks.Feedbacks.Add(shakeInstance.gameObject.AddComponent<MMFeedbackCameraShake>());
                shakeInstance.gameObject.AddComponent<MMCameraShakerRotation>();
                Set(shakeInstance, "feedbacks", feedbacks);
            }
            Set(services.GetComponentInChildren<ScreenShakeManager>(true), "screenShakeInstancePrefab", shakeInstance);
        }

        static TileSelectorButton tileButton;

        // The picker's tile button prefab: a toggle button showing the tile's rune.
        static TileSelectorButton TileButton()
        {
            if (tileButton == null)
            {
                var button = (GenericButtonManager)Prefab("TileSelectorButton", typeof(GenericButtonManager));
                Set(button, "isToggleButton", true);
                tileButton = button.gameObject.AddComponent<TileSelectorButton>();
                Fill(button.gameObject);
            }
            return tileButton;
        }
    }
}
