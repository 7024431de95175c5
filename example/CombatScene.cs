// Scene 2, "CombatScene": the run. The save loader resumes the saved run into the map, events, combat,
// rewards and game over; each manager is an object of its own, and references between them are the scene's
// one object of each type.
using System.Collections.Generic;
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
using RenreDor.Shared;
using RenreDor.Sigils;
using UnityEngine;
using static Example.SceneBuilder;

namespace Example
{
    public static class CombatScene
    {
        public static void Build()
        {
            GameObject combat = Root("Combat");
            Children(combat, typeof(CombatManager), typeof(SelectionManager), typeof(CombatVisualizer), typeof(PlayerRepresentation),
                typeof(PlayerHealthBarController), typeof(EndTurnButtonManager), typeof(TurnStartToast), typeof(TutorialNonBlockingToast),
                typeof(SelectionPromptUI), typeof(CancelButtonController), typeof(TargetingArrow), typeof(RewardBrowser),
                typeof(SigilTileSelector), typeof(CardDetailViewer), typeof(BossMoonSelector));
            var deckBrowser = Child<CardBrowser>(combat, "CardBrowser");
            var playerDeckBrowser = Child<CardBrowser>(combat, "PlayerCardBrowser");
            var selection = combat.GetComponentInChildren<SelectionManager>(true);
            Set(selection, "cardBrowser", deckBrowser);
            Set(selection, "playerCardBrowser", playerDeckBrowser);

            GameObject board = Root("Board");
            var boardManager = board.AddComponent<BoardVisualizationManager>();
            Children(board, typeof(CursorFollower), typeof(BoardPreviewer), typeof(BoardContainer), typeof(ValidTileIndicator),
                typeof(EnemyRegionIndicatorManager), typeof(SigilPreviewManager));
            var anchors = new List<Transform>();
            for (int i = 0; i < 12; i++)
            {
                anchors.Add(Child(board, "EnemyAnchor" + i).transform);
            }
            Set(boardManager, "enemyAnchorMap", anchors);

            GameObject run = Root("Run");
            Children(run, typeof(SaveGameLoader), typeof(RunTimer), typeof(MapManager), typeof(StageEventManager), typeof(GameOverUI),
                typeof(VictoryFlow), typeof(FullScreenPopupManager), typeof(AstralMan_Controller), typeof(EncounterEventRouter));

            GameObject services = Root("Services");
            Children(services, typeof(BackgroundLoader), typeof(CameraRig), typeof(VisualDefinitionManager), typeof(TimeManager),
                typeof(AudioManager), typeof(ScreenShakeManager), typeof(BasicTransitionManager), typeof(TooltipManager),
                typeof(RaycastInputManager));

            Wake(services, RunManagers.Build(), board, combat, run);
        }
    }
}
