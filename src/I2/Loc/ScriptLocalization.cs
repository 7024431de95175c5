/*
 * Maps fixed localization keys to static string properties, grouped into nested static classes
 * whose names follow the key path. Each getter passes its literal key to
 * LocalizationManager.GetTranslation on every read and returns the result unchanged; nothing is
 * cached or stored here. The text therefore follows whatever language LocalizationManager holds at
 * the moment of the read, and a caller that keeps the returned string must read the property again
 * to pick up a later change. A key is split at its last slash: the final segment becomes the
 * property, and the earlier segments joined by underscores become the class, so
 * "Achievements/Ash/Name" is Achievements_Ash.Name.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Holds the only two-segment key under the Achievements root. Because
		/// "Achievements/MasteryChar2Name" has no middle segment, its property lands here and not
		/// in Achievements_MasteryChar2, which carries only Desc. Code that shows both the name and
		/// the description of that entry must read from two different classes.
		/// </summary>
		public static class Achievements
		{
			/// <summary>'Achievements/MasteryChar2Name'</summary>
			public static string MasteryChar2Name { get { return LocalizationManager.GetTranslation("Achievements/MasteryChar2Name");} }
		}
		/// <summary>
		/// Desc and Name are two separate lookups. Reading both costs two GetTranslation calls, and
		/// each returns the text for the language active at its own read. The key
		/// "Achievements/ArriveDunes/Desc" splits into this class name and the property Desc.
		/// </summary>
		public static class Achievements_ArriveDunes
		{
			/// <summary>'Achievements/ArriveDunes/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/ArriveDunes/Desc");} }

			/// <summary>'Achievements/ArriveDunes/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/ArriveDunes/Name");} }
		}
		/// <summary>
		/// Carries three keys. DescAlt is its own entry in the translation data and is not built
		/// from Desc, so changing one text leaves the other as it is.
		/// </summary>
		public static class Achievements_Ascension
		{
			/// <summary>'Achievements/Ascension/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Ascension/Desc");} }

			/// <summary>'Achievements/Ascension/DescAlt'</summary>
			public static string DescAlt { get { return LocalizationManager.GetTranslation("Achievements/Ascension/DescAlt");} }

			/// <summary>'Achievements/Ascension/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Ascension/Name");} }
		}
		/// <summary>
		/// The literal inside each getter is what reaches the lookup. If the key is renamed in the
		/// translation data, the string here must change with it, because neither the class name
		/// nor the property name feeds the lookup.
		/// </summary>
		public static class Achievements_Ash
		{
			/// <summary>'Achievements/Ash/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Ash/Desc");} }

			/// <summary>'Achievements/Ash/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Ash/Name");} }
		}
		/// <summary>
		/// Same Desc and Name pair as the other achievement classes. Each getter's key equals its
		/// summary text, so the summary shows exactly what is looked up.
		/// </summary>
		public static class Achievements_AstralGem
		{
			/// <summary>'Achievements/AstralGem/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/AstralGem/Desc");} }

			/// <summary>'Achievements/AstralGem/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/AstralGem/Name");} }
		}
		/// <summary>
		/// Desc and Name resolve independently. A caller that needs both in one language should
		/// read them without a language switch in between.
		/// </summary>
		public static class Achievements_BadWard
		{
			/// <summary>'Achievements/BadWard/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/BadWard/Desc");} }

			/// <summary>'Achievements/BadWard/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/BadWard/Name");} }
		}
		/// <summary>
		/// Pair of keys under "Achievements/Boss1Kill". The result is computed again on each read,
		/// so putting a read inside a per-frame loop repeats the lookup every frame.
		/// </summary>
		public static class Achievements_Boss1Kill
		{
			/// <summary>'Achievements/Boss1Kill/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Boss1Kill/Desc");} }

			/// <summary>'Achievements/Boss1Kill/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Boss1Kill/Name");} }
		}
		/// <summary>
		/// Pair of keys under "Achievements/Boss2Kill", looked up the same way as its sibling
		/// classes.
		/// </summary>
		public static class Achievements_Boss2Kill
		{
			/// <summary>'Achievements/Boss2Kill/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Boss2Kill/Desc");} }

			/// <summary>'Achievements/Boss2Kill/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Boss2Kill/Name");} }
		}
		/// <summary>
		/// Has only Desc. The NameAlt key sits under "Achievements/Boss3Kill" in the next class, so
		/// the two texts are reached through different classes.
		/// </summary>
		public static class Achievements_Boss3AltKill
		{
			/// <summary>'Achievements/Boss3AltKill/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Boss3AltKill/Desc");} }
		}
		/// <summary>
		/// Three keys: Desc, Name and NameAlt. NameAlt is a separate entry from Name and is not
		/// derived from it.
		/// </summary>
		public static class Achievements_Boss3Kill
		{
			/// <summary>'Achievements/Boss3Kill/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Boss3Kill/Desc");} }

			/// <summary>'Achievements/Boss3Kill/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Boss3Kill/Name");} }

			/// <summary>'Achievements/Boss3Kill/NameAlt'</summary>
			public static string NameAlt { get { return LocalizationManager.GetTranslation("Achievements/Boss3Kill/NameAlt");} }
		}
		/// <summary>
		/// Desc and Name pair. Each read returns whatever GetTranslation gives for the literal key
		/// at that moment.
		/// </summary>
		public static class Achievements_Death
		{
			/// <summary>'Achievements/Death/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Death/Desc");} }

			/// <summary>'Achievements/Death/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Death/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/DrawManyCards", passed through as returned, with
		/// no formatting done here.
		/// </summary>
		public static class Achievements_DrawManyCards
		{
			/// <summary>'Achievements/DrawManyCards/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/DrawManyCards/Desc");} }

			/// <summary>'Achievements/DrawManyCards/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/DrawManyCards/Name");} }
		}
		/// <summary>
		/// Desc and Name pair. The class name keeps the key's middle segment verbatim after the
		/// "Achievements_" prefix.
		/// </summary>
		public static class Achievements_FirstEclipse
		{
			/// <summary>'Achievements/FirstEclipse/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/FirstEclipse/Desc");} }

			/// <summary>'Achievements/FirstEclipse/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/FirstEclipse/Name");} }
		}
		/// <summary>
		/// Desc and Name pair, built the same way as the other achievement groups.
		/// </summary>
		public static class Achievements_Gravel
		{
			/// <summary>'Achievements/Gravel/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Gravel/Desc");} }

			/// <summary>'Achievements/Gravel/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Gravel/Name");} }
		}
		/// <summary>
		/// Desc and Name pair. Any numbers that appear in the final text come from the translation
		/// data, not from this code.
		/// </summary>
		public static class Achievements_HighHealthGuy
		{
			/// <summary>'Achievements/HighHealthGuy/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/HighHealthGuy/Desc");} }

			/// <summary>'Achievements/HighHealthGuy/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/HighHealthGuy/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/KillWithBane".
		/// </summary>
		public static class Achievements_KillWithBane
		{
			/// <summary>'Achievements/KillWithBane/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/KillWithBane/Desc");} }

			/// <summary>'Achievements/KillWithBane/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/KillWithBane/Name");} }
		}
		/// <summary>
		/// Desc and Name pair. Both getters are static and stateless, so reading them from any
		/// place gives the same lookup.
		/// </summary>
		public static class Achievements_LoseARun
		{
			/// <summary>'Achievements/LoseARun/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/LoseARun/Desc");} }

			/// <summary>'Achievements/LoseARun/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/LoseARun/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/LotsOfDamage".
		/// </summary>
		public static class Achievements_LotsOfDamage
		{
			/// <summary>'Achievements/LotsOfDamage/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/LotsOfDamage/Desc");} }

			/// <summary>'Achievements/LotsOfDamage/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/LotsOfDamage/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/ManyCardStyles".
		/// </summary>
		public static class Achievements_ManyCardStyles
		{
			/// <summary>'Achievements/ManyCardStyles/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/ManyCardStyles/Desc");} }

			/// <summary>'Achievements/ManyCardStyles/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/ManyCardStyles/Name");} }
		}
		/// <summary>
		/// Desc and Name pair. Compare Achievements_MasteryChar2, where the name sits in the
		/// Achievements class instead.
		/// </summary>
		public static class Achievements_MasteryChar1
		{
			/// <summary>'Achievements/MasteryChar1/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/MasteryChar1/Desc");} }

			/// <summary>'Achievements/MasteryChar1/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/MasteryChar1/Name");} }
		}
		/// <summary>
		/// Only Desc is here. The matching name is Achievements.MasteryChar2Name, because its key
		/// has two segments rather than three.
		/// </summary>
		public static class Achievements_MasteryChar2
		{
			/// <summary>'Achievements/MasteryChar2/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/MasteryChar2/Desc");} }
		}
		/// <summary>
		/// Desc and Name pair, laid out like Achievements_MasteryChar1.
		/// </summary>
		public static class Achievements_MasteryChar3
		{
			/// <summary>'Achievements/MasteryChar3/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/MasteryChar3/Desc");} }

			/// <summary>'Achievements/MasteryChar3/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/MasteryChar3/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/MoonBlades".
		/// </summary>
		public static class Achievements_MoonBlades
		{
			/// <summary>'Achievements/MoonBlades/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/MoonBlades/Desc");} }

			/// <summary>'Achievements/MoonBlades/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/MoonBlades/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/Omen".
		/// </summary>
		public static class Achievements_Omen
		{
			/// <summary>'Achievements/Omen/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Omen/Desc");} }

			/// <summary>'Achievements/Omen/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Omen/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/RealMoon".
		/// </summary>
		public static class Achievements_RealMoon
		{
			/// <summary>'Achievements/RealMoon/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/RealMoon/Desc");} }

			/// <summary>'Achievements/RealMoon/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/RealMoon/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/ShieldRune".
		/// </summary>
		public static class Achievements_ShieldRune
		{
			/// <summary>'Achievements/ShieldRune/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/ShieldRune/Desc");} }

			/// <summary>'Achievements/ShieldRune/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/ShieldRune/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/Time".
		/// </summary>
		public static class Achievements_Time
		{
			/// <summary>'Achievements/Time/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Time/Desc");} }

			/// <summary>'Achievements/Time/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Time/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/ToppleAGod".
		/// </summary>
		public static class Achievements_ToppleAGod
		{
			/// <summary>'Achievements/ToppleAGod/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/ToppleAGod/Desc");} }

			/// <summary>'Achievements/ToppleAGod/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/ToppleAGod/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/Unshackled".
		/// </summary>
		public static class Achievements_Unshackled
		{
			/// <summary>'Achievements/Unshackled/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/Unshackled/Desc");} }

			/// <summary>'Achievements/Unshackled/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/Unshackled/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/UpgradeSlots".
		/// </summary>
		public static class Achievements_UpgradeSlots
		{
			/// <summary>'Achievements/UpgradeSlots/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/UpgradeSlots/Desc");} }

			/// <summary>'Achievements/UpgradeSlots/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/UpgradeSlots/Name");} }
		}
		/// <summary>
		/// Desc and Name pair. The three VictoryChar classes share the same member names but are
		/// separate static classes. A static class cannot implement an interface, so choosing one
		/// by a runtime value needs an explicit branch or a key string built by the caller.
		/// </summary>
		public static class Achievements_VictoryChar1
		{
			/// <summary>'Achievements/VictoryChar1/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/VictoryChar1/Desc");} }

			/// <summary>'Achievements/VictoryChar1/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/VictoryChar1/Name");} }
		}
		/// <summary>
		/// Desc and Name pair, the same shape as Achievements_VictoryChar1.
		/// </summary>
		public static class Achievements_VictoryChar2
		{
			/// <summary>'Achievements/VictoryChar2/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/VictoryChar2/Desc");} }

			/// <summary>'Achievements/VictoryChar2/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/VictoryChar2/Name");} }
		}
		/// <summary>
		/// Desc and Name pair, the same shape as Achievements_VictoryChar1.
		/// </summary>
		public static class Achievements_VictoryChar3
		{
			/// <summary>'Achievements/VictoryChar3/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/VictoryChar3/Desc");} }

			/// <summary>'Achievements/VictoryChar3/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/VictoryChar3/Name");} }
		}
		/// <summary>
		/// Desc and Name pair under "Achievements/WinAtOneHealth", the last of the achievement
		/// groups in ordinal order.
		/// </summary>
		public static class Achievements_WinAtOneHealth
		{
			/// <summary>'Achievements/WinAtOneHealth/Desc'</summary>
			public static string Desc { get { return LocalizationManager.GetTranslation("Achievements/WinAtOneHealth/Desc");} }

			/// <summary>'Achievements/WinAtOneHealth/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Achievements/WinAtOneHealth/Name");} }
		}
		/// <summary>
		/// Each Ascension class pairs Disc and Title for one numeric key segment. The number is
		/// part of the class name, so this code offers no lookup by an integer at runtime; a caller
		/// holding a number must branch or build the key string itself.
		/// </summary>
		public static class Ascension_1
		{
			/// <summary>'Ascension/1/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/1/Disc");} }

			/// <summary>'Ascension/1/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/1/Title");} }
		}
		/// <summary>
		/// The classes are in ordinal string order, not numeric order. That is why Ascension_100
		/// comes straight after Ascension_1 and before Ascension_10000.
		/// </summary>
		public static class Ascension_100
		{
			/// <summary>'Ascension/100/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/100/Disc");} }

			/// <summary>'Ascension/100/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/100/Title");} }
		}
		/// <summary>
		/// Worked ordering example: comparing "10000" with "101", the first two characters match
		/// and the third is '0' against '1', so "10000" sorts first and this class precedes
		/// Ascension_101.
		/// </summary>
		public static class Ascension_10000
		{
			/// <summary>'Ascension/10000/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/10000/Disc");} }

			/// <summary>'Ascension/10000/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/10000/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/101". Both are looked up separately on each read.
		/// </summary>
		public static class Ascension_101
		{
			/// <summary>'Ascension/101/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/101/Disc");} }

			/// <summary>'Ascension/101/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/101/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/102".
		/// </summary>
		public static class Ascension_102
		{
			/// <summary>'Ascension/102/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/102/Disc");} }

			/// <summary>'Ascension/102/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/102/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/103".
		/// </summary>
		public static class Ascension_103
		{
			/// <summary>'Ascension/103/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/103/Disc");} }

			/// <summary>'Ascension/103/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/103/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/200".
		/// </summary>
		public static class Ascension_200
		{
			/// <summary>'Ascension/200/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/200/Disc");} }

			/// <summary>'Ascension/200/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/200/Title");} }
		}
		/// <summary>
		/// Disc and Title pair. "20000" sorts before "300" because '2' is less than '3' at the
		/// first character, whatever the lengths.
		/// </summary>
		public static class Ascension_20000
		{
			/// <summary>'Ascension/20000/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/20000/Disc");} }

			/// <summary>'Ascension/20000/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/20000/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/300".
		/// </summary>
		public static class Ascension_300
		{
			/// <summary>'Ascension/300/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/300/Disc");} }

			/// <summary>'Ascension/300/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/300/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/310".
		/// </summary>
		public static class Ascension_310
		{
			/// <summary>'Ascension/310/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/310/Disc");} }

			/// <summary>'Ascension/310/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/310/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/400".
		/// </summary>
		public static class Ascension_400
		{
			/// <summary>'Ascension/400/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/400/Disc");} }

			/// <summary>'Ascension/400/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/400/Title");} }
		}
		/// <summary>
		/// Disc and Title pair. "500" precedes "5000" because a string that is a prefix of another
		/// sorts first.
		/// </summary>
		public static class Ascension_500
		{
			/// <summary>'Ascension/500/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/500/Disc");} }

			/// <summary>'Ascension/500/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/500/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/5000".
		/// </summary>
		public static class Ascension_5000
		{
			/// <summary>'Ascension/5000/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/5000/Disc");} }

			/// <summary>'Ascension/5000/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/5000/Title");} }
		}
		/// <summary>
		/// Disc and Title pair. "5010" comes after "5000" and before "700", since '5' is less than
		/// '7' at the first character.
		/// </summary>
		public static class Ascension_5010
		{
			/// <summary>'Ascension/5010/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/5010/Disc");} }

			/// <summary>'Ascension/5010/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/5010/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/700".
		/// </summary>
		public static class Ascension_700
		{
			/// <summary>'Ascension/700/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/700/Disc");} }

			/// <summary>'Ascension/700/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/700/Title");} }
		}
		/// <summary>
		/// Opens the run of consecutive numbers 8000 to 8010, each class holding its own Disc and
		/// Title keys.
		/// </summary>
		public static class Ascension_8000
		{
			/// <summary>'Ascension/8000/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8000/Disc");} }

			/// <summary>'Ascension/8000/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8000/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8001".
		/// </summary>
		public static class Ascension_8001
		{
			/// <summary>'Ascension/8001/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8001/Disc");} }

			/// <summary>'Ascension/8001/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8001/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8002".
		/// </summary>
		public static class Ascension_8002
		{
			/// <summary>'Ascension/8002/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8002/Disc");} }

			/// <summary>'Ascension/8002/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8002/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8003".
		/// </summary>
		public static class Ascension_8003
		{
			/// <summary>'Ascension/8003/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8003/Disc");} }

			/// <summary>'Ascension/8003/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8003/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8004".
		/// </summary>
		public static class Ascension_8004
		{
			/// <summary>'Ascension/8004/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8004/Disc");} }

			/// <summary>'Ascension/8004/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8004/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8005".
		/// </summary>
		public static class Ascension_8005
		{
			/// <summary>'Ascension/8005/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8005/Disc");} }

			/// <summary>'Ascension/8005/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8005/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8006".
		/// </summary>
		public static class Ascension_8006
		{
			/// <summary>'Ascension/8006/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8006/Disc");} }

			/// <summary>'Ascension/8006/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8006/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8007".
		/// </summary>
		public static class Ascension_8007
		{
			/// <summary>'Ascension/8007/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8007/Disc");} }

			/// <summary>'Ascension/8007/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8007/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8008".
		/// </summary>
		public static class Ascension_8008
		{
			/// <summary>'Ascension/8008/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8008/Disc");} }

			/// <summary>'Ascension/8008/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8008/Title");} }
		}
		/// <summary>
		/// Disc and Title pair under "Ascension/8009".
		/// </summary>
		public static class Ascension_8009
		{
			/// <summary>'Ascension/8009/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8009/Disc");} }

			/// <summary>'Ascension/8009/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8009/Title");} }
		}
		/// <summary>
		/// Disc here is the key "Ascension/8010/Disc". Its variant lives in the next class, because
		/// that key has one more segment.
		/// </summary>
		public static class Ascension_8010
		{
			/// <summary>'Ascension/8010/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/8010/Disc");} }

			/// <summary>'Ascension/8010/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Ascension/8010/Title");} }
		}
		/// <summary>
		/// The key "Ascension/8010/Disc/Alt" has four segments, so the first three joined by
		/// underscores form this class name and Alt is the property. It is a separate entry from
		/// Ascension_8010.Disc, and each text changes without affecting the other.
		/// </summary>
		public static class Ascension_8010_Disc
		{
			/// <summary>'Ascension/8010/Disc/Alt'</summary>
			public static string Alt { get { return LocalizationManager.GetTranslation("Ascension/8010/Disc/Alt");} }
		}
		/// <summary>
		/// Has Disc only, with no Title, unlike the numbered Ascension classes.
		/// </summary>
		public static class Ascension_StrengthLower
		{
			/// <summary>'Ascension/StrengthLower/Disc'</summary>
			public static string Disc { get { return LocalizationManager.GetTranslation("Ascension/StrengthLower/Disc");} }
		}
		/// <summary>
		/// Returns the raw text of a single key. This code inserts no arguments and applies no
		/// formatting, so any substitution is up to the caller.
		/// </summary>
		public static class Attributes
		{
			/// <summary>'Attributes/StackableFormatting'</summary>
			public static string StackableFormatting { get { return LocalizationManager.GetTranslation("Attributes/StackableFormatting");} }
		}
		/// <summary>
		/// Seven keys for one character group. Locked here is the key "Characters/Fire/Locked",
		/// which differs from Characters_Fire_Locked.NonDemo even though the names overlap.
		/// </summary>
		public static class Characters_Fire
		{
			/// <summary>'Characters/Fire/Description'</summary>
			public static string Description { get { return LocalizationManager.GetTranslation("Characters/Fire/Description");} }

			/// <summary>'Characters/Fire/Flavor'</summary>
			public static string Flavor { get { return LocalizationManager.GetTranslation("Characters/Fire/Flavor");} }

			/// <summary>'Characters/Fire/Locked'</summary>
			public static string Locked { get { return LocalizationManager.GetTranslation("Characters/Fire/Locked");} }

			/// <summary>'Characters/Fire/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Characters/Fire/Name");} }

			/// <summary>'Characters/Fire/NameClean'</summary>
			public static string NameClean { get { return LocalizationManager.GetTranslation("Characters/Fire/NameClean");} }

			/// <summary>'Characters/Fire/NameOnly'</summary>
			public static string NameOnly { get { return LocalizationManager.GetTranslation("Characters/Fire/NameOnly");} }

			/// <summary>'Characters/Fire/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Characters/Fire/Title");} }
		}
		/// <summary>
		/// Exists because "Characters/Fire/Locked/NonDemo" has four segments. Its text is looked up
		/// independently of Characters_Fire.Locked.
		/// </summary>
		public static class Characters_Fire_Locked
		{
			/// <summary>'Characters/Fire/Locked/NonDemo'</summary>
			public static string NonDemo { get { return LocalizationManager.GetTranslation("Characters/Fire/Locked/NonDemo");} }
		}
		/// <summary>
		/// Two keys not tied to a single character group: Mastery and Unlocked.
		/// </summary>
		public static class Characters_Generic
		{
			/// <summary>'Characters/Generic/Mastery'</summary>
			public static string Mastery { get { return LocalizationManager.GetTranslation("Characters/Generic/Mastery");} }

			/// <summary>'Characters/Generic/Unlocked'</summary>
			public static string Unlocked { get { return LocalizationManager.GetTranslation("Characters/Generic/Unlocked");} }
		}
		/// <summary>
		/// Same seven member names as Characters_Fire, with keys under "Characters/Glass".
		/// Switching character means switching class, because static classes cannot share an
		/// interface.
		/// </summary>
		public static class Characters_Glass
		{
			/// <summary>'Characters/Glass/Description'</summary>
			public static string Description { get { return LocalizationManager.GetTranslation("Characters/Glass/Description");} }

			/// <summary>'Characters/Glass/Flavor'</summary>
			public static string Flavor { get { return LocalizationManager.GetTranslation("Characters/Glass/Flavor");} }

			/// <summary>'Characters/Glass/Locked'</summary>
			public static string Locked { get { return LocalizationManager.GetTranslation("Characters/Glass/Locked");} }

			/// <summary>'Characters/Glass/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Characters/Glass/Name");} }

			/// <summary>'Characters/Glass/NameClean'</summary>
			public static string NameClean { get { return LocalizationManager.GetTranslation("Characters/Glass/NameClean");} }

			/// <summary>'Characters/Glass/NameOnly'</summary>
			public static string NameOnly { get { return LocalizationManager.GetTranslation("Characters/Glass/NameOnly");} }

			/// <summary>'Characters/Glass/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Characters/Glass/Title");} }
		}
		/// <summary>
		/// Six members: the Characters_Fire set without Locked. A caller that treats the character
		/// classes alike has no Locked property to read here.
		/// </summary>
		public static class Characters_Persist
		{
			/// <summary>'Characters/Persist/Description'</summary>
			public static string Description { get { return LocalizationManager.GetTranslation("Characters/Persist/Description");} }

			/// <summary>'Characters/Persist/Flavor'</summary>
			public static string Flavor { get { return LocalizationManager.GetTranslation("Characters/Persist/Flavor");} }

			/// <summary>'Characters/Persist/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Characters/Persist/Name");} }

			/// <summary>'Characters/Persist/NameClean'</summary>
			public static string NameClean { get { return LocalizationManager.GetTranslation("Characters/Persist/NameClean");} }

			/// <summary>'Characters/Persist/NameOnly'</summary>
			public static string NameOnly { get { return LocalizationManager.GetTranslation("Characters/Persist/NameOnly");} }

			/// <summary>'Characters/Persist/Title'</summary>
			public static string Title { get { return LocalizationManager.GetTranslation("Characters/Persist/Title");} }
		}
		/// <summary>
		/// Only Description and Name, a smaller set than the other character classes.
		/// </summary>
		public static class Characters_Unknown
		{
			/// <summary>'Characters/Unknown/Description'</summary>
			public static string Description { get { return LocalizationManager.GetTranslation("Characters/Unknown/Description");} }

			/// <summary>'Characters/Unknown/Name'</summary>
			public static string Name { get { return LocalizationManager.GetTranslation("Characters/Unknown/Name");} }
		}
		/// <summary>
		/// Holds the labels under the "Controls" root, in ordinal order. Uppercase letters sort
		/// before lowercase, so DPadNav precedes DiscardPile ('P' before 'i'), and LStickNav
		/// precedes Left. Each label is fetched again on every read, so a menu that caches these
		/// strings shows the old language until it reads them again.
		/// </summary>
		public static class Controls
		{
			/// <summary>'Controls/Back'</summary>
			public static string Back { get { return LocalizationManager.GetTranslation("Controls/Back");} }

			/// <summary>'Controls/BlueprintModeEnter'</summary>
			public static string BlueprintModeEnter { get { return LocalizationManager.GetTranslation("Controls/BlueprintModeEnter");} }

			/// <summary>'Controls/BlueprintPlacement'</summary>
			public static string BlueprintPlacement { get { return LocalizationManager.GetTranslation("Controls/BlueprintPlacement");} }

			/// <summary>'Controls/CardSelectionHotkeys'</summary>
			public static string CardSelectionHotkeys { get { return LocalizationManager.GetTranslation("Controls/CardSelectionHotkeys");} }

			/// <summary>'Controls/ClearAllBlueprints'</summary>
			public static string ClearAllBlueprints { get { return LocalizationManager.GetTranslation("Controls/ClearAllBlueprints");} }

			/// <summary>'Controls/Controller'</summary>
			public static string Controller { get { return LocalizationManager.GetTranslation("Controls/Controller");} }

			/// <summary>'Controls/ControllerAButtonHold'</summary>
			public static string ControllerAButtonHold { get { return LocalizationManager.GetTranslation("Controls/ControllerAButtonHold");} }

			/// <summary>'Controls/DPadNav'</summary>
			public static string DPadNav { get { return LocalizationManager.GetTranslation("Controls/DPadNav");} }

			/// <summary>'Controls/DiscardPile'</summary>
			public static string DiscardPile { get { return LocalizationManager.GetTranslation("Controls/DiscardPile");} }

			/// <summary>'Controls/Down'</summary>
			public static string Down { get { return LocalizationManager.GetTranslation("Controls/Down");} }

			/// <summary>'Controls/DrawPile'</summary>
			public static string DrawPile { get { return LocalizationManager.GetTranslation("Controls/DrawPile");} }

			/// <summary>'Controls/ExamineCard'</summary>
			public static string ExamineCard { get { return LocalizationManager.GetTranslation("Controls/ExamineCard");} }

			/// <summary>'Controls/ExhaustPile'</summary>
			public static string ExhaustPile { get { return LocalizationManager.GetTranslation("Controls/ExhaustPile");} }

			/// <summary>'Controls/FreeMovement'</summary>
			public static string FreeMovement { get { return LocalizationManager.GetTranslation("Controls/FreeMovement");} }

			/// <summary>'Controls/Input'</summary>
			public static string Input { get { return LocalizationManager.GetTranslation("Controls/Input");} }

			/// <summary>'Controls/Keyboard'</summary>
			public static string Keyboard { get { return LocalizationManager.GetTranslation("Controls/Keyboard");} }

			/// <summary>'Controls/LStickNav'</summary>
			public static string LStickNav { get { return LocalizationManager.GetTranslation("Controls/LStickNav");} }

			/// <summary>'Controls/Left'</summary>
			public static string Left { get { return LocalizationManager.GetTranslation("Controls/Left");} }

			/// <summary>'Controls/Map'</summary>
			public static string Map { get { return LocalizationManager.GetTranslation("Controls/Map");} }

			/// <summary>'Controls/Placement'</summary>
			public static string Placement { get { return LocalizationManager.GetTranslation("Controls/Placement");} }

			/// <summary>'Controls/PrimarySelect'</summary>
			public static string PrimarySelect { get { return LocalizationManager.GetTranslation("Controls/PrimarySelect");} }

			/// <summary>'Controls/RStickPlace'</summary>
			public static string RStickPlace { get { return LocalizationManager.GetTranslation("Controls/RStickPlace");} }

			/// <summary>'Controls/RStickRotate'</summary>
			public static string RStickRotate { get { return LocalizationManager.GetTranslation("Controls/RStickRotate");} }

			/// <summary>'Controls/ReturnToDefault'</summary>
			public static string ReturnToDefault { get { return LocalizationManager.GetTranslation("Controls/ReturnToDefault");} }

			/// <summary>'Controls/Right'</summary>
			public static string Right { get { return LocalizationManager.GetTranslation("Controls/Right");} }

			/// <summary>'Controls/Rotate'</summary>
			public static string Rotate { get { return LocalizationManager.GetTranslation("Controls/Rotate");} }

			/// <summary>'Controls/RotateNeg'</summary>
			public static string RotateNeg { get { return LocalizationManager.GetTranslation("Controls/RotateNeg");} }

			/// <summary>'Controls/RotatePos'</summary>
			public static string RotatePos { get { return LocalizationManager.GetTranslation("Controls/RotatePos");} }

			/// <summary>'Controls/SelectCardByNumber'</summary>
			public static string SelectCardByNumber { get { return LocalizationManager.GetTranslation("Controls/SelectCardByNumber");} }

			/// <summary>'Controls/Settings'</summary>
			public static string Settings { get { return LocalizationManager.GetTranslation("Controls/Settings");} }

			/// <summary>'Controls/SnapRotateNeg'</summary>
			public static string SnapRotateNeg { get { return LocalizationManager.GetTranslation("Controls/SnapRotateNeg");} }

			/// <summary>'Controls/SnapRotatePos'</summary>
			public static string SnapRotatePos { get { return LocalizationManager.GetTranslation("Controls/SnapRotatePos");} }

			/// <summary>'Controls/Up'</summary>
			public static string Up { get { return LocalizationManager.GetTranslation("Controls/Up");} }

			/// <summary>'Controls/ViewDeck'</summary>
			public static string ViewDeck { get { return LocalizationManager.GetTranslation("Controls/ViewDeck");} }
		}
	}
}
