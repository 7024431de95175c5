/*
 * Lists the localization term keys that the rest of the program passes to the I2 Localization
 * system, each as a compile-time string constant. The keys are grouped into nested static classes
 * that follow the leading segments of each slash-separated path. Callers write a member such as
 * ScriptTerms.Achievements_Ash.Name instead of typing the path, so a misspelled member fails to
 * compile, while a misspelled literal would compile and silently name a different term. There is
 * no state, no method and no required call order. The compiler copies every value into each place
 * that uses it, so another assembly sees an edited value only after it is recompiled.
 */
using System.Runtime.CompilerServices;

namespace I2.Loc
{
	public static partial class ScriptTerms
	{
		/// <summary>
		/// Holds a key that sits directly under the Achievements segment instead of under a
		/// per-achievement folder. The MasteryChar2 name key is Achievements/MasteryChar2Name here,
		/// while its description is Achievements/MasteryChar2/Desc in Achievements_MasteryChar2.
		/// The two keys do not share a folder, so a path built from the achievement's folder would
		/// not reach this one.
		/// </summary>
		public static class Achievements
		{
			public const string MasteryChar2Name = "Achievements/MasteryChar2Name";
		}

		/// <summary>
		/// Most class names are the key path with slashes written as underscores:
		/// Achievements_ArriveDunes plus the field Desc gives Achievements/ArriveDunes/Desc. Only
		/// the string literal reaches the lookup. Renaming a class or field changes nothing at
		/// runtime, and editing a literal changes which term is addressed.
		/// </summary>
		public static class Achievements_ArriveDunes
		{
			public const string Desc = "Achievements/ArriveDunes/Desc";

			public const string Name = "Achievements/ArriveDunes/Name";
		}

		/// <summary>
		/// Besides the Desc/Name pair, this class carries a third key,
		/// Achievements/Ascension/DescAlt. It is a separate term with its own translation, and
		/// choosing between Desc and DescAlt is left to the caller.
		/// </summary>
		public static class Achievements_Ascension
		{
			public const string Desc = "Achievements/Ascension/Desc";

			public const string DescAlt = "Achievements/Ascension/DescAlt";

			public const string Name = "Achievements/Ascension/Name";
		}

		public static class Achievements_Ash
		{
			public const string Desc = "Achievements/Ash/Desc";

			public const string Name = "Achievements/Ash/Name";
		}

		public static class Achievements_AstralGem
		{
			public const string Desc = "Achievements/AstralGem/Desc";

			public const string Name = "Achievements/AstralGem/Name";
		}

		public static class Achievements_BadWard
		{
			public const string Desc = "Achievements/BadWard/Desc";

			public const string Name = "Achievements/BadWard/Name";
		}

		public static class Achievements_Boss1Kill
		{
			public const string Desc = "Achievements/Boss1Kill/Desc";

			public const string Name = "Achievements/Boss1Kill/Name";
		}

		public static class Achievements_Boss2Kill
		{
			public const string Desc = "Achievements/Boss2Kill/Desc";

			public const string Name = "Achievements/Boss2Kill/Name";
		}

		/// <summary>
		/// Only a description key exists here, with no Name member, so a caller cannot take a title
		/// for this achievement from this class.
		/// </summary>
		public static class Achievements_Boss3AltKill
		{
			public const string Desc = "Achievements/Boss3AltKill/Desc";
		}

		/// <summary>
		/// NameAlt is a separate key, Achievements/Boss3Kill/NameAlt, next to Name. Each of the two
		/// can carry its own translation, and this class does not choose between them.
		/// </summary>
		public static class Achievements_Boss3Kill
		{
			public const string Desc = "Achievements/Boss3Kill/Desc";

			public const string Name = "Achievements/Boss3Kill/Name";

			public const string NameAlt = "Achievements/Boss3Kill/NameAlt";
		}

		public static class Achievements_Death
		{
			public const string Desc = "Achievements/Death/Desc";

			public const string Name = "Achievements/Death/Name";
		}

		public static class Achievements_DrawManyCards
		{
			public const string Desc = "Achievements/DrawManyCards/Desc";

			public const string Name = "Achievements/DrawManyCards/Name";
		}

		public static class Achievements_FirstEclipse
		{
			public const string Desc = "Achievements/FirstEclipse/Desc";

			public const string Name = "Achievements/FirstEclipse/Name";
		}

		public static class Achievements_Gravel
		{
			public const string Desc = "Achievements/Gravel/Desc";

			public const string Name = "Achievements/Gravel/Name";
		}

		public static class Achievements_HighHealthGuy
		{
			public const string Desc = "Achievements/HighHealthGuy/Desc";

			public const string Name = "Achievements/HighHealthGuy/Name";
		}

		public static class Achievements_KillWithBane
		{
			public const string Desc = "Achievements/KillWithBane/Desc";

			public const string Name = "Achievements/KillWithBane/Name";
		}

		public static class Achievements_LoseARun
		{
			public const string Desc = "Achievements/LoseARun/Desc";

			public const string Name = "Achievements/LoseARun/Name";
		}

		public static class Achievements_LotsOfDamage
		{
			public const string Desc = "Achievements/LotsOfDamage/Desc";

			public const string Name = "Achievements/LotsOfDamage/Name";
		}

		public static class Achievements_ManyCardStyles
		{
			public const string Desc = "Achievements/ManyCardStyles/Desc";

			public const string Name = "Achievements/ManyCardStyles/Name";
		}

		/// <summary>
		/// MasteryChar1 and MasteryChar3 keep Desc and Name together under one folder. MasteryChar2
		/// splits them between this section and the top-level Achievements class.
		/// </summary>
		public static class Achievements_MasteryChar1
		{
			public const string Desc = "Achievements/MasteryChar1/Desc";

			public const string Name = "Achievements/MasteryChar1/Name";
		}

		/// <summary>
		/// Like Boss3AltKill, this class offers only Desc. The matching name key is
		/// Achievements.MasteryChar2Name at the top of the file.
		/// </summary>
		public static class Achievements_MasteryChar2
		{
			public const string Desc = "Achievements/MasteryChar2/Desc";
		}

		public static class Achievements_MasteryChar3
		{
			public const string Desc = "Achievements/MasteryChar3/Desc";

			public const string Name = "Achievements/MasteryChar3/Name";
		}

		public static class Achievements_MoonBlades
		{
			public const string Desc = "Achievements/MoonBlades/Desc";

			public const string Name = "Achievements/MoonBlades/Name";
		}

		public static class Achievements_Omen
		{
			public const string Desc = "Achievements/Omen/Desc";

			public const string Name = "Achievements/Omen/Name";
		}

		public static class Achievements_RealMoon
		{
			public const string Desc = "Achievements/RealMoon/Desc";

			public const string Name = "Achievements/RealMoon/Name";
		}

		public static class Achievements_ShieldRune
		{
			public const string Desc = "Achievements/ShieldRune/Desc";

			public const string Name = "Achievements/ShieldRune/Name";
		}

		public static class Achievements_Time
		{
			public const string Desc = "Achievements/Time/Desc";

			public const string Name = "Achievements/Time/Name";
		}

		public static class Achievements_ToppleAGod
		{
			public const string Desc = "Achievements/ToppleAGod/Desc";

			public const string Name = "Achievements/ToppleAGod/Name";
		}

		public static class Achievements_Unshackled
		{
			public const string Desc = "Achievements/Unshackled/Desc";

			public const string Name = "Achievements/Unshackled/Name";
		}

		public static class Achievements_UpgradeSlots
		{
			public const string Desc = "Achievements/UpgradeSlots/Desc";

			public const string Name = "Achievements/UpgradeSlots/Name";
		}

		/// <summary>
		/// The character number is part of the key text, so VictoryChar1 through VictoryChar3 are
		/// three unrelated literals. Keys for another character would need a new class whose
		/// literals follow the same Achievements/VictoryCharN/Desc and /Name shape.
		/// </summary>
		public static class Achievements_VictoryChar1
		{
			public const string Desc = "Achievements/VictoryChar1/Desc";

			public const string Name = "Achievements/VictoryChar1/Name";
		}

		public static class Achievements_VictoryChar2
		{
			public const string Desc = "Achievements/VictoryChar2/Desc";

			public const string Name = "Achievements/VictoryChar2/Name";
		}

		public static class Achievements_VictoryChar3
		{
			public const string Desc = "Achievements/VictoryChar3/Desc";

			public const string Name = "Achievements/VictoryChar3/Name";
		}

		/// <summary>
		/// This is the last achievement class. The classes above are sorted alphabetically by
		/// folder, but constants can be declared in any order without effect.
		/// </summary>
		public static class Achievements_WinAtOneHealth
		{
			public const string Desc = "Achievements/WinAtOneHealth/Desc";

			public const string Name = "Achievements/WinAtOneHealth/Name";
		}

		/// <summary>
		/// Ascension keys use the member names Disc and Title, which match the last key segment
		/// exactly. Code that expects Desc or Name members will not find them on these classes. The
		/// numeric segment is plain key text: Ascension_1 gives Ascension/1/Disc and
		/// Ascension/1/Title.
		/// </summary>
		public static class Ascension_1
		{
			public const string Disc = "Ascension/1/Disc";

			public const string Title = "Ascension/1/Title";
		}

		/// <summary>
		/// The Ascension classes are ordered as strings, not as numbers, so 100 and 10000 come
		/// before 101. Declaration order has no effect on constants, so a new level's class can go
		/// anywhere.
		/// </summary>
		public static class Ascension_100
		{
			public const string Disc = "Ascension/100/Disc";

			public const string Title = "Ascension/100/Title";
		}

		public static class Ascension_10000
		{
			public const string Disc = "Ascension/10000/Disc";

			public const string Title = "Ascension/10000/Title";
		}

		public static class Ascension_101
		{
			public const string Disc = "Ascension/101/Disc";

			public const string Title = "Ascension/101/Title";
		}

		public static class Ascension_102
		{
			public const string Disc = "Ascension/102/Disc";

			public const string Title = "Ascension/102/Title";
		}

		public static class Ascension_103
		{
			public const string Disc = "Ascension/103/Disc";

			public const string Title = "Ascension/103/Title";
		}

		/// <summary>
		/// Each level number needs its own class, because nothing here computes a key from a
		/// number. A key for a level without a class, such as Ascension/600/Disc, is simply not
		/// available through these constants.
		/// </summary>
		public static class Ascension_200
		{
			public const string Disc = "Ascension/200/Disc";

			public const string Title = "Ascension/200/Title";
		}

		public static class Ascension_20000
		{
			public const string Disc = "Ascension/20000/Disc";

			public const string Title = "Ascension/20000/Title";
		}

		public static class Ascension_300
		{
			public const string Disc = "Ascension/300/Disc";

			public const string Title = "Ascension/300/Title";
		}

		public static class Ascension_310
		{
			public const string Disc = "Ascension/310/Disc";

			public const string Title = "Ascension/310/Title";
		}

		public static class Ascension_400
		{
			public const string Disc = "Ascension/400/Disc";

			public const string Title = "Ascension/400/Title";
		}

		public static class Ascension_500
		{
			public const string Disc = "Ascension/500/Disc";

			public const string Title = "Ascension/500/Title";
		}

		public static class Ascension_5000
		{
			public const string Disc = "Ascension/5000/Disc";

			public const string Title = "Ascension/5000/Title";
		}

		/// <summary>
		/// 5010 is a key of its own, distinct from 5000. Neither value is derived from the other,
		/// and each maps to its own pair of translations.
		/// </summary>
		public static class Ascension_5010
		{
			public const string Disc = "Ascension/5010/Disc";

			public const string Title = "Ascension/5010/Title";
		}

		public static class Ascension_700
		{
			public const string Disc = "Ascension/700/Disc";

			public const string Title = "Ascension/700/Title";
		}

		/// <summary>
		/// The 8000 series runs as consecutive classes from 8000 through 8010. Each value is
		/// written out as a literal, so nothing checks the range for gaps or iterates over it.
		/// </summary>
		public static class Ascension_8000
		{
			public const string Disc = "Ascension/8000/Disc";

			public const string Title = "Ascension/8000/Title";
		}

		public static class Ascension_8001
		{
			public const string Disc = "Ascension/8001/Disc";

			public const string Title = "Ascension/8001/Title";
		}

		public static class Ascension_8002
		{
			public const string Disc = "Ascension/8002/Disc";

			public const string Title = "Ascension/8002/Title";
		}

		public static class Ascension_8003
		{
			public const string Disc = "Ascension/8003/Disc";

			public const string Title = "Ascension/8003/Title";
		}

		public static class Ascension_8004
		{
			public const string Disc = "Ascension/8004/Disc";

			public const string Title = "Ascension/8004/Title";
		}

		public static class Ascension_8005
		{
			public const string Disc = "Ascension/8005/Disc";

			public const string Title = "Ascension/8005/Title";
		}

		public static class Ascension_8006
		{
			public const string Disc = "Ascension/8006/Disc";

			public const string Title = "Ascension/8006/Title";
		}

		public static class Ascension_8007
		{
			public const string Disc = "Ascension/8007/Disc";

			public const string Title = "Ascension/8007/Title";
		}

		public static class Ascension_8008
		{
			public const string Disc = "Ascension/8008/Disc";

			public const string Title = "Ascension/8008/Title";
		}

		public static class Ascension_8009
		{
			public const string Disc = "Ascension/8009/Disc";

			public const string Title = "Ascension/8009/Title";
		}

		/// <summary>
		/// Ascension/8010/Disc from this class is also the parent path of the Alt key in
		/// Ascension_8010_Disc below.
		/// </summary>
		public static class Ascension_8010
		{
			public const string Disc = "Ascension/8010/Disc";

			public const string Title = "Ascension/8010/Title";
		}

		/// <summary>
		/// Alt extends the complete key Ascension/8010/Disc with one more segment, giving
		/// Ascension/8010/Disc/Alt, so one term path is also the prefix of another. The extra _Disc
		/// in the class name comes from that longer path. Without it, Alt would have to share the
		/// Ascension_8010 class with Disc and Title.
		/// </summary>
		public static class Ascension_8010_Disc
		{
			public const string Alt = "Ascension/8010/Disc/Alt";
		}

		/// <summary>
		/// This entry uses a word segment instead of a number and has only a Disc key, with no
		/// Title.
		/// </summary>
		public static class Ascension_StrengthLower
		{
			public const string Disc = "Ascension/StrengthLower/Disc";
		}

		/// <summary>
		/// A single key under the Attributes root. The constant supplies only the lookup path, and
		/// whatever is done with the looked-up text is left to its caller.
		/// </summary>
		public static class Attributes
		{
			public const string StackableFormatting = "Attributes/StackableFormatting";
		}

		/// <summary>
		/// Character keys are grouped one class per character folder, with up to seven members:
		/// Description, Flavor, Locked, Name, NameClean, NameOnly and Title. Fire and Glass have
		/// all seven, Persist has no Locked and Unknown has only Description and Name. Code that
		/// reads the same member across characters therefore fails to compile where a member is
		/// absent.
		/// </summary>
		public static class Characters_Fire
		{
			public const string Description = "Characters/Fire/Description";

			public const string Flavor = "Characters/Fire/Flavor";

			public const string Locked = "Characters/Fire/Locked";

			public const string Name = "Characters/Fire/Name";

			/// <summary>
			/// NameClean and NameOnly are keys distinct from Name, each with its own translation.
			/// The constants themselves carry no rule about which one a screen uses.
			/// </summary>
			public const string NameClean = "Characters/Fire/NameClean";

			public const string NameOnly = "Characters/Fire/NameOnly";

			public const string Title = "Characters/Fire/Title";
		}

		/// <summary>
		/// NonDemo sits one segment below the Fire Locked key, giving
		/// Characters/Fire/Locked/NonDemo. As with Ascension_8010_Disc, the parent key
		/// Characters/Fire/Locked still exists on its own in Characters_Fire.
		/// </summary>
		public static class Characters_Fire_Locked
		{
			public const string NonDemo = "Characters/Fire/Locked/NonDemo";
		}

		/// <summary>
		/// These keys sit under a Generic segment instead of a character name, and the class has
		/// only Mastery and Unlocked, with no Name or Description.
		/// </summary>
		public static class Characters_Generic
		{
			public const string Mastery = "Characters/Generic/Mastery";

			public const string Unlocked = "Characters/Generic/Unlocked";
		}

		/// <summary>
		/// Glass has the same seven members as Fire, and its literals differ only in the character
		/// segment.
		/// </summary>
		public static class Characters_Glass
		{
			public const string Description = "Characters/Glass/Description";

			public const string Flavor = "Characters/Glass/Flavor";

			public const string Locked = "Characters/Glass/Locked";

			public const string Name = "Characters/Glass/Name";

			public const string NameClean = "Characters/Glass/NameClean";

			public const string NameOnly = "Characters/Glass/NameOnly";

			public const string Title = "Characters/Glass/Title";
		}

		/// <summary>
		/// Persist has six members, lacking Locked. Code written against Characters_Fire.Locked or
		/// Characters_Glass.Locked has no counterpart to switch to here.
		/// </summary>
		public static class Characters_Persist
		{
			public const string Description = "Characters/Persist/Description";

			public const string Flavor = "Characters/Persist/Flavor";

			public const string Name = "Characters/Persist/Name";

			public const string NameClean = "Characters/Persist/NameClean";

			public const string NameOnly = "Characters/Persist/NameOnly";

			public const string Title = "Characters/Persist/Title";
		}

		/// <summary>
		/// Unknown carries only Description and Name, the smallest of the character classes.
		/// </summary>
		public static class Characters_Unknown
		{
			public const string Description = "Characters/Unknown/Description";

			public const string Name = "Characters/Unknown/Name";
		}

		/// <summary>
		/// Every control-hint key sits one level under Controls, so all of them are fields of this
		/// one class rather than nested folders.
		/// </summary>
		public static class Controls
		{
			public const string Back = "Controls/Back";

			public const string BlueprintModeEnter = "Controls/BlueprintModeEnter";

			public const string BlueprintPlacement = "Controls/BlueprintPlacement";

			public const string CardSelectionHotkeys = "Controls/CardSelectionHotkeys";

			public const string ClearAllBlueprints = "Controls/ClearAllBlueprints";

			/// <summary>
			/// The ControllerAButtonHold, DPadNav, LStickNav, RStickPlace and RStickRotate keys are
			/// independent of the plain direction and action keys. Each one has its own translation
			/// even where the action described overlaps.
			/// </summary>
			public const string ControllerAButtonHold = "Controls/ControllerAButtonHold";

			public const string DPadNav = "Controls/DPadNav";

			/// <summary>
			/// Controls/DiscardPile, DrawPile and ExhaustPile are separate from the
			/// DefinedInterfaceElement pile keys further down. The same word under a different root
			/// resolves to a different term.
			/// </summary>
			public const string DiscardPile = "Controls/DiscardPile";

			public const string Down = "Controls/Down";

			public const string DrawPile = "Controls/DrawPile";

			public const string ExamineCard = "Controls/ExamineCard";

			public const string ExhaustPile = "Controls/ExhaustPile";

			public const string FreeMovement = "Controls/FreeMovement";

			public const string LStickNav = "Controls/LStickNav";

			public const string Left = "Controls/Left";

			public const string Map = "Controls/Map";

			public const string Placement = "Controls/Placement";

			public const string PrimarySelect = "Controls/PrimarySelect";

			public const string RStickPlace = "Controls/RStickPlace";

			public const string RStickRotate = "Controls/RStickRotate";

			public const string ReturnToDefault = "Controls/ReturnToDefault";

			public const string Right = "Controls/Right";

			public const string Rotate = "Controls/Rotate";

			/// <summary>
			/// RotateNeg, RotatePos, SnapRotateNeg and SnapRotatePos are four distinct keys
			/// alongside the plain Rotate key, so each rotation hint can be translated on its own.
			/// </summary>
			public const string RotateNeg = "Controls/RotateNeg";

			public const string RotatePos = "Controls/RotatePos";

			public const string SelectCardByNumber = "Controls/SelectCardByNumber";

			public const string Settings = "Controls/Settings";

			public const string SnapRotateNeg = "Controls/SnapRotateNeg";

			public const string SnapRotatePos = "Controls/SnapRotatePos";

			public const string Up = "Controls/Up";

			public const string ViewDeck = "Controls/ViewDeck";

			/// <summary>
			/// Input, Controller and Keyboard follow Up and ViewDeck instead of their alphabetical
			/// places. Order does not matter for constants, so they work the same wherever they are
			/// declared.
			/// </summary>
			public const string Input = "Controls/Input";

			public const string Controller = "Controls/Controller";

			public const string Keyboard = "Controls/Keyboard";
		}

		/// <summary>
		/// Interface-element classes pair a Description with a Name under
		/// DefinedInterfaceElement/&lt;element&gt;/. In this section the member is the full word
		/// Description, unlike the Desc used for achievements, so a member reference copied between
		/// sections must be renamed too.
		/// </summary>
		public static class DefinedInterfaceElement_AstralDust
		{
			public const string Description = "DefinedInterfaceElement/AstralDust/Description";

			public const string Name = "DefinedInterfaceElement/AstralDust/Name";
		}

		public static class DefinedInterfaceElement_CostsGem
		{
			public const string Description = "DefinedInterfaceElement/CostsGem/Description";

			public const string Name = "DefinedInterfaceElement/CostsGem/Name";
		}

		/// <summary>
		/// The discard and draw pile keys here differ from the Controls ones:
		/// DefinedInterfaceElement/DiscardPile/Name versus Controls/DiscardPile. They therefore
		/// resolve to separate translations.
		/// </summary>
		public static class DefinedInterfaceElement_DiscardPile
		{
			public const string Description = "DefinedInterfaceElement/DiscardPile/Description";

			public const string Name = "DefinedInterfaceElement/DiscardPile/Name";
		}

		public static class DefinedInterfaceElement_DrawPile
		{
			public const string Description = "DefinedInterfaceElement/DrawPile/Description";

			public const string Name = "DefinedInterfaceElement/DrawPile/Name";
		}

		public static class DefinedInterfaceElement_EndTurn
		{
			public const string Description = "DefinedInterfaceElement/EndTurn/Description";

			public const string Name = "DefinedInterfaceElement/EndTurn/Name";
		}

		public static class DefinedInterfaceElement_GameplayAnalytics
		{
			public const string Description = "DefinedInterfaceElement/GameplayAnalytics/Description";

			public const string Name = "DefinedInterfaceElement/GameplayAnalytics/Name";
		}

		/// <summary>
		/// Only a Description key exists for this element; there is no Name member.
		/// </summary>
		public static class DefinedInterfaceElement_LargeTextMode
		{
			public const string Description = "DefinedInterfaceElement/LargeTextMode/Description";
		}

		public static class DefinedInterfaceElement_Map
		{
			public const string Description = "DefinedInterfaceElement/Map/Description";

			public const string Name = "DefinedInterfaceElement/Map/Name";
		}

		/// <summary>
		/// The Map-prefixed classes that follow are sorted alphabetically by segment, and each
		/// holds the same Description and Name pair.
		/// </summary>
		public static class DefinedInterfaceElement_MapAddUpgradeSlots
		{
			public const string Description = "DefinedInterfaceElement/MapAddUpgradeSlots/Description";

			public const string Name = "DefinedInterfaceElement/MapAddUpgradeSlots/Name";
		}

		public static class DefinedInterfaceElement_MapAstral
		{
			public const string Description = "DefinedInterfaceElement/MapAstral/Description";

			public const string Name = "DefinedInterfaceElement/MapAstral/Name";
		}

		public static class DefinedInterfaceElement_MapAstralCard
		{
			public const string Description = "DefinedInterfaceElement/MapAstralCard/Description";

			public const string Name = "DefinedInterfaceElement/MapAstralCard/Name";
		}

		public static class DefinedInterfaceElement_MapAstralItem
		{
			public const string Description = "DefinedInterfaceElement/MapAstralItem/Description";

			public const string Name = "DefinedInterfaceElement/MapAstralItem/Name";
		}

		public static class DefinedInterfaceElement_MapBossCombatEncounter
		{
			public const string Description = "DefinedInterfaceElement/MapBossCombatEncounter/Description";

			public const string Name = "DefinedInterfaceElement/MapBossCombatEncounter/Name";
		}

		public static class DefinedInterfaceElement_MapCardDuplicate
		{
			public const string Description = "DefinedInterfaceElement/MapCardDuplicate/Description";

			public const string Name = "DefinedInterfaceElement/MapCardDuplicate/Name";
		}

		public static class DefinedInterfaceElement_MapCardRemoval
		{
			public const string Description = "DefinedInterfaceElement/MapCardRemoval/Description";

			public const string Name = "DefinedInterfaceElement/MapCardRemoval/Name";
		}

		public static class DefinedInterfaceElement_MapCardReward
		{
			public const string Description = "DefinedInterfaceElement/MapCardReward/Description";

			public const string Name = "DefinedInterfaceElement/MapCardReward/Name";
		}

		/// <summary>
		/// The second underscore in this class name stands for a slash. The keys are
		/// DefinedInterfaceElement/MapCardReward/BoardViewer/Description and /Name, one level below
		/// the MapCardReward folder of the class above.
		/// </summary>
		public static class DefinedInterfaceElement_MapCardReward_BoardViewer
		{
			public const string Description = "DefinedInterfaceElement/MapCardReward/BoardViewer/Description";

			public const string Name = "DefinedInterfaceElement/MapCardReward/BoardViewer/Name";
		}

		/// <summary>
		/// Here the underscore belongs to the segment itself, giving
		/// DefinedInterfaceElement/MapCardReward_Multichar/Description and /Name. The identifier
		/// looks like MapCardReward_BoardViewer yet maps differently, so a key cannot be rebuilt
		/// from a class name by turning underscores into slashes.
		/// </summary>
		public static class DefinedInterfaceElement_MapCardReward_Multichar
		{
			public const string Description = "DefinedInterfaceElement/MapCardReward_Multichar/Description";

			public const string Name = "DefinedInterfaceElement/MapCardReward_Multichar/Name";
		}

		public static class DefinedInterfaceElement_MapCombatEncounter
		{
			public const string Description = "DefinedInterfaceElement/MapCombatEncounter/Description";

			public const string Name = "DefinedInterfaceElement/MapCombatEncounter/Name";
		}

		public static class DefinedInterfaceElement_MapCombatRewardOnlyEncounter
		{
			public const string Description = "DefinedInterfaceElement/MapCombatRewardOnlyEncounter/Description";

			public const string Name = "DefinedInterfaceElement/MapCombatRewardOnlyEncounter/Name";
		}

		public static class DefinedInterfaceElement_MapCrossroads
		{
			public const string Description = "DefinedInterfaceElement/MapCrossroads/Description";

			public const string Name = "DefinedInterfaceElement/MapCrossroads/Name";
		}

		public static class DefinedInterfaceElement_MapEliteCombatEncounter
		{
			public const string Description = "DefinedInterfaceElement/MapEliteCombatEncounter/Description";

			public const string Name = "DefinedInterfaceElement/MapEliteCombatEncounter/Name";
		}

		public static class DefinedInterfaceElement_MapHeal
		{
			public const string Description = "DefinedInterfaceElement/MapHeal/Description";

			public const string Name = "DefinedInterfaceElement/MapHeal/Name";
		}

		/// <summary>
		/// The MapInfuse classes run from Ashen to StatusFocus. Their keys are independent of the
		/// DefinedTerm keys for the same word: DefinedInterfaceElement/MapInfuseEager/Name and
		/// DefinedTerm/Eager/Name are separate terms.
		/// </summary>
		public static class DefinedInterfaceElement_MapInfuseAshen
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseAshen/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseAshen/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseBolster
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseBolster/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseBolster/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseEager
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseEager/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseEager/Name";
		}

		/// <summary>
		/// This segment reads Exalted, while DefinedTerm_Exhalted uses Exhalted. The two are
		/// unrelated strings, and each literal must match its own term exactly as written.
		/// </summary>
		public static class DefinedInterfaceElement_MapInfuseExalted
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseExalted/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseExalted/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseFocus
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseFocus/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseFocus/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseFragile
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseFragile/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseFragile/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseInherent
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseInherent/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseInherent/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseMultistrike
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseMultistrike/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseMultistrike/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseMutating
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseMutating/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseMutating/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseResonate
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseResonate/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseResonate/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseRetain
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseRetain/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseRetain/Name";
		}

		public static class DefinedInterfaceElement_MapInfuseRunestorm
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseRunestorm/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseRunestorm/Name";
		}

		/// <summary>
		/// StatusFocus is a separate segment from Focus above. Both keys exist side by side and
		/// neither is derived from the other.
		/// </summary>
		public static class DefinedInterfaceElement_MapInfuseStatusFocus
		{
			public const string Description = "DefinedInterfaceElement/MapInfuseStatusFocus/Description";

			public const string Name = "DefinedInterfaceElement/MapInfuseStatusFocus/Name";
		}

		public static class DefinedInterfaceElement_MapMoonCard
		{
			public const string Description = "DefinedInterfaceElement/MapMoonCard/Description";

			public const string Name = "DefinedInterfaceElement/MapMoonCard/Name";
		}

		public static class DefinedInterfaceElement_MapShapeSwap
		{
			public const string Description = "DefinedInterfaceElement/MapShapeSwap/Description";

			public const string Name = "DefinedInterfaceElement/MapShapeSwap/Name";
		}

		/// <summary>
		/// The MapTile entries (Attack, Remove and Shield) each get their own class. Removing one
		/// class breaks only the code that refers to it, not its neighbours.
		/// </summary>
		public static class DefinedInterfaceElement_MapTileAttack
		{
			public const string Description = "DefinedInterfaceElement/MapTileAttack/Description";

			public const string Name = "DefinedInterfaceElement/MapTileAttack/Name";
		}

		public static class DefinedInterfaceElement_MapTileRemove
		{
			public const string Description = "DefinedInterfaceElement/MapTileRemove/Description";

			public const string Name = "DefinedInterfaceElement/MapTileRemove/Name";
		}

		public static class DefinedInterfaceElement_MapTileShield
		{
			public const string Description = "DefinedInterfaceElement/MapTileShield/Description";

			public const string Name = "DefinedInterfaceElement/MapTileShield/Name";
		}

		public static class DefinedInterfaceElement_MapUnknownEncounter
		{
			public const string Description = "DefinedInterfaceElement/MapUnknownEncounter/Description";

			public const string Name = "DefinedInterfaceElement/MapUnknownEncounter/Name";
		}

		public static class DefinedInterfaceElement_Orb
		{
			public const string Description = "DefinedInterfaceElement/Orb/Description";

			public const string Name = "DefinedInterfaceElement/Orb/Name";
		}

		public static class DefinedInterfaceElement_PlayerDeck
		{
			public const string Description = "DefinedInterfaceElement/PlayerDeck/Description";

			public const string Name = "DefinedInterfaceElement/PlayerDeck/Name";
		}

		/// <summary>
		/// Like LargeTextMode, this element has only a Description key.
		/// </summary>
		public static class DefinedInterfaceElement_ReplayTutorial
		{
			public const string Description = "DefinedInterfaceElement/ReplayTutorial/Description";
		}

		public static class DefinedInterfaceElement_SettingsMenu
		{
			public const string Description = "DefinedInterfaceElement/SettingsMenu/Description";

			public const string Name = "DefinedInterfaceElement/SettingsMenu/Name";
		}

		/// <summary>
		/// ShieldRegion is a distinct folder from MapTileShield above, and the two share no key.
		/// </summary>
		public static class DefinedInterfaceElement_ShieldRegion
		{
			public const string Description = "DefinedInterfaceElement/ShieldRegion/Description";

			public const string Name = "DefinedInterfaceElement/ShieldRegion/Name";
		}

		public static class DefinedInterfaceElement_TrashPile
		{
			public const string Description = "DefinedInterfaceElement/TrashPile/Description";

			public const string Name = "DefinedInterfaceElement/TrashPile/Name";
		}

		/// <summary>
		/// This is the last interface-element class. The defined-term section that follows uses the
		/// DefinedTerm root with the same Description and Name members.
		/// </summary>
		public static class DefinedInterfaceElement_UpgradePip
		{
			public const string Description = "DefinedInterfaceElement/UpgradePip/Description";

			public const string Name = "DefinedInterfaceElement/UpgradePip/Name";
		}

		/// <summary>
		/// Defined terms follow DefinedTerm/&lt;term&gt;/Description and /Name. Adjacent,
		/// AdjacencyAlternate and AdjacencyBonus are three separate terms, and the Alternate and
		/// Bonus variants are not derived from a base entry.
		/// </summary>
		public static class DefinedTerm_AdjacencyAlternate
		{
			public const string Description = "DefinedTerm/AdjacencyAlternate/Description";

			public const string Name = "DefinedTerm/AdjacencyAlternate/Name";
		}

		public static class DefinedTerm_AdjacencyBonus
		{
			public const string Description = "DefinedTerm/AdjacencyBonus/Description";

			public const string Name = "DefinedTerm/AdjacencyBonus/Name";
		}

		public static class DefinedTerm_Adjacent
		{
			public const string Description = "DefinedTerm/Adjacent/Description";

			public const string Name = "DefinedTerm/Adjacent/Name";
		}

		public static class DefinedTerm_Ashen
		{
			public const string Description = "DefinedTerm/Ashen/Description";

			public const string Name = "DefinedTerm/Ashen/Name";
		}

		/// <summary>
		/// AshenTrigger is a term separate from Ashen just above, with keys of its own.
		/// </summary>
		public static class DefinedTerm_AshenTrigger
		{
			public const string Description = "DefinedTerm/AshenTrigger/Description";

			public const string Name = "DefinedTerm/AshenTrigger/Name";
		}

		public static class DefinedTerm_AvailableInFullGame
		{
			public const string Description = "DefinedTerm/AvailableInFullGame/Description";

			public const string Name = "DefinedTerm/AvailableInFullGame/Name";
		}

		/// <summary>
		/// Several terms with Trigger or On in their name, such as BoardFilledTrigger, OnBoard,
		/// OnExpire and OnSpread, are plain key pairs like the rest. Nothing here links them to the
		/// events they are named after.
		/// </summary>
		public static class DefinedTerm_BoardFilledTrigger
		{
			public const string Description = "DefinedTerm/BoardFilledTrigger/Description";

			public const string Name = "DefinedTerm/BoardFilledTrigger/Name";
		}

		public static class DefinedTerm_Burn
		{
			public const string Description = "DefinedTerm/Burn/Description";

			public const string Name = "DefinedTerm/Burn/Name";
		}

		public static class DefinedTerm_Create
		{
			public const string Description = "DefinedTerm/Create/Description";

			public const string Name = "DefinedTerm/Create/Name";
		}

		public static class DefinedTerm_Cursed
		{
			public const string Description = "DefinedTerm/Cursed/Description";

			public const string Name = "DefinedTerm/Cursed/Name";
		}

		public static class DefinedTerm_DamageTile
		{
			public const string Description = "DefinedTerm/DamageTile/Description";

			public const string Name = "DefinedTerm/DamageTile/Name";
		}

		public static class DefinedTerm_Decay
		{
			public const string Description = "DefinedTerm/Decay/Description";

			public const string Name = "DefinedTerm/Decay/Name";
		}

		public static class DefinedTerm_Depleted
		{
			public const string Description = "DefinedTerm/Depleted/Description";

			public const string Name = "DefinedTerm/Depleted/Name";
		}

		public static class DefinedTerm_Eager
		{
			public const string Description = "DefinedTerm/Eager/Description";

			public const string Name = "DefinedTerm/Eager/Name";
		}

		public static class DefinedTerm_Eclipse
		{
			public const string Description = "DefinedTerm/Eclipse/Description";

			public const string Name = "DefinedTerm/Eclipse/Name";
		}

		public static class DefinedTerm_Eternal
		{
			public const string Description = "DefinedTerm/Eternal/Description";

			public const string Name = "DefinedTerm/Eternal/Name";
		}

		public static class DefinedTerm_Everbound
		{
			public const string Description = "DefinedTerm/Everbound/Description";

			public const string Name = "DefinedTerm/Everbound/Name";
		}

		/// <summary>
		/// The segment is spelled Exhalted in both the class name and the literals. Only the
		/// literal text is matched against the term, so it cannot be changed here alone.
		/// </summary>
		public static class DefinedTerm_Exhalted
		{
			public const string Description = "DefinedTerm/Exhalted/Description";

			public const string Name = "DefinedTerm/Exhalted/Name";
		}

		public static class DefinedTerm_Exhaust
		{
			public const string Description = "DefinedTerm/Exhaust/Description";

			public const string Name = "DefinedTerm/Exhaust/Name";
		}

		public static class DefinedTerm_Fragile
		{
			public const string Description = "DefinedTerm/Fragile/Description";

			public const string Name = "DefinedTerm/Fragile/Name";
		}

		public static class DefinedTerm_Ghost
		{
			public const string Description = "DefinedTerm/Ghost/Description";

			public const string Name = "DefinedTerm/Ghost/Name";
		}

		public static class DefinedTerm_Hostile
		{
			public const string Description = "DefinedTerm/Hostile/Description";

			public const string Name = "DefinedTerm/Hostile/Name";
		}

		public static class DefinedTerm_Immutable
		{
			public const string Description = "DefinedTerm/Immutable/Description";

			public const string Name = "DefinedTerm/Immutable/Name";
		}

		public static class DefinedTerm_Infuse
		{
			public const string Description = "DefinedTerm/Infuse/Description";

			public const string Name = "DefinedTerm/Infuse/Name";
		}

		public static class DefinedTerm_Inherent
		{
			public const string Description = "DefinedTerm/Inherent/Description";

			public const string Name = "DefinedTerm/Inherent/Name";
		}

		public static class DefinedTerm_ItemDependsOnMoonPhase
		{
			public const string Description = "DefinedTerm/ItemDependsOnMoonPhase/Description";

			public const string Name = "DefinedTerm/ItemDependsOnMoonPhase/Name";
		}

		/// <summary>
		/// DefinedTerm/Locked is unrelated to the Characters/.../Locked keys. The same last segment
		/// under different roots gives different terms.
		/// </summary>
		public static class DefinedTerm_Locked
		{
			public const string Description = "DefinedTerm/Locked/Description";

			public const string Name = "DefinedTerm/Locked/Name";
		}

		public static class DefinedTerm_Multistrike
		{
			public const string Description = "DefinedTerm/Multistrike/Description";

			public const string Name = "DefinedTerm/Multistrike/Name";
		}

		public static class DefinedTerm_Mutating
		{
			public const string Description = "DefinedTerm/Mutating/Description";

			public const string Name = "DefinedTerm/Mutating/Name";
		}

		public static class DefinedTerm_NoRemoval
		{
			public const string Description = "DefinedTerm/NoRemoval/Description";

			public const string Name = "DefinedTerm/NoRemoval/Name";
		}

		public static class DefinedTerm_Obliterate
		{
			public const string Description = "DefinedTerm/Obliterate/Description";

			public const string Name = "DefinedTerm/Obliterate/Name";
		}

		public static class DefinedTerm_OnBoard
		{
			public const string Description = "DefinedTerm/OnBoard/Description";

			public const string Name = "DefinedTerm/OnBoard/Name";
		}

		public static class DefinedTerm_OnExpire
		{
			public const string Description = "DefinedTerm/OnExpire/Description";

			public const string Name = "DefinedTerm/OnExpire/Name";
		}

		public static class DefinedTerm_OnSpread
		{
			public const string Description = "DefinedTerm/OnSpread/Description";

			public const string Name = "DefinedTerm/OnSpread/Name";
		}

		/// <summary>
		/// Overeager and Overprepared are terms of their own, and neither is derived from Eager
		/// above.
		/// </summary>
		public static class DefinedTerm_Overeager
		{
			public const string Description = "DefinedTerm/Overeager/Description";

			public const string Name = "DefinedTerm/Overeager/Name";
		}

		/// <summary>
		/// Overlap, OverlapAlternate and OverlapBonus mirror the three Adjacency classes in shape,
		/// but each keeps its own literal keys.
		/// </summary>
		public static class DefinedTerm_Overlap
		{
			public const string Description = "DefinedTerm/Overlap/Description";

			public const string Name = "DefinedTerm/Overlap/Name";
		}

		public static class DefinedTerm_OverlapAlternate
		{
			public const string Description = "DefinedTerm/OverlapAlternate/Description";

			public const string Name = "DefinedTerm/OverlapAlternate/Name";
		}

		public static class DefinedTerm_OverlapBonus
		{
			public const string Description = "DefinedTerm/OverlapBonus/Description";

			public const string Name = "DefinedTerm/OverlapBonus/Name";
		}

		public static class DefinedTerm_Overprepared
		{
			public const string Description = "DefinedTerm/Overprepared/Description";

			public const string Name = "DefinedTerm/Overprepared/Name";
		}

		/// <summary>
		/// DefinedTerm_Persist and Characters_Persist share the Persist segment under different
		/// roots, so DefinedTerm/Persist/Name and Characters/Persist/Name are separate terms.
		/// </summary>
		public static class DefinedTerm_Persist
		{
			public const string Description = "DefinedTerm/Persist/Description";

			public const string Name = "DefinedTerm/Persist/Name";
		}

		public static class DefinedTerm_PlayerTakeDamage
		{
			public const string Description = "DefinedTerm/PlayerTakeDamage/Description";

			public const string Name = "DefinedTerm/PlayerTakeDamage/Name";
		}

		/// <summary>
		/// New terms can be added as further nested classes anywhere inside ScriptTerms. The
		/// compiler reports a clash only for a duplicated class or field name; two constants
		/// holding the same string compile without complaint.
		/// </summary>
		public static class DefinedTerm_Power
		{
			public const string Description = "DefinedTerm/Power/Description";

			public const string Name = "DefinedTerm/Power/Name";
		}
	}
}
