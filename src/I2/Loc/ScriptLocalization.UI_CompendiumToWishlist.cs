/*
 * Exposes UI text as static string properties, grouped into nested classes under
 * ScriptLocalization whose names follow the key path, with each underscore in a class name
 * standing for a slash in the key. Every property is an expression-bodied getter that passes one
 * fixed key to LocalizationManager.GetTranslation on each read. Nothing is cached, so the text
 * returned always follows whatever language the manager holds at the moment of the read. No class
 * keeps state and no call order is needed; callers just read a property whenever they need the
 * text.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class UI_Compendium_Mode
		{
			/// <summary>
			/// Looks up 'UI/Compendium/Mode/Other' fresh on every access. If a caller stores the
			/// returned string in a field, that copy keeps the language active when it was read and
			/// does not change with later language switches.
			/// </summary>
			public static string Other => LocalizationManager.GetTranslation( "UI/Compendium/Mode/Other"
			);
		}

		/// <summary>
		/// The key prefix 'UI/ControllerMisc/' comes from the class name, and each property appends
		/// its own name. Example: Rebind reads 'UI/ControllerMisc/Rebind'.
		/// </summary>
		public static class UI_ControllerMisc
		{
			/// <summary>
			/// The getter adds no text of its own; whatever GetTranslation returns for the key is
			/// handed straight back to the caller.
			/// </summary>
			public static string Controller => LocalizationManager.GetTranslation( "UI/ControllerMisc/Controller"
			);
			public static string Disconnected => LocalizationManager.GetTranslation( "UI/ControllerMisc/Disconnected"
			);
			public static string Keyboard => LocalizationManager.GetTranslation( "UI/ControllerMisc/Keyboard"
			);
			public static string Rebind => LocalizationManager.GetTranslation( "UI/ControllerMisc/Rebind"
			);
			/// <summary>
			/// RevertAll, RevertBindings and RevertGraphics read three separate keys. Changing the
			/// text of one of them in the translation table leaves the other two untouched.
			/// </summary>
			public static string RevertAll => LocalizationManager.GetTranslation( "UI/ControllerMisc/RevertAll"
			);
			public static string RevertBindings => LocalizationManager.GetTranslation( "UI/ControllerMisc/RevertBindings"
			);
			public static string RevertGraphics => LocalizationManager.GetTranslation( "UI/ControllerMisc/RevertGraphics"
			);
		}

		/// <summary>
		/// Each key is 'UI/Credits/' followed by the property name exactly as written. Names such
		/// as TPFQA and TPLQA must match the table entry letter for letter, and renaming a property
		/// in code does not rename the key it reads.
		/// </summary>
		public static class UI_Credits
		{
			public static string ClickToDismiss => LocalizationManager.GetTranslation( "UI/Credits/ClickToDismiss"
			);
			/// <summary>
			/// TPFQA, TPLQA and TPQA read three distinct keys, even though their names share
			/// letters.
			/// </summary>
			public static string TPFQA => LocalizationManager.GetTranslation( "UI/Credits/TPFQA"
			);
			public static string TPLQA => LocalizationManager.GetTranslation( "UI/Credits/TPLQA"
			);
			public static string TPLinguists => LocalizationManager.GetTranslation( "UI/Credits/TPLinguists"
			);
			public static string TPPMs => LocalizationManager.GetTranslation( "UI/Credits/TPPMs"
			);
			public static string TPQA => LocalizationManager.GetTranslation( "UI/Credits/TPQA"
			);
			public static string TPRoles => LocalizationManager.GetTranslation( "UI/Credits/TPRoles"
			);
			public static string ThankYou => LocalizationManager.GetTranslation( "UI/Credits/ThankYou"
			);
		}

		/// <summary>
		/// Keys here live under 'UI/CreditsText/', which is a separate branch from 'UI/Credits/'.
		/// UI_Menu.CreditsText reads yet another key, 'UI/Menu/CreditsText', so editing one of
		/// these entries does not affect the others.
		/// </summary>
		public static class UI_CreditsText
		{
			/// <summary>
			/// Not the same entry as UI_Popup.Close ('UI/Popup/Close'); the two can be translated
			/// differently.
			/// </summary>
			public static string Close => LocalizationManager.GetTranslation( "UI/CreditsText/Close"
			);
			public static string ContractorsRoles => LocalizationManager.GetTranslation( "UI/CreditsText/ContractorsRoles"
			);
			public static string ContractorsTitle => LocalizationManager.GetTranslation( "UI/CreditsText/ContractorsTitle"
			);
			public static string Dismiss => LocalizationManager.GetTranslation( "UI/CreditsText/Dismiss"
			);
			public static string PlaytestersTitle => LocalizationManager.GetTranslation( "UI/CreditsText/PlaytestersTitle"
			);
			public static string PublisherRoles => LocalizationManager.GetTranslation( "UI/CreditsText/PublisherRoles"
			);
			public static string PublisherTitle => LocalizationManager.GetTranslation( "UI/CreditsText/PublisherTitle"
			);
			public static string BrivoTroTitle => LocalizationManager.GetTranslation( "UI/CreditsText/BrivoTroTitle"
			);
			public static string SpecialThanksTitle => LocalizationManager.GetTranslation( "UI/CreditsText/SpecialThanksTitle"
			);
		}

		/// <summary>
		/// Title, Body1, Body2 and the two button labels each read their own key. The getters never
		/// join Body1 and Body2 into one string.
		/// </summary>
		public static class UI_DemoSaveMigration
		{
			public static string Body1 => LocalizationManager.GetTranslation( "UI/DemoSaveMigration/Body1"
			);
			public static string Body2 => LocalizationManager.GetTranslation( "UI/DemoSaveMigration/Body2"
			);
			public static string ConfirmButton => LocalizationManager.GetTranslation( "UI/DemoSaveMigration/ConfirmButton"
			);
			public static string RefuseButton => LocalizationManager.GetTranslation( "UI/DemoSaveMigration/RefuseButton"
			);
			public static string Title => LocalizationManager.GetTranslation( "UI/DemoSaveMigration/Title"
			);
		}

		/// <summary>
		/// Body and Title under 'UI/EclipsePopup/' are separate from the same-named properties of
		/// UI_EclipsePopup_Complete, so the class a caller names decides which text it gets.
		/// </summary>
		public static class UI_EclipsePopup
		{
			public static string Body => LocalizationManager.GetTranslation( "UI/EclipsePopup/Body"
			);
			public static string Title => LocalizationManager.GetTranslation( "UI/EclipsePopup/Title"
			);
		}

		/// <summary>
		/// Two underscores in the class name become the deeper key path
		/// 'UI/EclipsePopup/Complete/'. Example: Title here reads 'UI/EclipsePopup/Complete/Title',
		/// not 'UI/EclipsePopup/Title'.
		/// </summary>
		public static class UI_EclipsePopup_Complete
		{
			public static string Body => LocalizationManager.GetTranslation( "UI/EclipsePopup/Complete/Body"
			);
			public static string Title => LocalizationManager.GetTranslation( "UI/EclipsePopup/Complete/Title"
			);
		}

		/// <summary>
		/// The key path is 'UI/EndTurn/Warning/' because the class name has two underscores.
		/// </summary>
		public static class UI_EndTurn_Warning
		{
			public static string Body => LocalizationManager.GetTranslation( "UI/EndTurn/Warning/Body"
			);
			public static string Header => LocalizationManager.GetTranslation( "UI/EndTurn/Warning/Header"
			);
		}

		/// <summary>
		/// ConfirmButton reads 'UI/FinalBoss/ConfirmButton'. That is distinct from the
		/// ConfirmButton properties of UI_DemoSaveMigration and UI_SigilModification, which read
		/// keys under their own prefixes.
		/// </summary>
		public static class UI_FinalBoss
		{
			public static string ConfirmButton => LocalizationManager.GetTranslation( "UI/FinalBoss/ConfirmButton"
			);
			public static string MoonSelectionPrompt => LocalizationManager.GetTranslation( "UI/FinalBoss/MoonSelectionPrompt"
			);
		}

		/// <summary>
		/// Prophecy1, Prophecy2 and Prophecy3 are three independent keys; nothing in this class
		/// picks or orders among them.
		/// </summary>
		public static class UI_GameEnd
		{
			public static string MiriAttribution => LocalizationManager.GetTranslation( "UI/GameEnd/MiriAttribution"
			);
			public static string Prophecy1 => LocalizationManager.GetTranslation( "UI/GameEnd/Prophecy1"
			);
			public static string Prophecy2 => LocalizationManager.GetTranslation( "UI/GameEnd/Prophecy2"
			);
			public static string Prophecy3 => LocalizationManager.GetTranslation( "UI/GameEnd/Prophecy3"
			);
		}

		public static class UI_GameName
		{
			public static string MoonsigilAtlas => LocalizationManager.GetTranslation( "UI/GameName/MoonsigilAtlas"
			);
		}

		/// <summary>
		/// AscensionLevel reads 'UI/GameOver/AscensionLevel', a different entry from
		/// UI_Stats.AscensionLevel ('UI/Stats/AscensionLevel').
		/// </summary>
		public static class UI_GameOver
		{
			public static string AscensionLevel => LocalizationManager.GetTranslation( "UI/GameOver/AscensionLevel"
			);
			public static string MasteryLevel => LocalizationManager.GetTranslation( "UI/GameOver/MasteryLevel"
			);
			public static string ReturnToMenu => LocalizationManager.GetTranslation( "UI/GameOver/ReturnToMenu"
			);
			/// <summary>
			/// TimeFormat is returned as plain translated text; the getter applies no formatting of
			/// its own.
			/// </summary>
			public static string TimeFormat => LocalizationManager.GetTranslation( "UI/GameOver/TimeFormat"
			);
		}

		/// <summary>
		/// The key path is 'UI/GameOver/DefeatMessage/'. Body and Heading here are separate from
		/// the same-named properties in UI_GameOver_VictoryMessage.
		/// </summary>
		public static class UI_GameOver_DefeatMessage
		{
			public static string Body => LocalizationManager.GetTranslation( "UI/GameOver/DefeatMessage/Body"
			);
			public static string Heading => LocalizationManager.GetTranslation( "UI/GameOver/DefeatMessage/Heading"
			);
		}

		/// <summary>
		/// Only underscores in the class name turn into slashes; underscores inside a property name
		/// are kept. Example: Body_Act1 reads 'UI/GameOver/VictoryMessage/Body_Act1', not a deeper
		/// '.../Body/Act1' path.
		/// </summary>
		public static class UI_GameOver_VictoryMessage
		{
			public static string Body_Act1 => LocalizationManager.GetTranslation( "UI/GameOver/VictoryMessage/Body_Act1"
			);
			public static string Body_Act2 => LocalizationManager.GetTranslation( "UI/GameOver/VictoryMessage/Body_Act2"
			);
			public static string Body_Act3 => LocalizationManager.GetTranslation( "UI/GameOver/VictoryMessage/Body_Act3"
			);
			public static string Body_Act4 => LocalizationManager.GetTranslation( "UI/GameOver/VictoryMessage/Body_Act4"
			);
			/// <summary>
			/// Body_Bad and Body_RealWin are plain keys alongside the Act bodies. No selection
			/// among the victory texts happens in this class.
			/// </summary>
			public static string Body_Bad => LocalizationManager.GetTranslation( "UI/GameOver/VictoryMessage/Body_Bad"
			);
			public static string Body_RealWin => LocalizationManager.GetTranslation( "UI/GameOver/VictoryMessage/Body_RealWin"
			);
			public static string Heading => LocalizationManager.GetTranslation( "UI/GameOver/VictoryMessage/Heading"
			);
			/// <summary>
			/// Heading_RealWin and Heading read two separate keys, so either can change without
			/// affecting the other.
			/// </summary>
			public static string Heading_RealWin => LocalizationManager.GetTranslation( "UI/GameOver/VictoryMessage/Heading_RealWin"
			);
		}

		/// <summary>
		/// Confirm and Revert read keys under 'UI/GraphicsSettingsChange/'. These are separate from
		/// UI_ControllerMisc.RevertGraphics.
		/// </summary>
		public static class UI_GraphicsSettingsChange
		{
			public static string Body => LocalizationManager.GetTranslation( "UI/GraphicsSettingsChange/Body"
			);
			public static string Confirm => LocalizationManager.GetTranslation( "UI/GraphicsSettingsChange/Confirm"
			);
			public static string Revert => LocalizationManager.GetTranslation( "UI/GraphicsSettingsChange/Revert"
			);
			public static string Title => LocalizationManager.GetTranslation( "UI/GraphicsSettingsChange/Title"
			);
		}

		public static class UI_MainMenu
		{
			public static string AboutFullGame => LocalizationManager.GetTranslation( "UI/MainMenu/AboutFullGame"
			);
			public static string DailyRun => LocalizationManager.GetTranslation( "UI/MainMenu/DailyRun"
			);
		}

		/// <summary>
		/// Five keys under 'UI/MainMenu/StartingDeck/' are read here. One of them, ReachMastery, is
		/// also the start of a deeper path used by the next class.
		/// </summary>
		public static class UI_MainMenu_StartingDeck
		{
			public static string CharacterNotUnlocked => LocalizationManager.GetTranslation( "UI/MainMenu/StartingDeck/CharacterNotUnlocked"
			);
			public static string DefeatShackled => LocalizationManager.GetTranslation( "UI/MainMenu/StartingDeck/DefeatShackled"
			);
			public static string FinalBoss => LocalizationManager.GetTranslation( "UI/MainMenu/StartingDeck/FinalBoss"
			);
			/// <summary>
			/// Reads 'UI/MainMenu/StartingDeck/ReachMastery' itself. That is a different entry from
			/// 'UI/MainMenu/StartingDeck/ReachMastery/Max', which the class below reads.
			/// </summary>
			public static string ReachMastery => LocalizationManager.GetTranslation( "UI/MainMenu/StartingDeck/ReachMastery"
			);
			public static string StartingDeckLabel => LocalizationManager.GetTranslation( "UI/MainMenu/StartingDeck/StartingDeckLabel"
			);
		}

		/// <summary>
		/// The class name adds a fourth path segment, so Max reads
		/// 'UI/MainMenu/StartingDeck/ReachMastery/Max'.
		/// </summary>
		public static class UI_MainMenu_StartingDeck_ReachMastery
		{
			public static string Max => LocalizationManager.GetTranslation( "UI/MainMenu/StartingDeck/ReachMastery/Max"
			);
		}

		/// <summary>
		/// The largest group in the file, with 20 properties, all under 'UI/Menu/'. Each getter is
		/// independent; reading one never reads another key.
		/// </summary>
		public static class UI_Menu
		{
			/// <summary>
			/// The five AscensionLevel properties read five distinct keys. Labels for the active,
			/// locked and none states are separate entries, not one text with a state filled in
			/// here.
			/// </summary>
			public static string AscensionLevelActive => LocalizationManager.GetTranslation( "UI/Menu/AscensionLevelActive"
			);
			public static string AscensionLevelLabel => LocalizationManager.GetTranslation( "UI/Menu/AscensionLevelLabel"
			);
			public static string AscensionLevelLabelLocked => LocalizationManager.GetTranslation( "UI/Menu/AscensionLevelLabelLocked"
			);
			public static string AscensionLevelLabelNone => LocalizationManager.GetTranslation( "UI/Menu/AscensionLevelLabelNone"
			);
			public static string AscensionLevelRequired => LocalizationManager.GetTranslation( "UI/Menu/AscensionLevelRequired"
			);
			public static string Back => LocalizationManager.GetTranslation( "UI/Menu/Back"
			);
			public static string BurnUnlockCriteria => LocalizationManager.GetTranslation( "UI/Menu/BurnUnlockCriteria"
			);
			public static string CloseApp => LocalizationManager.GetTranslation( "UI/Menu/CloseApp"
			);
			public static string ContinueRun => LocalizationManager.GetTranslation( "UI/Menu/ContinueRun"
			);
			public static string Credits => LocalizationManager.GetTranslation( "UI/Menu/Credits"
			);
			/// <summary>
			/// Reads 'UI/Menu/CreditsText', which is not the same as any key under
			/// 'UI/CreditsText/'.
			/// </summary>
			public static string CreditsText => LocalizationManager.GetTranslation( "UI/Menu/CreditsText"
			);
			public static string DemoLabel => LocalizationManager.GetTranslation( "UI/Menu/DemoLabel"
			);
			public static string Discord => LocalizationManager.GetTranslation( "UI/Menu/Discord"
			);
			public static string GlassUnlockCriteria => LocalizationManager.GetTranslation( "UI/Menu/GlassUnlockCriteria"
			);
			public static string NewRun => LocalizationManager.GetTranslation( "UI/Menu/NewRun"
			);
			public static string PlaytestLabel => LocalizationManager.GetTranslation( "UI/Menu/PlaytestLabel"
			);
			public static string Settings => LocalizationManager.GetTranslation( "UI/Menu/Settings"
			);
			public static string StartRun => LocalizationManager.GetTranslation( "UI/Menu/StartRun"
			);
			public static string Statistics => LocalizationManager.GetTranslation( "UI/Menu/Statistics"
			);
			public static string Wishlist => LocalizationManager.GetTranslation( "UI/Menu/Wishlist"
			);
		}

		/// <summary>
		/// Close and Continue under 'UI/Popup/' are separate from UI_CreditsText.Close,
		/// UI_UnlockScreen.Continue and UI_WishlistScreen.Continue. Each class reads its own branch
		/// of keys.
		/// </summary>
		public static class UI_Popup
		{
			public static string Close => LocalizationManager.GetTranslation( "UI/Popup/Close"
			);
			public static string Continue => LocalizationManager.GetTranslation( "UI/Popup/Continue"
			);
		}

		public static class UI_RandomizeEclipseModifiers
		{
			public static string Description => LocalizationManager.GetTranslation( "UI/RandomizeEclipseModifiers/Description"
			);
			public static string Name => LocalizationManager.GetTranslation( "UI/RandomizeEclipseModifiers/Name"
			);
		}

		/// <summary>
		/// Seven keys under 'UI/RunSummary/' are read here. PageLabel and RunNumberLabel come back
		/// exactly as GetTranslation gives them, with no numbers inserted by these getters.
		/// </summary>
		public static class UI_RunSummary
		{
			public static string Artifacts => LocalizationManager.GetTranslation( "UI/RunSummary/Artifacts"
			);
			public static string KilledBy => LocalizationManager.GetTranslation( "UI/RunSummary/KilledBy"
			);
			public static string PageLabel => LocalizationManager.GetTranslation( "UI/RunSummary/PageLabel"
			);
			public static string PlayerStats => LocalizationManager.GetTranslation( "UI/RunSummary/PlayerStats"
			);
			public static string RunHistory => LocalizationManager.GetTranslation( "UI/RunSummary/RunHistory"
			);
			public static string RunNumberLabel => LocalizationManager.GetTranslation( "UI/RunSummary/RunNumberLabel"
			);
			public static string RunSeed => LocalizationManager.GetTranslation( "UI/RunSummary/RunSeed"
			);
		}

		public static class UI_RunSummary_CardViewer
		{
			public static string Caption => LocalizationManager.GetTranslation( "UI/RunSummary/CardViewer/Caption"
			);
			public static string Title => LocalizationManager.GetTranslation( "UI/RunSummary/CardViewer/Title"
			);
		}

		/// <summary>
		/// Abandoned, Defeat, Error and Victory are four separate keys. Nothing in this class maps
		/// a run outcome to one of them.
		/// </summary>
		public static class UI_RunSummary_GameEnd
		{
			public static string Abandoned => LocalizationManager.GetTranslation( "UI/RunSummary/GameEnd/Abandoned"
			);
			public static string Defeat => LocalizationManager.GetTranslation( "UI/RunSummary/GameEnd/Defeat"
			);
			public static string Error => LocalizationManager.GetTranslation( "UI/RunSummary/GameEnd/Error"
			);
			public static string Victory => LocalizationManager.GetTranslation( "UI/RunSummary/GameEnd/Victory"
			);
		}

		/// <summary>
		/// Keys here are under 'UI/RunSummary/Stat/', a different branch from
		/// 'UI/RunSummaryScreen/Stat/' used by UI_RunSummaryScreen_Stat.
		/// </summary>
		public static class UI_RunSummary_Stat
		{
			public static string BurnRuns => LocalizationManager.GetTranslation( "UI/RunSummary/Stat/BurnRuns"
			);
			public static string GlassRuns => LocalizationManager.GetTranslation( "UI/RunSummary/Stat/GlassRuns"
			);
			public static string PersistRuns => LocalizationManager.GetTranslation( "UI/RunSummary/Stat/PersistRuns"
			);
			public static string TotalRuns => LocalizationManager.GetTranslation( "UI/RunSummary/Stat/TotalRuns"
			);
			public static string Victories => LocalizationManager.GetTranslation( "UI/RunSummary/Stat/Victories"
			);
		}

		/// <summary>
		/// Singular and plural forms are separate keys: DayAgo and DaysAgo, HourAgo and HoursAgo,
		/// and so on. JustNow and MoreThanAYearAgo have no pair. Choosing the form for an elapsed
		/// time does not happen in this class.
		/// </summary>
		public static class UI_RunSummaryScreen
		{
			public static string DayAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/DayAgo"
			);
			public static string DaysAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/DaysAgo"
			);
			public static string HourAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/HourAgo"
			);
			public static string HoursAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/HoursAgo"
			);
			public static string JustNow => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/JustNow"
			);
			public static string MinuteAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/MinuteAgo"
			);
			public static string MinutesAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/MinutesAgo"
			);
			public static string MonthAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/MonthAgo"
			);
			public static string MonthsAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/MonthsAgo"
			);
			public static string MoreThanAYearAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/MoreThanAYearAgo"
			);
			public static string WeekAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/WeekAgo"
			);
			public static string WeeksAgo => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/WeeksAgo"
			);
		}

		/// <summary>
		/// The six counters read keys under 'UI/RunSummaryScreen/Stat/'. Only labels are returned;
		/// no statistic values are read or computed here.
		/// </summary>
		public static class UI_RunSummaryScreen_Stat
		{
			public static string CardsAcquired => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/Stat/CardsAcquired"
			);
			public static string DamageDealt => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/Stat/DamageDealt"
			);
			public static string DamageHealed => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/Stat/DamageHealed"
			);
			public static string DamageTaken => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/Stat/DamageTaken"
			);
			public static string EnemiesDefeated => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/Stat/EnemiesDefeated"
			);
			public static string SigilsPlaced => LocalizationManager.GetTranslation( "UI/RunSummaryScreen/Stat/SigilsPlaced"
			);
		}

		public static class UI_Selection
		{
			/// <summary>
			/// The key is 'UI/Selection/FallbackTitle'. Reading it involves no fallback logic in
			/// this getter; it is a single lookup like every other property.
			/// </summary>
			public static string FallbackTitle => LocalizationManager.GetTranslation( "UI/Selection/FallbackTitle"
			);
		}

		public static class UI_SigilModification
		{
			public static string CancelButton => LocalizationManager.GetTranslation( "UI/SigilModification/CancelButton"
			);
			public static string ConfirmButton => LocalizationManager.GetTranslation( "UI/SigilModification/ConfirmButton"
			);
		}

		/// <summary>
		/// CardModification and CardReward read keys under 'UI/SkipTextDust/'. They share property
		/// names with UI_SkipTextNoDust, so the class a caller names decides which of the two texts
		/// it gets.
		/// </summary>
		public static class UI_SkipTextDust
		{
			public static string CardModification => LocalizationManager.GetTranslation( "UI/SkipTextDust/CardModification"
			);
			public static string CardReward => LocalizationManager.GetTranslation( "UI/SkipTextDust/CardReward"
			);
		}

		/// <summary>
		/// Same property names as UI_SkipTextDust, but the keys are under 'UI/SkipTextNoDust/', so
		/// the two variants can be translated independently.
		/// </summary>
		public static class UI_SkipTextNoDust
		{
			public static string CardModification => LocalizationManager.GetTranslation( "UI/SkipTextNoDust/CardModification"
			);
			public static string CardReward => LocalizationManager.GetTranslation( "UI/SkipTextNoDust/CardReward"
			);
		}

		/// <summary>
		/// AscensionLevel reads 'UI/Stats/AscensionLevel' and RunTime reads 'UI/Stats/RunTime'.
		/// Both are separate from the similarly named entries under UI/GameOver.
		/// </summary>
		public static class UI_Stats
		{
			public static string AscensionLevel => LocalizationManager.GetTranslation( "UI/Stats/AscensionLevel"
			);
			public static string RunTime => LocalizationManager.GetTranslation( "UI/Stats/RunTime"
			);
		}

		/// <summary>
		/// Each tile action has up to three keys, a base name plus Display and Text variants.
		/// Example: AddDamage, AddDamageDisplay and AddDamageText read three separate entries.
		/// AddTileBlankDisplay has only the Display form.
		/// </summary>
		public static class UI_TileMod
		{
			public static string AddDamage => LocalizationManager.GetTranslation( "UI/TileMod/AddDamage"
			);
			public static string AddDamageDisplay => LocalizationManager.GetTranslation( "UI/TileMod/AddDamageDisplay"
			);
			public static string AddDamageText => LocalizationManager.GetTranslation( "UI/TileMod/AddDamageText"
			);
			public static string AddShield => LocalizationManager.GetTranslation( "UI/TileMod/AddShield"
			);
			public static string AddShieldDisplay => LocalizationManager.GetTranslation( "UI/TileMod/AddShieldDisplay"
			);
			public static string AddShieldText => LocalizationManager.GetTranslation( "UI/TileMod/AddShieldText"
			);
			public static string AddTileBlankDisplay => LocalizationManager.GetTranslation( "UI/TileMod/AddTileBlankDisplay"
			);
			public static string RemoveTile => LocalizationManager.GetTranslation( "UI/TileMod/RemoveTile"
			);
			public static string RemoveTileDisplay => LocalizationManager.GetTranslation( "UI/TileMod/RemoveTileDisplay"
			);
			public static string RemoveTileText => LocalizationManager.GetTranslation( "UI/TileMod/RemoveTileText"
			);
			/// <summary>
			/// SelectionPrompt reads 'UI/TileMod/SelectionPrompt' and is independent of the
			/// per-action keys above.
			/// </summary>
			public static string SelectionPrompt => LocalizationManager.GetTranslation( "UI/TileMod/SelectionPrompt"
			);
		}

		/// <summary>
		/// Label reads 'UI/TileMod/Warning/Label'. Its body texts sit one segment deeper and are
		/// read by UI_TileMod_Warning_Body.
		/// </summary>
		public static class UI_TileMod_Warning
		{
			public static string Label => LocalizationManager.GetTranslation( "UI/TileMod/Warning/Label"
			);
		}

		/// <summary>
		/// Three underscores in the class name give the four-segment prefix
		/// 'UI/TileMod/Warning/Body/'. Example: Persist reads 'UI/TileMod/Warning/Body/Persist'.
		/// </summary>
		public static class UI_TileMod_Warning_Body
		{
			public static string Bolster => LocalizationManager.GetTranslation( "UI/TileMod/Warning/Body/Bolster"
			);
			public static string FocusNoDamage => LocalizationManager.GetTranslation( "UI/TileMod/Warning/Body/FocusNoDamage"
			);
			public static string Persist => LocalizationManager.GetTranslation( "UI/TileMod/Warning/Body/Persist"
			);
			public static string StatusFocusNoNegativeStatus => LocalizationManager.GetTranslation( "UI/TileMod/Warning/Body/StatusFocusNoNegativeStatus"
			);
			public static string Transform => LocalizationManager.GetTranslation( "UI/TileMod/Warning/Body/Transform"
			);
		}

		/// <summary>
		/// EnemyTurn and YourTurn are two separate keys under 'UI/Toast/'.
		/// </summary>
		public static class UI_Toast
		{
			public static string EnemyTurn => LocalizationManager.GetTranslation( "UI/Toast/EnemyTurn"
			);
			public static string YourTurn => LocalizationManager.GetTranslation( "UI/Toast/YourTurn"
			);
		}

		/// <summary>
		/// Keys are under 'UI/UnlockScreen/'. Mastery and StartingDeck here are distinct from the
		/// keys under 'UI/MainMenu/StartingDeck/'.
		/// </summary>
		public static class UI_UnlockScreen
		{
			public static string Continue => LocalizationManager.GetTranslation( "UI/UnlockScreen/Continue"
			);
			public static string Mastery => LocalizationManager.GetTranslation( "UI/UnlockScreen/Mastery"
			);
			public static string StartingDeck => LocalizationManager.GetTranslation( "UI/UnlockScreen/StartingDeck"
			);
			public static string UnlockMessage => LocalizationManager.GetTranslation( "UI/UnlockScreen/UnlockMessage"
			);
		}

		/// <summary>
		/// The key prefix 'UI/WishliistScreen/' uses the same spelling as the class name. It
		/// differs from 'UI/WishlistScreen/' used by UI_WishlistScreen, so StartingDecks is found
		/// only under this spelling.
		/// </summary>
		public static class UI_WishliistScreen
		{
			public static string StartingDecks => LocalizationManager.GetTranslation( "UI/WishliistScreen/StartingDecks"
			);
		}

		public static partial class UI_WishlistScreen
		{
			/// <summary>
			/// ArtifactCount, CardCount and EclipseCount return label text only; no count is
			/// computed or inserted by these getters.
			/// </summary>
			public static string ArtifactCount => LocalizationManager.GetTranslation( "UI/WishlistScreen/ArtifactCount"
			);
			public static string AscensionLevels => LocalizationManager.GetTranslation( "UI/WishlistScreen/AscensionLevels"
			);
			public static string Body => LocalizationManager.GetTranslation( "UI/WishlistScreen/Body"
			);
			public static string CardCount => LocalizationManager.GetTranslation( "UI/WishlistScreen/CardCount"
			);
			/// <summary>
			/// Reads 'UI/WishlistScreen/Continue', separate from UI_Popup.Continue and
			/// UI_UnlockScreen.Continue.
			/// </summary>
			public static string Continue => LocalizationManager.GetTranslation( "UI/WishlistScreen/Continue"
			);
			/// <summary>
			/// DiscordButton reads 'UI/WishlistScreen/DiscordButton', which is not the same entry
			/// as UI_Menu.Discord ('UI/Menu/Discord').
			/// </summary>
			public static string DiscordButton => LocalizationManager.GetTranslation( "UI/WishlistScreen/DiscordButton"
			);
			public static string DontShowAgain => LocalizationManager.GetTranslation( "UI/WishlistScreen/DontShowAgain"
			);
			public static string EclipseCount => LocalizationManager.GetTranslation( "UI/WishlistScreen/EclipseCount"
			);
		}
	}
}
