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
using RenreDor.Interaction;
using RenreDor.Interface;
using RenreDor.Map;
using RenreDor.Rendering;
using RenreDor.Settings;
using RenreDor.Shared;
using RenreDor.Sigils;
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

            GameObject services = Root("Services");
            Assets.Configure(Child<BackgroundLoader>(services));
            var cameraRig = Child<CameraRig>(services);
            GameObject wiggle = Child<MMWiggle>(cameraRig.gameObject, "CameraWiggle").gameObject;
            Set(cameraRig, "enviromentCamera", Child<Camera>(wiggle, "EnvironmentCamera"));
            Set(cameraRig, "mainCamera", Child<Camera>(wiggle, "MainCamera"));
            Assets.Configure(Child<VisualDefinitionManager>(services));
            Children(services, typeof(TimeManager), typeof(AudioManager), typeof(ScreenShakeManager), typeof(BasicTransitionManager),
                typeof(TooltipManager), typeof(SettingsManager), typeof(RaycastInputManager), typeof(StatusIconManager));

            PlaceCancelButton(combat, selection);
            PlaceCardDetailLayout(combat);
            PlaceDeckAndPileButtons(combat, selection);
            PlacePopupButtons(run);
            PlaceMapControls(combat, run);
            PlaceBlueprintContainer(board);
            PlaceMainCamera(cameraRig);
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
