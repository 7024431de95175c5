/*
 * Exposes translated UI strings as static properties, grouped into nested classes by screen or
 * world. Each getter asks LocalizationManager.GetTranslation for a fixed term key every time it is
 * read. Nothing is cached here, so the result follows whatever language LocalizationManager
 * currently has. Each key is the class name with underscores turned into slashes, followed by the
 * property name. For example, UI_World_Astral.Name reads "UI/World/Astral/Name".
 */
namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        public static partial class UI_WishlistScreen
        {
            /// <summary>
            /// Every property in this file passes the same arguments after the key and differs only
            /// in the term string. A new entry should copy this call and change only the key.
            /// </summary>
            public static string EnemyCount { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/EnemyCount", true, 0, true, true, null, null, true); } }
            public static string Header { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/Header", true, 0, true, true, null, null, true); } }
            public static string MoreArtifacts { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/MoreArtifacts", true, 0, true, true, null, null, true); } }
            public static string MoreCards { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/MoreCards", true, 0, true, true, null, null, true); } }
            public static string MoreEnemies { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/MoreEnemies", true, 0, true, true, null, null, true); } }
            public static string MoreSecrets { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/MoreSecrets", true, 0, true, true, null, null, true); } }
            public static string NewCharacterUnlocked { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/NewCharacterUnlocked", true, 0, true, true, null, null, true); } }
            public static string SteamButton { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/SteamButton", true, 0, true, true, null, null, true); } }
            public static string ThreeActs { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/ThreeActs", true, 0, true, true, null, null, true); } }
            public static string ThreeCharacters { get { return LocalizationManager.GetTranslation("UI/WishlistScreen/ThreeCharacters", true, 0, true, true, null, null, true); } }
        }
        /// <summary>
        /// The key is "UI/World/NameFormatting", a sibling of the per-world "Name" terms in the
        /// classes below rather than one of them.
        /// </summary>
        public static class UI_World
        {
            public static string NameFormatting { get { return LocalizationManager.GetTranslation("UI/World/NameFormatting", true, 0, true, true, null, null, true); } }
        }
        public static class UI_World_Astral
        {
            public static string Name { get { return LocalizationManager.GetTranslation("UI/World/Astral/Name", true, 0, true, true, null, null, true); } }
        }
        public static class UI_World_Crystal
        {
            public static string Name { get { return LocalizationManager.GetTranslation("UI/World/Crystal/Name", true, 0, true, true, null, null, true); } }
        }
        public static class UI_World_FinalBoss
        {
            public static string Name { get { return LocalizationManager.GetTranslation("UI/World/FinalBoss/Name", true, 0, true, true, null, null, true); } }
        }
        public static class UI_World_Lava
        {
            public static string Name { get { return LocalizationManager.GetTranslation("UI/World/Lava/Name", true, 0, true, true, null, null, true); } }
        }
        public static class UI_World_Ruined
        {
            public static string Name { get { return LocalizationManager.GetTranslation("UI/World/Ruined/Name", true, 0, true, true, null, null, true); } }
        }
    }
}
