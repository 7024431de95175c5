// Scene 1, "MainMenuScene": the title menu with its buttons, the character carousel, the ascension menu,
// the settings screen, the splash screen, the fade, and the run managers a new run is created with.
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
            Button(characters, "ascensionMenuButton", manager.OpenAscensionMenu);
            var screens = new System.Collections.Generic.List<CharacterSelectionMenu.ClassSelectionScreen>();
            foreach (PlayerClass playerClass in PlayerClass.AllClasses())
            {
                var screen = new CharacterSelectionMenu.ClassSelectionScreen { playerClass = playerClass };
                GameObject screenObject = Child(characters.gameObject, playerClass.playerType + "Screen");
                FillObject(screen, screenObject, null, 0);
                screens.Add(screen);
                var decks = Child<StartingDeckSelector>(screenObject);
                Set(decks, "playerClass", playerClass.playerType);
                Set(decks, "defaultStartingCardsForCharacter", new System.Collections.Generic.List<RenreDor.Sigils.Definitions.SigilDefinition>
                {
                    Assets.Named<RenreDor.Sigils.Definitions.SigilDefinition>(playerClass.playerType + "_Strike"),
                    Assets.Named<RenreDor.Sigils.Definitions.SigilDefinition>(playerClass.playerType + "_Guard")
                });
                Button(decks, "leftButton", () => decks.Advance(false));
                Button(decks, "rightButton", () => decks.Advance(true));
            }
            Set(characters, "classSelectionScreens", screens);
            Button(characters, "characterLeftScrollButton", () => characters.IncrementCarosel(-1));
            Button(characters, "characterRightScrollButton", () => characters.IncrementCarosel(1));
            Set(manager, "characterSelectionMenu", characters);
            var ascension = Child<AscensionLevelMenu>(menu);
            Button(ascension, "levelScrollLeftButton", ascension.AscensionLevelLeftButtonClicked);
            Button(ascension, "levelScrollRightButton", ascension.AscensionLevelRightButtonClicked);
            Button(ascension, "continueButton", ascension.ApplyButtonClicked);
            Set(manager, "ascensionLevelMenu", ascension);
            var compendium = Assets.Configure(Child<Compendium>(menu));
            var modeButtons = new System.Collections.Generic.List<GenericButtonManager>();
            foreach (Compendium.Mode mode in System.Enum.GetValues<Compendium.Mode>())
            {
                modeButtons.Add(Child<GenericButtonManager>(compendium.gameObject, mode + "Button"));
            }
            Set(compendium, "modeButtons", modeButtons);
            Child<GenericButtonManager>(menu, "CompendiumButton").Selected.AddListener(compendium.Open);
            var history = Child<RunHistoryManager>(menu);
            var deckBrowser = Child<RenreDor.Cards.CardBrowser>(history.gameObject, "CardBrowser");
            Set(deckBrowser, "isPoolOwner", true);
            Set(deckBrowser, "cardLayout", new ControllerUIInputManager.ControllerUILayout { buttonGroups = new System.Collections.Generic.List<SelectableGroup> { ScriptableObject.CreateInstance<SelectableGroup>() } });
            Set(history, "cardBrowser", deckBrowser);
            Children(menu, typeof(RunStatsScreen), typeof(TransferDemoProgress));
            var wishlist = Child<WishlistScreen>(menu);
            var hideWishlist = Child<SettingsBinder_ToggleBox>(wishlist.gameObject, "HideWishlistToggle");
            hideWishlist.settingsKey = "hideWishlistScreen";
            Set(wishlist, "settingsToggleBox", hideWishlist);
            // The wishlist popup opens from a menu button; its store button opens the store page.
            Child<GenericButtonManager>(menu, "WishlistButton").Selected.AddListener(wishlist.Show);
            var store = Child<GenericButtonManager>(wishlist.gameObject, "StoreButton");
            store.Selected.AddListener(store.gameObject.AddComponent<BrivoTro.Utilities.SteamURLOpener>().OpenStorePage);

            GameObject splash = Root("SplashScreen");
            Assets.Configure(splash.AddComponent<SplashScreenManager>());

            GameObject services = Root("Services");
            Assets.Configure(Child<VisualDefinitionManager>(services));
            Children(services, typeof(BasicTransitionManager), typeof(ScreenShakeManager), typeof(TimeManager), typeof(AudioManager),
                typeof(CameraRig), typeof(RaycastInputManager), typeof(AnalyticsManager), typeof(LanguageOptions));
            Settings(menu, services);

            Wake(services, RunManagers.Build(), menu, splash);
        }

        // The settings screen (the manager's own object), opened from a menu button: a page and a tab per category,
        // each page with the binders of its keys; display keys and the quality preset go to the machine's own file.
        static void Settings(GameObject menu, GameObject services)
        {
            var settings = Child<SettingsManager>(services);
            var pages = new System.Collections.Generic.List<SettingsManager.CategoryUIElement>();
            foreach (SettingsCategory category in System.Enum.GetValues<SettingsCategory>())
            {
                pages.Add(new SettingsManager.CategoryUIElement { settingsCategory = category, parent = Child(settings.gameObject, category + "Page").transform,
                    triggerButton = Child<GenericButtonManager>(settings.gameObject, category + "Tab") });
            }
            Set(settings, "settingsCategory_Authoring", pages);
            Set(settings, "settingsContainer", settings.gameObject);
            Set(settings, "openSettingsButton", Child<GenericButtonManager>(menu, "SettingsButton"));
            Set(settings, "settingsCloseButton", Child<GenericButtonManager>(settings.gameObject, "CloseButton"));
            Set(settings, "quitButton", Child<GenericButtonManager>(settings.gameObject, "QuitButton"));
            Set(settings, "abandonRunButton", Child<GenericButtonManager>(settings.gameObject, "AbandonRunButton"));
            GameObject gameplay = pages[(int)SettingsCategory.Gameplay].parent.gameObject, graphics = pages[(int)SettingsCategory.Graphics].parent.gameObject;
            Toggle(gameplay, "fastMode", false);
            Toggle(gameplay, "screenshakeEnabled", true);
            Toggle(gameplay, "reduceMotion", false);
            Toggle(gameplay, "blueprintSorting", true);
            Toggle(gameplay, "analyticsEnabled", false);
            Bind(Child<SettingsBinder_Dropdown>(graphics, "WindowMode"), "windowMode", 0, true).gameObject.AddComponent<DropdownSupport_WindowMode>().OnValidate();
            Bind(Child<SettingsBinder_Dropdown_ScreenRes>(graphics, "Resolution"), "screenRes", new Unity.Mathematics.int2(1920, 1080), true).gameObject.AddComponent<DropdownSupport_Resolution>().OnValidate();
            Bind(Child<SettingsBinder_Dropdown>(graphics, "TargetScreen"), "targetScreen", 0, true).gameObject.AddComponent<DropdownSupport_TargetScreen>().OnValidate();
            Bind(Child<SettingsBinder_Carousel>(graphics, "QualityPreset"), "graphicsQualityPreset", 2, true).GetComponent<GenericCarousel>().caroselOptionSet = new System.Collections.Generic.List<string> { "Low", "Medium", "High" };
            Toggle(graphics, "isHandheldVisualMode", false, true);
            foreach ((string key, float volume) in new[] { ("masterVolume", 1f), ("sfxVolume", 0.5f), ("musicVolume", 0.5f), ("ambienceVolume", 0.5f) })
            {
                Bind(Child<SettingsBinder_Slider>(pages[(int)SettingsCategory.Audio].parent.gameObject, key), key, volume, false);
            }
            Toggle(pages[(int)SettingsCategory.Audio].parent.gameObject, "muteInBackground", true);
            Toggle(pages[(int)SettingsCategory.Controls].parent.gameObject, "hapticsEnabled", true);
        }

        static void Toggle(GameObject page, string key, bool on, bool local = false)
        {
            Set(Bind(Child<SettingsBinder_ToggleBox>(page, key), key, on, local).GetComponent<GenericButtonManager>(), "isToggleButton", true);
        }

        static B Bind<B, T>(B binder, string key, T defaultState, bool local) where B : SettingsBinder<T>
        {
            binder.settingsKey = key;
            binder.defaultState = defaultState;
            Set(binder, "useLocalSettings", local);
            binder.BindComponent();
            return binder;
        }

        // A button the scene wires to a method of the menu (a persistent listener in a scene file).
        static void Button(Component owner, string field, UnityEngine.Events.UnityAction onSelected)
        {
            var button = Child<GenericButtonManager>(owner.gameObject, field);
            button.Selected.AddListener(onSelected);
            Set(owner, field, button);
        }
    }
}
