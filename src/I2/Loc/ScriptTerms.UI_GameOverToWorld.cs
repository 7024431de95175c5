/*
 * Holds localization term keys as string constants. They are grouped in nested static classes: a
 * class's name is the key's parent path with slashes turned into underscores, and each field name
 * is the key's last segment. Callers reference a field instead of typing the path, so a misspelled
 * field fails to compile where a misspelled literal would not. Every class here is partial, so
 * more fields and groups can be declared elsewhere under the same names. Classes and fields are
 * listed in ordinal name order.
 */
namespace I2.Loc
{
    public static partial class ScriptTerms {
        public static partial class UI_GameOver {
            /// <summary>
            /// Each value is a const, so the compiler copies the string into every call site,
            /// including call sites in other assemblies; a changed value reaches those only once
            /// they are rebuilt. The field name and the string are independent: renaming a field
            /// changes only source references, never the key callers receive.
            /// </summary>
            public const string AscensionLevel = "UI/GameOver/AscensionLevel";
            public const string MasteryLevel = "UI/GameOver/MasteryLevel";
            public const string ReturnToMenu = "UI/GameOver/ReturnToMenu";
            public const string TimeFormat = "UI/GameOver/TimeFormat";
        }
        public static partial class UI_GameOver_DefeatMessage {
            /// <summary>
            /// A deeper path becomes a longer class name: "UI/GameOver/DefeatMessage/Body" sits in
            /// UI_GameOver_DefeatMessage, which is a sibling of UI_GameOver directly inside
            /// ScriptTerms, not a class nested in it.
            /// </summary>
            public const string Body = "UI/GameOver/DefeatMessage/Body";
            public const string Heading = "UI/GameOver/DefeatMessage/Heading";
        }
        public static partial class UI_GameOver_VictoryMessage {
            /// <summary>
            /// Body_Act1 through Body_Act4 are separate fields, not an array, so code cannot index
            /// them by act number; picking one takes explicit code per act, such as a switch or a
            /// table built from these fields.
            /// </summary>
            public const string Body_Act1 = "UI/GameOver/VictoryMessage/Body_Act1";
            public const string Body_Act2 = "UI/GameOver/VictoryMessage/Body_Act2";
            public const string Body_Act3 = "UI/GameOver/VictoryMessage/Body_Act3";
            public const string Body_Act4 = "UI/GameOver/VictoryMessage/Body_Act4";
            public const string Body_Bad = "UI/GameOver/VictoryMessage/Body_Bad";
            /// <summary>
            /// Underscores inside a field name are kept literally and are not path separators, so
            /// this key is "UI/GameOver/VictoryMessage/Body_RealWin"; only underscores in the class
            /// name stand for slashes.
            /// </summary>
            public const string Body_RealWin = "UI/GameOver/VictoryMessage/Body_RealWin";
            public const string Heading = "UI/GameOver/VictoryMessage/Heading";
            public const string Heading_RealWin = "UI/GameOver/VictoryMessage/Heading_RealWin";
        }
        public static partial class UI_GraphicsSettingsChange {
            public const string Body = "UI/GraphicsSettingsChange/Body";
            public const string Confirm = "UI/GraphicsSettingsChange/Confirm";
            public const string Revert = "UI/GraphicsSettingsChange/Revert";
            public const string Title = "UI/GraphicsSettingsChange/Title";
        }
        public static partial class UI_MainMenu {
            public const string AboutFullGame = "UI/MainMenu/AboutFullGame";
            public const string DailyRun = "UI/MainMenu/DailyRun";
        }
        public static partial class UI_MainMenu_StartingDeck {
            public const string CharacterNotUnlocked = "UI/MainMenu/StartingDeck/CharacterNotUnlocked";
            public const string DefeatShackled = "UI/MainMenu/StartingDeck/DefeatShackled";
            public const string FinalBoss = "UI/MainMenu/StartingDeck/FinalBoss";
            /// <summary>
            /// ReachMastery is itself a key, "UI/MainMenu/StartingDeck/ReachMastery", and also the
            /// parent path of UI_MainMenu_StartingDeck_ReachMastery.Max. A segment can be both a
            /// term and a group, and the two constants don't collide because they live in different
            /// classes.
            /// </summary>
            public const string ReachMastery = "UI/MainMenu/StartingDeck/ReachMastery";
            public const string StartingDeckLabel = "UI/MainMenu/StartingDeck/StartingDeckLabel";
        }
        public static partial class UI_MainMenu_StartingDeck_ReachMastery {
            /// <summary>
            /// Resolves to "UI/MainMenu/StartingDeck/ReachMastery/Max", a five-segment key like
            /// those in UI_TileMod_Warning_Body.
            /// </summary>
            public const string Max = "UI/MainMenu/StartingDeck/ReachMastery/Max";
        }
        public static partial class UI_Menu {
            /// <summary>
            /// AscensionLevelLabel and its Locked and None variants are three independent keys;
            /// nothing here chooses between them.
            /// </summary>
            public const string AscensionLevelActive = "UI/Menu/AscensionLevelActive";
            public const string AscensionLevelLabel = "UI/Menu/AscensionLevelLabel";
            public const string AscensionLevelLabelLocked = "UI/Menu/AscensionLevelLabelLocked";
            public const string AscensionLevelLabelNone = "UI/Menu/AscensionLevelLabelNone";
            public const string AscensionLevelRequired = "UI/Menu/AscensionLevelRequired";
            public const string Back = "UI/Menu/Back";
            public const string BurnUnlockCriteria = "UI/Menu/BurnUnlockCriteria";
            public const string CloseApp = "UI/Menu/CloseApp";
            public const string ContinueRun = "UI/Menu/ContinueRun";
            public const string Credits = "UI/Menu/Credits";
            public const string CreditsText = "UI/Menu/CreditsText";
            public const string DemoLabel = "UI/Menu/DemoLabel";
            public const string Discord = "UI/Menu/Discord";
            public const string GlassUnlockCriteria = "UI/Menu/GlassUnlockCriteria";
            public const string NewRun = "UI/Menu/NewRun";
            public const string PlaytestLabel = "UI/Menu/PlaytestLabel";
            public const string Settings = "UI/Menu/Settings";
            public const string StartRun = "UI/Menu/StartRun";
            public const string Statistics = "UI/Menu/Statistics";
            public const string Wishlist = "UI/Menu/Wishlist";
        }
        public static partial class UI_Popup {
            /// <summary>
            /// Close and Continue here are separate from UI_UnlockScreen.Continue and
            /// UI_WishlistScreen.Continue; each group has its own path, so the same field name
            /// yields a different key in each.
            /// </summary>
            public const string Close = "UI/Popup/Close";
            public const string Continue = "UI/Popup/Continue";
        }
        public static partial class UI_RandomizeEclipseModifiers {
            public const string Description = "UI/RandomizeEclipseModifiers/Description";
            public const string Name = "UI/RandomizeEclipseModifiers/Name";
        }
        public static partial class UI_RunSummary {
            /// <summary>
            /// UI_RunSummary and UI_RunSummaryScreen are unrelated prefixes: "UI/RunSummary/..."
            /// and "UI/RunSummaryScreen/..." differ in their second segment, not by nesting.
            /// </summary>
            public const string Artifacts = "UI/RunSummary/Artifacts";
            public const string KilledBy = "UI/RunSummary/KilledBy";
            public const string PageLabel = "UI/RunSummary/PageLabel";
            public const string PlayerStats = "UI/RunSummary/PlayerStats";
            public const string RunHistory = "UI/RunSummary/RunHistory";
            public const string RunNumberLabel = "UI/RunSummary/RunNumberLabel";
            public const string RunSeed = "UI/RunSummary/RunSeed";
        }
        public static partial class UI_RunSummaryScreen {
            /// <summary>
            /// Each duration comes as a singular and a plural key, such as DayAgo and DaysAgo,
            /// while JustNow and MoreThanAYearAgo have no partner; ePluralType is not involved, so
            /// choosing within a pair by count is left to the caller.
            /// </summary>
            public const string DayAgo = "UI/RunSummaryScreen/DayAgo";
            public const string DaysAgo = "UI/RunSummaryScreen/DaysAgo";
            public const string HourAgo = "UI/RunSummaryScreen/HourAgo";
            public const string HoursAgo = "UI/RunSummaryScreen/HoursAgo";
            public const string JustNow = "UI/RunSummaryScreen/JustNow";
            public const string MinuteAgo = "UI/RunSummaryScreen/MinuteAgo";
            public const string MinutesAgo = "UI/RunSummaryScreen/MinutesAgo";
            public const string MonthAgo = "UI/RunSummaryScreen/MonthAgo";
            public const string MonthsAgo = "UI/RunSummaryScreen/MonthsAgo";
            public const string MoreThanAYearAgo = "UI/RunSummaryScreen/MoreThanAYearAgo";
            public const string WeekAgo = "UI/RunSummaryScreen/WeekAgo";
            public const string WeeksAgo = "UI/RunSummaryScreen/WeeksAgo";
        }
        public static partial class UI_RunSummaryScreen_Stat {
            /// <summary>
            /// Ordinal ordering puts UI_RunSummaryScreen_Stat ahead of UI_RunSummary_CardViewer
            /// because 'S' sorts before '_'; new groups placed in order follow the same comparison.
            /// </summary>
            public const string CardsAcquired = "UI/RunSummaryScreen/Stat/CardsAcquired";
            public const string DamageDealt = "UI/RunSummaryScreen/Stat/DamageDealt";
            public const string DamageHealed = "UI/RunSummaryScreen/Stat/DamageHealed";
            public const string DamageTaken = "UI/RunSummaryScreen/Stat/DamageTaken";
            public const string EnemiesDefeated = "UI/RunSummaryScreen/Stat/EnemiesDefeated";
            public const string SigilsPlaced = "UI/RunSummaryScreen/Stat/SigilsPlaced";
        }
        public static partial class UI_RunSummary_CardViewer {
            public const string Caption = "UI/RunSummary/CardViewer/Caption";
            public const string Title = "UI/RunSummary/CardViewer/Title";
        }
        public static partial class UI_RunSummary_GameEnd {
            /// <summary>
            /// Four outcome keys with no enum tying them together; code mapping a run result to one
            /// of them must cover each case itself.
            /// </summary>
            public const string Abandoned = "UI/RunSummary/GameEnd/Abandoned";
            public const string Defeat = "UI/RunSummary/GameEnd/Defeat";
            public const string Error = "UI/RunSummary/GameEnd/Error";
            public const string Victory = "UI/RunSummary/GameEnd/Victory";
        }
        public static partial class UI_RunSummary_Stat {
            public const string BurnRuns = "UI/RunSummary/Stat/BurnRuns";
            public const string GlassRuns = "UI/RunSummary/Stat/GlassRuns";
            public const string PersistRuns = "UI/RunSummary/Stat/PersistRuns";
            public const string TotalRuns = "UI/RunSummary/Stat/TotalRuns";
            public const string Victories = "UI/RunSummary/Stat/Victories";
        }
        public static partial class UI_Selection {
            public const string FallbackTitle = "UI/Selection/FallbackTitle";
        }
        public static partial class UI_SigilModification {
            public const string CancelButton = "UI/SigilModification/CancelButton";
            public const string ConfirmButton = "UI/SigilModification/ConfirmButton";
        }
        public static partial class UI_SkipTextDust {
            /// <summary>
            /// UI_SkipTextDust and UI_SkipTextNoDust declare the same two field names, so swapping
            /// the class while keeping the field switches between matching keys, such as
            /// "UI/SkipTextDust/CardReward" and "UI/SkipTextNoDust/CardReward".
            /// </summary>
            public const string CardModification = "UI/SkipTextDust/CardModification";
            public const string CardReward = "UI/SkipTextDust/CardReward";
        }
        public static partial class UI_SkipTextNoDust {
            public const string CardModification = "UI/SkipTextNoDust/CardModification";
            public const string CardReward = "UI/SkipTextNoDust/CardReward";
        }
        public static partial class UI_Stats {
            /// <summary>
            /// Same field name as UI_GameOver.AscensionLevel, but a different key,
            /// "UI/Stats/AscensionLevel".
            /// </summary>
            public const string AscensionLevel = "UI/Stats/AscensionLevel";
            public const string RunTime = "UI/Stats/RunTime";
        }
        public static partial class UI_TileMod {
            /// <summary>
            /// The add and remove actions each come as a base key, a Display key and a Text key,
            /// for example AddDamage, AddDamageDisplay and AddDamageText. AddTileBlankDisplay
            /// stands alone, with no base or Text partner.
            /// </summary>
            public const string AddDamage = "UI/TileMod/AddDamage";
            public const string AddDamageDisplay = "UI/TileMod/AddDamageDisplay";
            public const string AddDamageText = "UI/TileMod/AddDamageText";
            public const string AddShield = "UI/TileMod/AddShield";
            public const string AddShieldDisplay = "UI/TileMod/AddShieldDisplay";
            public const string AddShieldText = "UI/TileMod/AddShieldText";
            public const string AddTileBlankDisplay = "UI/TileMod/AddTileBlankDisplay";
            public const string RemoveTile = "UI/TileMod/RemoveTile";
            public const string RemoveTileDisplay = "UI/TileMod/RemoveTileDisplay";
            public const string RemoveTileText = "UI/TileMod/RemoveTileText";
            public const string SelectionPrompt = "UI/TileMod/SelectionPrompt";
        }
        public static partial class UI_TileMod_Warning {
            /// <summary>
            /// Label sits one level below TileMod, while the warning bodies sit one level further
            /// down in UI_TileMod_Warning_Body; both classes are direct members of ScriptTerms.
            /// </summary>
            public const string Label = "UI/TileMod/Warning/Label";
        }
        public static partial class UI_TileMod_Warning_Body {
            public const string Bolster = "UI/TileMod/Warning/Body/Bolster";
            public const string FocusNoDamage = "UI/TileMod/Warning/Body/FocusNoDamage";
            public const string Persist = "UI/TileMod/Warning/Body/Persist";
            public const string StatusFocusNoNegativeStatus = "UI/TileMod/Warning/Body/StatusFocusNoNegativeStatus";
            public const string Transform = "UI/TileMod/Warning/Body/Transform";
        }
        public static partial class UI_Toast {
            public const string EnemyTurn = "UI/Toast/EnemyTurn";
            public const string YourTurn = "UI/Toast/YourTurn";
        }
        public static partial class UI_UnlockScreen {
            public const string Continue = "UI/UnlockScreen/Continue";
            public const string Mastery = "UI/UnlockScreen/Mastery";
            public const string StartingDeck = "UI/UnlockScreen/StartingDeck";
            public const string UnlockMessage = "UI/UnlockScreen/UnlockMessage";
        }
        public static partial class UI_WishliistScreen {
            /// <summary>
            /// The value is "UI/WishliistScreen/StartingDecks" exactly as written; this is a
            /// separate group from UI_WishlistScreen, and no field of that class shares this
            /// prefix.
            /// </summary>
            public const string StartingDecks = "UI/WishliistScreen/StartingDecks";
        }
        public static partial class UI_WishlistScreen {
            public const string ArtifactCount = "UI/WishlistScreen/ArtifactCount";
            public const string AscensionLevels = "UI/WishlistScreen/AscensionLevels";
            public const string Body = "UI/WishlistScreen/Body";
            public const string CardCount = "UI/WishlistScreen/CardCount";
            public const string Continue = "UI/WishlistScreen/Continue";
            public const string DiscordButton = "UI/WishlistScreen/DiscordButton";
            public const string DontShowAgain = "UI/WishlistScreen/DontShowAgain";
            public const string EclipseCount = "UI/WishlistScreen/EclipseCount";
            public const string EnemyCount = "UI/WishlistScreen/EnemyCount";
            public const string Header = "UI/WishlistScreen/Header";
            public const string MoreArtifacts = "UI/WishlistScreen/MoreArtifacts";
            public const string MoreCards = "UI/WishlistScreen/MoreCards";
            public const string MoreEnemies = "UI/WishlistScreen/MoreEnemies";
            public const string MoreSecrets = "UI/WishlistScreen/MoreSecrets";
            public const string NewCharacterUnlocked = "UI/WishlistScreen/NewCharacterUnlocked";
            public const string SteamButton = "UI/WishlistScreen/SteamButton";
            public const string ThreeActs = "UI/WishlistScreen/ThreeActs";
            public const string ThreeCharacters = "UI/WishlistScreen/ThreeCharacters";
        }
        public static partial class UI_World {
            /// <summary>
            /// NameFormatting sits directly under "UI/World", beside the per-world groups below,
            /// each holding a single Name key such as "UI/World/Astral/Name".
            /// </summary>
            public const string NameFormatting = "UI/World/NameFormatting";
        }
        public static partial class UI_World_Astral {
            public const string Name = "UI/World/Astral/Name";
        }
        public static partial class UI_World_Crystal {
            public const string Name = "UI/World/Crystal/Name";
        }
        public static partial class UI_World_FinalBoss {
            public const string Name = "UI/World/FinalBoss/Name";
        }
        public static partial class UI_World_Lava {
            public const string Name = "UI/World/Lava/Name";
        }
        public static partial class UI_World_Ruined {
            /// <summary>
            /// A new world follows the same shape: a class UI_World_X whose Name field holds
            /// "UI/World/X/Name".
            /// </summary>
            public const string Name = "UI/World/Ruined/Name";
        }
    }
}
