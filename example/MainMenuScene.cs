// Scene 1, "MainMenuScene": the title menu with its buttons, the character carousel, the ascension menu,
// the splash screen, the fade, and the run managers a new run is created with.
using RenreDor.Audio;
using RenreDor.Menu;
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

            GameObject splash = Root("SplashScreen");
            var splashScreen = splash.AddComponent<SplashScreenManager>();
            var splashAnimator = splash.AddComponent<Animator>();
            splashAnimator.AddAnimationEvent("Play", "AnimCallback_StartCameraEase");
            splashAnimator.AddAnimationEvent("Play", "SplashScreenComplete");
            Set(splashScreen, "animator", splashAnimator);

            GameObject services = Root("Services");
            Child<BasicTransitionManager>(services);
            Child<ScreenShakeManager>(services);
            Child<TimeManager>(services);
            Child<AudioManager>(services);

            Wake(services, RunManagers.Build(), menu, splash);
        }
    }
}
