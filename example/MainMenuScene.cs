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
            // The five title buttons are stored on the manager first because the character menu
            // reuses two of the same objects for its own return and start fields (below), so one
            // button object serves both owners.
            manager.resumeRunButton = Child<GenericButtonManager>(menu, "ResumeRunButton");
            manager.selectCharacterButton = Child<GenericButtonManager>(menu, "SelectCharacterButton");
            manager.returnFromCharacterButton = Child<GenericButtonManager>(menu, "ReturnFromCharacterButton");
            manager.startRunButton = Child<GenericButtonManager>(menu, "StartRunButton");
            manager.closeAppButton = Child<GenericButtonManager>(menu, "CloseAppButton");

            // With no name given, the child object takes the component's type name, here
            // "CharacterSelectionMenu".
            var characters = Child<CharacterSelectionMenu>(menu);
            Set(characters, "returnToMenuButton", manager.returnFromCharacterButton);
            Set(characters, "startRunButton", manager.startRunButton);
            Button(characters, "ascensionMenuButton", manager.OpenAscensionMenu);
            // The carousel gets one selection screen per class, in the order
            // PlayerClass.AllClasses() yields them; for a playerType "X" the screen object is
            // named "XScreen".
            var screens = new System.Collections.Generic.List<CharacterSelectionMenu.ClassSelectionScreen>();
            foreach (PlayerClass playerClass in PlayerClass.AllClasses())
            {
                var screen = new CharacterSelectionMenu.ClassSelectionScreen { playerClass = playerClass };
                GameObject screenObject = Child(characters.gameObject, playerClass.playerType + "Screen");
                // Passing a null scene makes the scene lookup return nothing and the widgets flag
                // defaults to false, so the screen's unset object references can only become blank
                // presentation objects or the component found on an ancestor of screenObject,
                // never another scene object.
                FillObject(screen, screenObject, null, 0);
                screens.Add(screen);
                var decks = Child<StartingDeckSelector>(screenObject);
                Set(decks, "playerClass", playerClass.playerType);
                // Each class starts with two default cards, looked up by name as playerType plus
                // "_Strike" and playerType plus "_Guard".
                Set(decks, "defaultStartingCardsForCharacter", new System.Collections.Generic.List<RenreDor.Sigils.Definitions.SigilDefinition>
                {
                    Assets.Named<RenreDor.Sigils.Definitions.SigilDefinition>(playerClass.playerType + "_Strike"),
                    Assets.Named<RenreDor.Sigils.Definitions.SigilDefinition>(playerClass.playerType + "_Guard")
                });
                // Both arrows share one selector: false steps back, true steps forward.
                Button(decks, "leftButton", () => decks.Advance(false));
                Button(decks, "rightButton", () => decks.Advance(true));
            }
            Set(characters, "classSelectionScreens", screens);
            // The class carousel moves by a signed step, -1 for left and +1 for right.
            Button(characters, "characterLeftScrollButton", () => characters.IncrementCarosel(-1));
            Button(characters, "characterRightScrollButton", () => characters.IncrementCarosel(1));
            Set(manager, "characterSelectionMenu", characters);
            var ascension = Child<AscensionLevelMenu>(menu);
            Button(ascension, "levelScrollLeftButton", ascension.AscensionLevelLeftButtonClicked);
            Button(ascension, "levelScrollRightButton", ascension.AscensionLevelRightButtonClicked);
            Button(ascension, "continueButton", ascension.ApplyButtonClicked);
            Set(manager, "ascensionLevelMenu", ascension);
            // Configure returns the component it receives, so the compendium can be wired in the
            // same expression.
            var compendium = Assets.Configure(Child<Compendium>(menu));
            var modeButtons = new System.Collections.Generic.List<GenericButtonManager>();
            // One button per Compendium.Mode value, named mode plus "Button", in GetValues order;
            // CompendiumButtons later pairs this list with its actions by position.
            foreach (Compendium.Mode mode in System.Enum.GetValues<Compendium.Mode>())
            {
                modeButtons.Add(Child<GenericButtonManager>(compendium.gameObject, mode + "Button"));
            }
            Set(compendium, "modeButtons", modeButtons);
            Child<GenericButtonManager>(menu, "CompendiumButton").Selected.AddListener(compendium.Open);
            var history = Child<RunHistoryManager>(menu);
            var deckBrowser = Child<RenreDor.Cards.CardBrowser>(history.gameObject, "CardBrowser");
            Set(deckBrowser, "isPoolOwner", true);
            // The card browser's layout is built here with a single button group, created as a
            // fresh ScriptableObject instance rather than loaded.
            Set(deckBrowser, "cardLayout", new ControllerUIInputManager.ControllerUILayout { buttonGroups = new System.Collections.Generic.List<SelectableGroup> { ScriptableObject.CreateInstance<SelectableGroup>() } });
            Set(history, "cardBrowser", deckBrowser);
            Children(menu, typeof(RunStatsScreen), typeof(TransferDemoProgress));
            var wishlist = Child<WishlistScreen>(menu);
            var hideWishlist = Child<SettingsBinder_ToggleBox>(wishlist.gameObject, "HideWishlistToggle");
            // The toggle's key is set directly rather than through Bind, so no default state or
            // local flag is given and BindComponent is not called for it.
            hideWishlist.settingsKey = "hideWishlistScreen";
            Set(wishlist, "settingsToggleBox", hideWishlist);
            // The wishlist popup opens from a menu button; its store button opens the store page.
            Child<GenericButtonManager>(menu, "WishlistButton").Selected.AddListener(wishlist.Show);
            var store = Child<GenericButtonManager>(wishlist.gameObject, "StoreButton");
            // The opener component is added to the store button's own object and its OpenStorePage
            // becomes the button's listener.
            store.Selected.AddListener(store.gameObject.AddComponent<BrivoTro.Utilities.SteamURLOpener>().OpenStorePage);

            GameObject splash = Root("SplashScreen");
            Assets.Configure(splash.AddComponent<SplashScreenManager>());

            // Services hold the settings, analytics, language and other shared managers; Settings
            // and MenuJobs below find them under this root.
            GameObject services = Root("Services");
            Assets.Configure(Child<VisualDefinitionManager>(services));
            Children(services, typeof(BasicTransitionManager), typeof(ScreenShakeManager), typeof(TimeManager), typeof(AudioManager),
                typeof(CameraRig), typeof(RaycastInputManager), typeof(AnalyticsManager), typeof(LanguageOptions));
            // Settings runs before MenuJobs because SettingsWidgets scans the services root for
            // dropdowns and sliders that sit under the settings pages placed there.
            Settings(menu, services);
            MenuJobs(menu, services);

            // Fill runs over all four roots at once, so a reference can resolve to the one
            // matching object in any of them; the roots are then activated in argument order,
            // services first and the splash screen last.
            Wake(services, RunManagers.Build(), menu, splash);
        }

        // The settings screen (the manager's own object), opened from a menu button: a page and a tab per category,
        // each page with the binders of its keys; display keys and the quality preset go to the machine's own file.
        static void Settings(GameObject menu, GameObject services)
        {
            // The settings manager sits under services, not under the menu, and its own object
            // serves as the settings container (set just below).
            var settings = Child<SettingsManager>(services);
            var pages = new System.Collections.Generic.List<SettingsManager.CategoryUIElement>();
            // One page object and one tab button per SettingsCategory value, named category plus
            // "Page" and category plus "Tab".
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
            // Pages are picked by casting the category to int, which matches the list index only
            // while the enum's values run 0, 1, 2, ... in declared order, the order GetValues
            // filled the list in.
            GameObject gameplay = pages[(int)SettingsCategory.Gameplay].parent.gameObject, graphics = pages[(int)SettingsCategory.Graphics].parent.gameObject;
            Toggle(gameplay, "fastMode", false);
            Toggle(gameplay, "screenshakeEnabled", true);
            Toggle(gameplay, "reduceMotion", false);
            Toggle(gameplay, "blueprintSorting", true);
            Toggle(gameplay, "analyticsEnabled", false);
            // Display keys pass local true, so they use local settings; after each support
            // component is added, its OnValidate is called by hand.
            Bind(Child<SettingsBinder_Dropdown>(graphics, "WindowMode"), "windowMode", 0, true).gameObject.AddComponent<DropdownSupport_WindowMode>().OnValidate();
            // The resolution binder's default is an int2 of width 1920 and height 1080.
            Bind(Child<SettingsBinder_Dropdown_ScreenRes>(graphics, "Resolution"), "screenRes", new Unity.Mathematics.int2(1920, 1080), true).gameObject.AddComponent<DropdownSupport_Resolution>().OnValidate();
            Bind(Child<SettingsBinder_Dropdown>(graphics, "TargetScreen"), "targetScreen", 0, true).gameObject.AddComponent<DropdownSupport_TargetScreen>().OnValidate();
            // The quality carousel is given three option strings; its binder is local like the
            // display keys.
            Bind(Child<SettingsBinder_Carousel>(graphics, "QualityPreset"), "graphicsQualityPreset", 2, true).GetComponent<GenericCarousel>().caroselOptionSet = new System.Collections.Generic.List<string> { "Low", "Medium", "High" };
            Toggle(graphics, "isHandheldVisualMode", false, true);
            // Four volume sliders on the Audio page: master defaults to 1 and the other three to
            // 0.5, none of them local.
            foreach ((string key, float volume) in new[] { ("masterVolume", 1f), ("sfxVolume", 0.5f), ("musicVolume", 0.5f), ("ambienceVolume", 0.5f) })
            {
                Bind(Child<SettingsBinder_Slider>(pages[(int)SettingsCategory.Audio].parent.gameObject, key), key, volume, false);
            }
            Toggle(pages[(int)SettingsCategory.Audio].parent.gameObject, "muteInBackground", true);
            Toggle(pages[(int)SettingsCategory.Controls].parent.gameObject, "hapticsEnabled", true);
        }

        // What the menu's screens hold beyond the title buttons: each screen's buttons, prefabs and clip events.
        static void MenuJobs(GameObject menu, GameObject services)
        {
            // Every helper finds its components with GetComponentInChildren(true), as the roots
            // are still inactive until Wake and a search without that flag would return nothing.
            Eclipse(menu);
            CompendiumButtons(menu);
            DemoTransfer(menu);
            AnalyticsNotice(services);
            Language(menu, services);
            SettingsWidgets(services);
            WishlistAndCredits(menu);
            RunHistory(menu);
            TutorialAndNewCharacter(menu);
        }

        // The eclipse menu: its option tile prefab (a toggle button that tells its tile when pressed), the option page
        // arrows, the reset button shown at "no ascension", the option page clips' events, and the character screen's
        // label redrawn when the menu closes.
        static void Eclipse(GameObject menu)
        {
            var ascension = menu.GetComponentInChildren<AscensionLevelMenu>(true);
            // The tile lives under the inactive prefab holder, so the tile itself never wakes.
            var tile = (AscensionOptionInitializer)Prefab("AscensionOption", typeof(AscensionOptionInitializer));
            var toggle = Child<GenericButtonManager>(tile.gameObject, "button");
            Set(toggle, "isToggleButton", true);
            // The tile is registered as a persistent listener by target and method name, not
            // through AddListener, which keeps the call with the tile when it is copied.
            toggle.Selected.AddPersistentListener(tile, nameof(AscensionOptionInitializer.OnAfterButtonSelected));
            Set(tile, "button", toggle);
            // Fill is given only the prefab's own object, so its references resolve among the
            // prefab's components or become blanks and widgets, never scene objects.
            Fill(tile.gameObject);
            // The same tile prefab is used for all three option element fields.
            foreach (string field in new[] { "ascensionOptionElementPrefab", "ascensionOptionElementPrefab_Required", "ascensionOptionElementPrefab_Required_Alternate" })
            {
                Set(ascension, field, tile);
            }
            Button(ascension, "optionScrollLeftButton", ascension.AscensionOptionLeftButtonClicked);
            Button(ascension, "optionScrollRightButton", ascension.AscensionOptionRightButtonClicked);
            GameObject noAscension = Child(ascension.gameObject, "NoAscensionButtons");
            Child<GenericButtonManager>(noAscension, "ResetButton").Selected.AddListener(ascension.ResetButtonClicked);
            Set(ascension, "noAscensionButtonObject", noAscension);
            Assets.Configure(ascension);
            // The close event is a fresh UnityEvent whose only listener is the main menu manager's
            // OnAscensionLevelMenuClose.
            var onClose = new UnityEngine.Events.UnityEvent();
            onClose.AddListener(menu.GetComponent<MainMenuManager>().OnAscensionLevelMenuClose);
            Set(ascension, "onMenuCloseEvent", onClose);
        }

        // The compendium's mode buttons (in the order of Compendium.Mode), its page arrows and its close button.
        static void CompendiumButtons(GameObject menu)
        {
            var compendium = menu.GetComponentInChildren<Compendium>(true);
            // Six actions, matched by position with the buttons made per Compendium.Mode value, so
            // the i-th mode value's button gets the i-th action.
            var modes = new UnityEngine.Events.UnityAction[] { compendium.ChangeMode_Feldryn, compendium.ChangeMode_Aladara, compendium.ChangeMode_TarkThul,
                compendium.ChangeMode_Forbidden, compendium.ChangeMode_Artifact, compendium.ChangeMode_Other };
            // The list is read back by reflection because the buttons were stored through Set
            // rather than kept in a local.
            var modeButtons = Field<System.Collections.Generic.List<GenericButtonManager>>(compendium, "modeButtons");
            for (int i = 0; i < modeButtons.Count; i++)
            {
                modeButtons[i].Selected.AddListener(modes[i]);
            }
            Button(compendium, "leftPageButton", () => compendium.AdvancePage(false));
            Button(compendium, "rightPageButton", () => compendium.AdvancePage(true));
            GameObject shown = Child(compendium.gameObject, "ShowHide");
            Set(compendium, "showHideObject", shown);
            Child<GenericButtonManager>(shown, "CloseButton").Selected.AddListener(compendium.Close);
        }

        // The demo progress prompt's two choices.
        static void DemoTransfer(GameObject menu)
        {
            var transfer = menu.GetComponentInChildren<TransferDemoProgress>(true);
            Button(transfer, "transferProgressButton", transfer.OnButtonClick_TransferProgress);
            Button(transfer, "noThanksButton", transfer.OnButtonClick_NoThanks);
        }

        // The analytics notice: its canvas with the notice text, its confirm button and its language buttons.
        static void AnalyticsNotice(GameObject services)
        {
            var analytics = services.GetComponentInChildren<AnalyticsManager>(true);
            GameObject canvas = Child(analytics.gameObject, "NoticeCanvas");
            // These members are assigned directly, without Set, and a CanvasGroup is added to the
            // notice canvas for the manager.
            analytics.noticeCanvas = canvas;
            analytics.canvasGroup = canvas.AddComponent<CanvasGroup>();
            Child<AnalyticsContainer>(canvas);
            var confirm = Child<GenericButtonManager>(canvas, "ConfirmButton");
            confirm.Selected.AddListener(analytics.ConfirmNotice);
            analytics.noticeConfirmationButton = confirm.gameObject;
            // The notice shares LanguageButtons with the popup, so both offer the same set of
            // language buttons bound to the one LanguageOptions.
            LanguageButtons(canvas, services.GetComponentInChildren<LanguageOptions>(true));
        }

        // The language popup, opened from a menu button, with a button per language and a close button.
        static void Language(GameObject menu, GameObject services)
        {
            var options = services.GetComponentInChildren<LanguageOptions>(true);
            var popup = Child<LanguageOptionsPopup>(menu);
            popup.languageOptions = options;
            var opener = Child<GenericButtonManager>(menu, "LanguageButton");
            // The opener's listener is a helper component added to the opener button's own object.
            opener.Selected.AddListener(opener.gameObject.AddComponent<LanguageOpenerHelper>().OpenLangSelect);
            LanguageButtons(popup.gameObject, options);
            Child<GenericButtonManager>(popup.gameObject, "CloseButton").Selected.AddListener(popup.Hide);
        }

        /// <summary>
        /// One button per LanguageCode value, named code plus "Button"; each lambda captures its
        /// own foreach variable and passes that code to SetLangByCode as an int.
        /// </summary>
        static void LanguageButtons(GameObject parent, LanguageOptions options)
        {
            foreach (var code in System.Enum.GetValues<RenreDor.Shared.RichText.LocalizedParamaterManager.LanguageCode>())
            {
                Child<GenericButtonManager>(parent, code + "Button").Selected.AddListener(() => options.SetLangByCode((int)code));
            }
        }

        // The settings dropdowns' option button prefab and closed option lists, and the volume sliders' step buttons.
        static void SettingsWidgets(GameObject services)
        {
            // Adding a RectTransform swaps the object's plain Transform for a UI one before Fill
            // resolves the prefab's references.
            var option = (GenericButtonManager)Prefab("DropdownOption", typeof(GenericButtonManager));
            option.gameObject.AddComponent<RectTransform>();
            Fill(option.gameObject);
            // Every dropdown under services shares the one option prefab, and each gets its own
            // option list child that starts inactive.
            foreach (GenericDropdown dropdown in services.GetComponentsInChildren<GenericDropdown>(true))
            {
                GameObject list = Child(dropdown.gameObject, "OptionList");
                list.SetActive(false);
                Set(dropdown, "dropdownParent", list);
                Set(dropdown, "scrollTransformParent", list.transform);
                Set(dropdown, "scrollElement_prefabRef", option);
            }
            // Each slider gets a ControllerSideButtons child whose left and right buttons call
            // ForceMoveLeft and ForceMoveRight.
            foreach (GenericSlider slider in services.GetComponentsInChildren<GenericSlider>(true))
            {
                GameObject sides = Child(slider.gameObject, "ControllerSideButtons");
                Child<GenericButtonManager>(sides, "LeftButton").Selected.AddListener(slider.ForceMoveLeft);
                Child<GenericButtonManager>(sides, "RightButton").Selected.AddListener(slider.ForceMoveRight);
                Set(slider, "controllerSideButtons", sides);
            }
        }

        // The wishlist popup's keep-playing button and closing clip, and the credits text shown after a victory.
        static void WishlistAndCredits(GameObject menu)
        {
            var wishlist = menu.GetComponentInChildren<WishlistScreen>(true);
            Assets.Configure(wishlist);
            Button(wishlist, "keepPlayingButton", wishlist.Hide);
            GameObject credits = Child(menu, "Credits");
            // The credits object carries a text component and a localization helper and starts
            // inactive until something shows it.
            credits.AddComponent<TMPro.TextMeshProUGUI>();
            credits.AddComponent<CreditLocalizationHelper>();
            credits.SetActive(false);
            Set(menu.GetComponent<MainMenuManager>(), "creditsObject", credits);
        }

        // The run history, opened from a menu button, with its page arrows and close button; its row prefab's deck,
        // stats and resume buttons call the row's own methods.
        static void RunHistory(GameObject menu)
        {
            var history = menu.GetComponentInChildren<RunHistoryManager>(true);
            Child<GenericButtonManager>(menu, "RunHistoryButton").Selected.AddListener(history.Show);
            Child<GenericButtonManager>(history.gameObject, "CloseButton").Selected.AddListener(history.Hide);
            Child<GenericButtonManager>(history.gameObject, "PageBackButton").Selected.AddListener(history.TryAdvancePageBackward);
            Child<GenericButtonManager>(history.gameObject, "PageForwardButton").Selected.AddListener(history.TryAdvancePageForward);
            var row = (RunDigestElement)Prefab("RunDigestElement", typeof(RunDigestElement));
            // The row's resumer is added to the row's own object.
            Set(row, "runResumer", row.gameObject.AddComponent<RunResumer>());
            // All three buttons call a row method through persistent listeners, but only
            // deckButton and statsButton are also stored on the row; the ResumeButton's name is
            // used just for the child object.
            foreach ((string field, string method) in new[] { ("deckButton", nameof(RunDigestElement.ShowDeckBrowser)), ("statsButton", nameof(RunDigestElement.ShowRunStatsScreen)), ("ResumeButton", nameof(RunDigestElement.ResumeRun)) })
            {
                var button = Child<GenericButtonManager>(row.gameObject, field);
                button.Selected.AddPersistentListener(row, method);
                if (field != "ResumeButton")
                {
                    Set(row, field, button);
                }
            }
            // Fill runs after the buttons and the resumer are set, so only the row's references
            // still left unset are filled.
            Fill(row.gameObject);
            Set(history, "runDigestElementPrefab", row);
        }

        // The tutorial run's button, and the new-character badge on the character button.
        static void TutorialAndNewCharacter(GameObject menu)
        {
            var manager = menu.GetComponent<MainMenuManager>();
            Child<GenericButtonManager>(menu, "TutorialButton").Selected.AddListener(manager.StartNewRun_FeldrynTutorial);
            // The badge is a child of the select-character button, and the notifier listener gets
            // it as the object it enables.
            Set(Child<NewCharacterNotifierListener>(menu), "objectToEnable", Child(manager.selectCharacterButton.gameObject, "NewCharacterBadge"));
        }

        /// <summary>
        /// Reads an instance field, public or not, by name from the runtime type; if no field has
        /// that name, GetField returns null and the GetValue call throws a NullReferenceException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Binds a toggle box under its key and then marks the GenericButtonManager on the same
        /// object as a toggle button; local defaults to false.
        /// </summary>
        static void Toggle(GameObject page, string key, bool on, bool local = false)
        {
            Set(Bind(Child<SettingsBinder_ToggleBox>(page, key), key, on, local).GetComponent<GenericButtonManager>(), "isToggleButton", true);
        }

        /// <summary>
        /// Key, default and local flag are all set before BindComponent is called; useLocalSettings
        /// goes through Set, which also reaches private members; the binder is returned so callers
        /// can chain onto it.
        /// </summary>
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
            // The field name doubles as the child object's name; Set throws MissingMemberException
            // if the owner has no field or property with that name.
            var button = Child<GenericButtonManager>(owner.gameObject, field);
            button.Selected.AddListener(onSelected);
            Set(owner, field, button);
        }
    }
}
