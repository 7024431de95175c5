// Scene 1, "MainMenuScene": the title menu with its buttons, the character carousel, the ascension menu,
// the splash screen, the fade, and the run managers a new run is created with.
using RenreDor.Audio;
using RenreDor.Interaction;
using RenreDor.Menu;
using RenreDor.Rendering;
using RenreDor.Settings;
using RenreDor.Shared;
using UnityEngine;
using static Example.SceneBuilder;

namespace Example
{
    public static class MainMenuScene
    {
        public static void Build()
        {
            GameObject menu = Root("MainMenu");
            var manager = menu.AddComponent<MainMenuManager>();
            manager.resumeRunButton = Child<GenericButtonManager>(menu, "ResumeRunButton");
            manager.selectCharacterButton = Child<GenericButtonManager>(menu, "SelectCharacterButton");
            manager.returnFromCharacterButton = Child<GenericButtonManager>(menu, "ReturnFromCharacterButton");
            manager.startRunButton = Child<GenericButtonManager>(menu, "StartRunButton");
            manager.closeAppButton = Child<GenericButtonManager>(menu, "CloseAppButton");

            var characters = Child<CharacterSelectionMenu>(menu);
            Set(characters, "returnToMenuButton", manager.returnFromCharacterButton);
            Set(characters, "startRunButton", manager.startRunButton);
            Set(characters, "ascensionMenuButton", Child<GenericButtonManager>(menu, "AscensionMenuButton"));
            Set(characters, "characterLeftScrollButton", Child<GenericButtonManager>(menu, "CharacterLeftButton"));
            Set(characters, "characterRightScrollButton", Child<GenericButtonManager>(menu, "CharacterRightButton"));
            var screens = new System.Collections.Generic.List<CharacterSelectionMenu.ClassSelectionScreen>();
            foreach (PlayerClass playerClass in PlayerClass.AllClasses())
            {
                var screen = new CharacterSelectionMenu.ClassSelectionScreen { playerClass = playerClass };
                FillObject(screen, Child(characters.gameObject, playerClass.playerType + "Screen"), null, 0);
                screens.Add(screen);
            }
            Set(characters, "classSelectionScreens", screens);
            Set(manager, "characterSelectionMenu", characters);
            Set(manager, "ascensionLevelMenu", Child<AscensionLevelMenu>(menu));
            var compendium = Assets.Configure(Child<Compendium>(menu));
            var modeButtons = new System.Collections.Generic.List<GenericButtonManager>();
            foreach (Compendium.Mode mode in System.Enum.GetValues<Compendium.Mode>())
            {
                modeButtons.Add(Child<GenericButtonManager>(compendium.gameObject, mode + "Button"));
            }
            Set(compendium, "modeButtons", modeButtons);
            Children(menu, typeof(RunHistoryManager), typeof(RunStatsScreen), typeof(TransferDemoProgress));
            var wishlist = Child<WishlistScreen>(menu);
            var hideWishlist = Child<SettingsBinder_ToggleBox>(wishlist.gameObject, "HideWishlistToggle");
            hideWishlist.settingsKey = "hideWishlistScreen";
            Set(wishlist, "settingsToggleBox", hideWishlist);

            GameObject splash = Root("SplashScreen");
            Assets.Configure(splash.AddComponent<SplashScreenManager>());

            GameObject services = Root("Services");
            Assets.Configure(Child<VisualDefinitionManager>(services));
            Children(services, typeof(BasicTransitionManager), typeof(ScreenShakeManager), typeof(TimeManager), typeof(AudioManager),
                typeof(CameraRig), typeof(RaycastInputManager), typeof(SettingsManager), typeof(AnalyticsManager), typeof(LanguageOptions));

            Wake(services, RunManagers.Build(), menu, splash);
        }
    }
}
