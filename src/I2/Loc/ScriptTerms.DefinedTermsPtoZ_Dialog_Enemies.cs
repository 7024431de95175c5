/*
 * Holds string constants whose values are slash-separated localization term paths, grouped into
 * nested static classes by their leading path segments. Each value is built from its class name
 * and field name: the class name, with its first underscore turned into a slash, plus a slash and
 * the field name. For example, DefinedTerm_Priority.Name gives "DefinedTerm/Priority/Name". The
 * types share no state and have no call order, because every member is a compile-time constant.
 * Code that uses a field instead of a literal gets a build error for a mistyped field name. A
 * wrong value only shows up where the path is used.
 */
using UnityEngine;
using System;

#pragma warning disable

namespace I2.Loc
{
	public static partial class ScriptTerms
	{
		/// <summary>
		/// Class-name example: "DefinedTerm_Priority" has one underscore, which becomes "/", giving
		/// the prefix "DefinedTerm/Priority". Appending "/Name" gives exactly the string in the
		/// Name field below.
		/// </summary>
		public static class DefinedTerm_Priority
		{
			/// <summary>
			/// Every DefinedTerm_* class holds the same two fields, Description and Name, listed in
			/// that order. Their values differ only in the last path segment.
			/// </summary>
			public const string Description = "DefinedTerm/Priority/Description";
			public const string Name = "DefinedTerm/Priority/Name";
		}
		public static class DefinedTerm_Resonate
		{
			/// <summary>
			/// Because these are const fields, C# copies each value into every assembly that
			/// references it at compile time. After a value changes, the assemblies that use it
			/// must be rebuilt to see the new string.
			/// </summary>
			public const string Description = "DefinedTerm/Resonate/Description";
			public const string Name = "DefinedTerm/Resonate/Name";
		}
		public static class DefinedTerm_Retain
		{
			public const string Description = "DefinedTerm/Retain/Description";
			public const string Name = "DefinedTerm/Retain/Name";
		}
		/// <summary>
		/// RuneInfuse comes before Runefade because the classes are in ordinal order: uppercase "I"
		/// (73) sorts before lowercase "f" (102). A case-insensitive sort would put them the other
		/// way round.
		/// </summary>
		public static class DefinedTerm_RuneInfuse
		{
			public const string Description = "DefinedTerm/RuneInfuse/Description";
			public const string Name = "DefinedTerm/RuneInfuse/Name";
		}
		public static class DefinedTerm_Runefade
		{
			public const string Description = "DefinedTerm/Runefade/Description";
			public const string Name = "DefinedTerm/Runefade/Name";
		}
		public static class DefinedTerm_Runestorm
		{
			public const string Description = "DefinedTerm/Runestorm/Description";
			public const string Name = "DefinedTerm/Runestorm/Name";
		}
		/// <summary>
		/// ShapeInfuse and RuneInfuse share the "Infuse" ending, but their paths differ in the
		/// second segment. As a result, their Description and Name values never collide.
		/// </summary>
		public static class DefinedTerm_ShapeInfuse
		{
			public const string Description = "DefinedTerm/ShapeInfuse/Description";
			public const string Name = "DefinedTerm/ShapeInfuse/Name";
		}
		/// <summary>
		/// Shield and ShieldBoost are separate classes with separate prefixes.
		/// "DefinedTerm/Shield/Name" is not a prefix-match target of "DefinedTerm/ShieldBoost/Name"
		/// in any code shown here, since each path is a whole string.
		/// </summary>
		public static class DefinedTerm_Shield
		{
			public const string Description = "DefinedTerm/Shield/Description";
			public const string Name = "DefinedTerm/Shield/Name";
		}
		public static class DefinedTerm_ShieldBoost
		{
			public const string Description = "DefinedTerm/ShieldBoost/Description";
			public const string Name = "DefinedTerm/ShieldBoost/Name";
		}
		public static class DefinedTerm_SigilRemove
		{
			public const string Description = "DefinedTerm/SigilRemove/Description";
			public const string Name = "DefinedTerm/SigilRemove/Name";
		}
		public static class DefinedTerm_Small
		{
			public const string Description = "DefinedTerm/Small/Description";
			public const string Name = "DefinedTerm/Small/Name";
		}
		public static class DefinedTerm_Spread
		{
			public const string Description = "DefinedTerm/Spread/Description";
			public const string Name = "DefinedTerm/Spread/Name";
		}
		public static class DefinedTerm_StatusFocus
		{
			public const string Description = "DefinedTerm/StatusFocus/Description";
			public const string Name = "DefinedTerm/StatusFocus/Name";
		}
		public static class DefinedTerm_Steadfast
		{
			public const string Description = "DefinedTerm/Steadfast/Description";
			public const string Name = "DefinedTerm/Steadfast/Name";
		}
		public static class DefinedTerm_Transform
		{
			public const string Description = "DefinedTerm/Transform/Description";
			public const string Name = "DefinedTerm/Transform/Name";
		}
		/// <summary>
		/// TurnEnd sorts before TurnStart because "E" comes before "S". This closes the
		/// DefinedTerm_* run, which goes from Priority to TurnStart here.
		/// </summary>
		public static class DefinedTerm_TurnEnd
		{
			public const string Description = "DefinedTerm/TurnEnd/Description";
			public const string Name = "DefinedTerm/TurnEnd/Name";
		}
		public static class DefinedTerm_TurnStart
		{
			public const string Description = "DefinedTerm/TurnStart/Description";
			public const string Name = "DefinedTerm/TurnStart/Name";
		}
		/// <summary>
		/// Unlike the DefinedTerm_* classes, Dialog has no underscore, so its fields sit directly
		/// under the "Dialog/" prefix. The deeper paths "Dialog/FinalBoss/..." and
		/// "Dialog/astralMan_FirstRun/..." live in the separate Dialog_FinalBoss and
		/// Dialog_astralMan_FirstRun classes further down.
		/// </summary>
		public static class Dialog
		{
			/// <summary>
			/// The "_multichar" entry is a separate path, not a variant that is chosen from
			/// "addCard_only" by any code in this class.
			/// </summary>
			public const string addCard_only = "Dialog/addCard_only";
			public const string addCard_only_multichar = "Dialog/addCard_only_multichar";
			/// <summary>
			/// DialogResponses also has a field named addItem_Standard, with the value
			/// "DialogResponses/addItem_Standard". The enclosing class name is what tells the two
			/// apart, so a reference must be qualified to get the right one.
			/// </summary>
			public const string addItem_Standard = "Dialog/addItem_Standard";
			/// <summary>
			/// In the allSoulsGiven_ and allSouls_1_ families, the trailing numbers are just
			/// characters of the path. Nothing here parses them, so getting a sequence such as
			/// allSouls_1_0 to allSouls_1_2 depends on referencing each field by name.
			/// </summary>
			public const string allSoulsGiven_1 = "Dialog/allSoulsGiven_1";
			public const string allSoulsGiven_2 = "Dialog/allSoulsGiven_2";
			public const string allSouls_1_0 = "Dialog/allSouls_1_0";
			public const string allSouls_1_1 = "Dialog/allSouls_1_1";
			public const string allSouls_1_2 = "Dialog/allSouls_1_2";
			public const string astralCard_Standard = "Dialog/astralCard_Standard";
			public const string astralEncounter_alternate = "Dialog/astralEncounter_alternate";
			public const string astralLand_Generic = "Dialog/astralLand_Generic";
			/// <summary>
			/// The digits in the astralMan_ActVictory names are kept verbatim in the values.
			/// ActVictory1 has three entries, ActVictory2 has two, and ActVictory3 has two (3_1_1
			/// and 3_1_2).
			/// </summary>
			public const string astralMan_ActVictory1_1_1 = "Dialog/astralMan_ActVictory1_1_1";
			public const string astralMan_ActVictory1_2_1 = "Dialog/astralMan_ActVictory1_2_1";
			public const string astralMan_ActVictory1_3_1 = "Dialog/astralMan_ActVictory1_3_1";
			public const string astralMan_ActVictory2_1_1 = "Dialog/astralMan_ActVictory2_1_1";
			public const string astralMan_ActVictory2_2_1 = "Dialog/astralMan_ActVictory2_2_1";
			public const string astralMan_ActVictory3_1_1 = "Dialog/astralMan_ActVictory3_1_1";
			public const string astralMan_ActVictory3_1_2 = "Dialog/astralMan_ActVictory3_1_2";
			/// <summary>
			/// The FinalBossDefeated and FinalBossStart entries sit under "Dialog/" itself. The
			/// Dialog_FinalBoss class further down holds the "Dialog/FinalBoss/" paths, so
			/// "astralMan_FinalBossStart_1" and "FinalBoss/BeforeFight1" are unrelated strings.
			/// </summary>
			public const string astralMan_FinalBossDefeated_1 = "Dialog/astralMan_FinalBossDefeated_1";
			public const string astralMan_FinalBossStart_1 = "Dialog/astralMan_FinalBossStart_1";
			public const string astralMan_FinalBossStart_2 = "Dialog/astralMan_FinalBossStart_2";
			public const string astralMan_FinalBossStart_3 = "Dialog/astralMan_FinalBossStart_3";
			public const string astralMan_FinalBossStart_4 = "Dialog/astralMan_FinalBossStart_4";
			/// <summary>
			/// FirstDeath has two entries and FirstWin has three. Each is its own constant, with no
			/// count or array grouping them.
			/// </summary>
			public const string astralMan_FirstDeath1 = "Dialog/astralMan_FirstDeath1";
			public const string astralMan_FirstDeath2 = "Dialog/astralMan_FirstDeath2";
			public const string astralMan_FirstWin1 = "Dialog/astralMan_FirstWin1";
			public const string astralMan_FirstWin2 = "Dialog/astralMan_FirstWin2";
			public const string astralMan_FirstWin3 = "Dialog/astralMan_FirstWin3";
			public const string astralMan_Intro1 = "Dialog/astralMan_Intro1";
			public const string astralMan_Intro2 = "Dialog/astralMan_Intro2";
			public const string astralMan_Intro3 = "Dialog/astralMan_Intro3";
			public const string astralMan_Intro4 = "Dialog/astralMan_Intro4";
			/// <summary>
			/// PlaytestEnd1 to PlaytestEnd3 form a three-entry run. The only thing they share is
			/// the "Dialog/astralMan_PlaytestEnd" prefix in their values.
			/// </summary>
			public const string astralMan_PlaytestEnd1 = "Dialog/astralMan_PlaytestEnd1";
			public const string astralMan_PlaytestEnd2 = "Dialog/astralMan_PlaytestEnd2";
			public const string astralMan_PlaytestEnd3 = "Dialog/astralMan_PlaytestEnd3";
			public const string astralMan_RepeatWin1_1 = "Dialog/astralMan_RepeatWin1_1";
			public const string astralMan_RepeatWin1_2 = "Dialog/astralMan_RepeatWin1_2";
			public const string astralMan_RepeatWinEnd_1 = "Dialog/astralMan_RepeatWinEnd_1";
			public const string astralMan_RepeatWinEnd_2 = "Dialog/astralMan_RepeatWinEnd_2";
			/// <summary>
			/// StartGame has eight numbered entries, StartGame1 to StartGame8. They are listed in
			/// numeric order, which here matches ordinal string order because each number is a
			/// single digit.
			/// </summary>
			public const string astralMan_StartGame1 = "Dialog/astralMan_StartGame1";
			public const string astralMan_StartGame2 = "Dialog/astralMan_StartGame2";
			public const string astralMan_StartGame3 = "Dialog/astralMan_StartGame3";
			public const string astralMan_StartGame4 = "Dialog/astralMan_StartGame4";
			public const string astralMan_StartGame5 = "Dialog/astralMan_StartGame5";
			public const string astralMan_StartGame6 = "Dialog/astralMan_StartGame6";
			public const string astralMan_StartGame7 = "Dialog/astralMan_StartGame7";
			public const string astralMan_StartGame8 = "Dialog/astralMan_StartGame8";
			/// <summary>
			/// The lowercase "act2Enter" and "act3Enter" entries come after StartGame8 because
			/// ordinal order puts every uppercase letter before lowercase "a". That is why they do
			/// not sit next to the ActVictory entries.
			/// </summary>
			public const string astralMan_act2Enter2_1_1 = "Dialog/astralMan_act2Enter2_1_1";
			public const string astralMan_act2Enter2_1_2 = "Dialog/astralMan_act2Enter2_1_2";
			public const string astralMan_act2Enter2_1_3 = "Dialog/astralMan_act2Enter2_1_3";
			public const string astralMan_act3Enter3_1_1 = "Dialog/astralMan_act3Enter3_1_1";
			public const string astralMan_act3Enter3_1_2 = "Dialog/astralMan_act3Enter3_1_2";
			public const string astralMan_act3Enter3_1_3 = "Dialog/astralMan_act3Enter3_1_3";
			/// <summary>
			/// Because bypassedCombat starts with "b", it falls between the astralMan_ and
			/// chainBreak families in ordinal order.
			/// </summary>
			public const string bypassedCombat = "Dialog/bypassedCombat";
			/// <summary>
			/// In the chainBreak family, names with a letter after "chainBreak" come first.
			/// chainBreak_1_1 and chainBreak_1_2 are last because "_" (95) sorts after every
			/// uppercase letter.
			/// </summary>
			public const string chainBreakConfirmedRefuse_1 = "Dialog/chainBreakConfirmedRefuse_1";
			public const string chainBreakLoopFirst_1 = "Dialog/chainBreakLoopFirst_1";
			/// <summary>
			/// chainBreakRandomNoOrb_1 sorts before chainBreakRandom_1 because "N" (78) is less
			/// than "_" (95). The same rule orders the chainBreakRefuseRandom pair.
			/// </summary>
			public const string chainBreakRandomNoOrb_1 = "Dialog/chainBreakRandomNoOrb_1";
			public const string chainBreakRandomNoOrb_2 = "Dialog/chainBreakRandomNoOrb_2";
			public const string chainBreakRandomNoOrb_3 = "Dialog/chainBreakRandomNoOrb_3";
			public const string chainBreakRandom_1 = "Dialog/chainBreakRandom_1";
			public const string chainBreakRandom_2 = "Dialog/chainBreakRandom_2";
			public const string chainBreakRandom_3 = "Dialog/chainBreakRandom_3";
			public const string chainBreakRefuseRandomNoOrb_1 = "Dialog/chainBreakRefuseRandomNoOrb_1";
			public const string chainBreakRefuseRandomNoOrb_2 = "Dialog/chainBreakRefuseRandomNoOrb_2";
			public const string chainBreakRefuseRandomNoOrb_3 = "Dialog/chainBreakRefuseRandomNoOrb_3";
			public const string chainBreakRefuseRandom_1 = "Dialog/chainBreakRefuseRandom_1";
			public const string chainBreakRefuseRandom_2 = "Dialog/chainBreakRefuseRandom_2";
			public const string chainBreakRefuseRandom_3 = "Dialog/chainBreakRefuseRandom_3";
			public const string chainBreak_1_1 = "Dialog/chainBreak_1_1";
			public const string chainBreak_1_2 = "Dialog/chainBreak_1_2";
			public const string duplicateCard_Standard = "Dialog/duplicateCard_Standard";
			/// <summary>
			/// For giveSoulRepeat, Alad and Feld each have one entry, while Tark has two (_1_1 and
			/// _1_2). Code that wants "the" repeat line for Tark has to pick between two paths.
			/// </summary>
			public const string giveSoulRepeat_Alad_1 = "Dialog/giveSoulRepeat_Alad_1";
			public const string giveSoulRepeat_Feld_1 = "Dialog/giveSoulRepeat_Feld_1";
			public const string giveSoulRepeat_Tark_1_1 = "Dialog/giveSoulRepeat_Tark_1_1";
			public const string giveSoulRepeat_Tark_1_2 = "Dialog/giveSoulRepeat_Tark_1_2";
			/// <summary>
			/// giveSoul_ has exactly one entry for each of Alad, Feld and Tark. They sort after
			/// giveSoulRepeat_ because "_" comes after "R".
			/// </summary>
			public const string giveSoul_Alad_1 = "Dialog/giveSoul_Alad_1";
			public const string giveSoul_Feld_1 = "Dialog/giveSoul_Feld_1";
			public const string giveSoul_Tark_1 = "Dialog/giveSoul_Tark_1";
			public const string heal_standardHealing = "Dialog/heal_standardHealing";
			public const string infuse_generic = "Dialog/infuse_generic";
			public const string moonCard_Standard = "Dialog/moonCard_Standard";
			/// <summary>
			/// noSoul_ has two entries each for Alad, Feld and Tark, six paths in all, ordered
			/// first by the name and then by the number.
			/// </summary>
			public const string noSoul_Alad_1 = "Dialog/noSoul_Alad_1";
			public const string noSoul_Alad_2 = "Dialog/noSoul_Alad_2";
			public const string noSoul_Feld_1 = "Dialog/noSoul_Feld_1";
			public const string noSoul_Feld_2 = "Dialog/noSoul_Feld_2";
			public const string noSoul_Tark_1 = "Dialog/noSoul_Tark_1";
			public const string noSoul_Tark_2 = "Dialog/noSoul_Tark_2";
			/// <summary>
			/// The post*Soul1 entries use no underscore before the digit, unlike the giveSoul_ and
			/// noSoul_ families. A path built by string concatenation under one pattern would not
			/// match the others.
			/// </summary>
			public const string postAladSoul1 = "Dialog/postAladSoul1";
			public const string postFeldSoul1 = "Dialog/postFeldSoul1";
			public const string postTarkSoul1 = "Dialog/postTarkSoul1";
			public const string preChainIntro_1 = "Dialog/preChainIntro_1";
			public const string preChainIntro_2 = "Dialog/preChainIntro_2";
			/// <summary>
			/// preChainIntro_Soul_ runs from 2_1 to 5_1, with no Soul_1 entry. These sort after
			/// preChainIntro_2 because "S" comes after "2".
			/// </summary>
			public const string preChainIntro_Soul_2_1 = "Dialog/preChainIntro_Soul_2_1";
			public const string preChainIntro_Soul_3_1 = "Dialog/preChainIntro_Soul_3_1";
			public const string preChainIntro_Soul_4_1 = "Dialog/preChainIntro_Soul_4_1";
			public const string preChainIntro_Soul_5_1 = "Dialog/preChainIntro_Soul_5_1";
			public const string removeCard_only = "Dialog/removeCard_only";
			public const string rune_generic = "Dialog/rune_generic";
			/// <summary>
			/// soulGiven_Generic_ has three entries, numbered 1 to 3.
			/// </summary>
			public const string soulGiven_Generic_1 = "Dialog/soulGiven_Generic_1";
			public const string soulGiven_Generic_2 = "Dialog/soulGiven_Generic_2";
			public const string soulGiven_Generic_3 = "Dialog/soulGiven_Generic_3";
			public const string swapShapes_Standard = "Dialog/swapShapes_Standard";
			public const string upgradeSlots_Standard = "Dialog/upgradeSlots_Standard";
		}
		/// <summary>
		/// DialogResponses repeats several field names from Dialog: addItem_Standard,
		/// infuse_generic, rune_generic and upgradeSlots_Standard. Each has a "DialogResponses/"
		/// value, so the same short name can mean either prefix depending on the qualifying class.
		/// </summary>
		public static class DialogResponses
		{
			/// <summary>
			/// accept_boon with no suffix sorts before its suffixed forms, since a shorter string
			/// that is a prefix of another comes first in ordinal order.
			/// </summary>
			public const string accept_boon = "DialogResponses/accept_boon";
			public const string accept_boon_AstralGem = "DialogResponses/accept_boon_AstralGem";
			public const string accept_boon_MaxHealth = "DialogResponses/accept_boon_MaxHealth";
			public const string accept_boon_MultiCharPack = "DialogResponses/accept_boon_MultiCharPack";
			public const string accept_boon_Pack = "DialogResponses/accept_boon_Pack";
			public const string accept_boon_Rare = "DialogResponses/accept_boon_Rare";
			public const string accept_boon_SlainEnemies = "DialogResponses/accept_boon_SlainEnemies";
			public const string accept_boon_Transform = "DialogResponses/accept_boon_Transform";
			public const string accept_boon_Trash = "DialogResponses/accept_boon_Trash";
			/// <summary>
			/// accept_greater_boon and its variants come after all the accept_boon_ entries because
			/// "g" comes after "b". Artifact appears only among the greater variants, and
			/// AstralGem, MultiCharPack, Pack and SlainEnemies appear only among the plain ones.
			/// </summary>
			public const string accept_greater_boon = "DialogResponses/accept_greater_boon";
			public const string accept_greater_boon_Artifact = "DialogResponses/accept_greater_boon_Artifact";
			public const string accept_greater_boon_MaxHealth = "DialogResponses/accept_greater_boon_MaxHealth";
			public const string accept_greater_boon_Rare = "DialogResponses/accept_greater_boon_Rare";
			public const string accept_greater_boon_Transform = "DialogResponses/accept_greater_boon_Transform";
			public const string accept_greater_boon_Trash = "DialogResponses/accept_greater_boon_Trash";
			/// <summary>
			/// addCard_Moon sorts before addCard_astral and addCard_bypassedCombat because
			/// uppercase "M" comes before every lowercase letter.
			/// </summary>
			public const string addCard = "DialogResponses/addCard";
			public const string addCard_Moon = "DialogResponses/addCard_Moon";
			public const string addCard_astral = "DialogResponses/addCard_astral";
			public const string addCard_bypassedCombat = "DialogResponses/addCard_bypassedCombat";
			public const string addItem = "DialogResponses/addItem";
			public const string addItem_Standard = "DialogResponses/addItem_Standard";
			/// <summary>
			/// The astralMan_ response names follow ordinal order: DemoEnd, EndLevel, Next,
			/// OpenMap, Passive, then the lowercase startFinalBoss last.
			/// </summary>
			public const string astralMan_DemoEnd = "DialogResponses/astralMan_DemoEnd";
			public const string astralMan_EndLevel = "DialogResponses/astralMan_EndLevel";
			public const string astralMan_Next = "DialogResponses/astralMan_Next";
			public const string astralMan_OpenMap = "DialogResponses/astralMan_OpenMap";
			public const string astralMan_Passive = "DialogResponses/astralMan_Passive";
			public const string astralMan_startFinalBoss = "DialogResponses/astralMan_startFinalBoss";
			/// <summary>
			/// chainBreakChoice comes before chain_Refuse because "B" (66) sorts before "_" (95).
			/// The three chain_Refuse* entries are separate paths from Dialog's chainBreakRefuse*
			/// entries.
			/// </summary>
			public const string chainBreakChoice = "DialogResponses/chainBreakChoice";
			public const string chain_Refuse = "DialogResponses/chain_Refuse";
			public const string chain_RefuseAgain = "DialogResponses/chain_RefuseAgain";
			public const string chain_RefuseNoOrb = "DialogResponses/chain_RefuseNoOrb";
			public const string cookEgg = "DialogResponses/cookEgg";
			public const string duplicate_generic = "DialogResponses/duplicate_generic";
			public const string gauntlet_rune = "DialogResponses/gauntlet_rune";
			public const string generic_Accept = "DialogResponses/generic_Accept";
			public const string generic_Skip = "DialogResponses/generic_Skip";
			public const string infuse_generic = "DialogResponses/infuse_generic";
			public const string removeCard = "DialogResponses/removeCard";
			public const string removeCard_astralLand = "DialogResponses/removeCard_astralLand";
			public const string rune_generic = "DialogResponses/rune_generic";
			public const string rune_generic_astralLand = "DialogResponses/rune_generic_astralLand";
			public const string shapeswap_generic = "DialogResponses/shapeswap_generic";
			/// <summary>
			/// standardheal_heal and standardheal_healSmall share the standardheal_heal stem. The
			/// second is not derived from the first.
			/// </summary>
			public const string standardheal_heal = "DialogResponses/standardheal_heal";
			public const string standardheal_healSmall = "DialogResponses/standardheal_healSmall";
			public const string upgradeSlots_Standard = "DialogResponses/upgradeSlots_Standard";
		}
		/// <summary>
		/// The four fields here sit directly under "DialogRewards/". The underscore-named
		/// DialogRewards_* classes that follow add a second segment, such as
		/// "DialogRewards/AddCard/".
		/// </summary>
		public static class DialogRewards
		{
			public const string ChosePackMoonCards = "DialogRewards/ChosePackMoonCards";
			public const string InfuseKeyword = "DialogRewards/InfuseKeyword";
			public const string InfuseKeywordMultiple = "DialogRewards/InfuseKeywordMultiple";
			public const string StartFinalBossFight = "DialogRewards/StartFinalBossFight";
		}
		/// <summary>
		/// AddCard holds ten reward paths. Fixed and FixedMany, and TransformMany and
		/// TransformSingle, differ only in their last segment.
		/// </summary>
		public static class DialogRewards_AddCard
		{
			public const string Choice = "DialogRewards/AddCard/Choice";
			public const string ChoiceGreater = "DialogRewards/AddCard/ChoiceGreater";
			public const string ChoiceRare = "DialogRewards/AddCard/ChoiceRare";
			public const string Draft = "DialogRewards/AddCard/Draft";
			public const string Fixed = "DialogRewards/AddCard/Fixed";
			public const string FixedMany = "DialogRewards/AddCard/FixedMany";
			public const string MulticharPack = "DialogRewards/AddCard/MulticharPack";
			public const string StandardPack = "DialogRewards/AddCard/StandardPack";
			public const string TransformMany = "DialogRewards/AddCard/TransformMany";
			public const string TransformSingle = "DialogRewards/AddCard/TransformSingle";
		}
		/// <summary>
		/// AddMultiRune and AddSingleRune declare the same three field names, Damage, RemoveTile
		/// and Shield. The second path segment keeps their values distinct.
		/// </summary>
		public static class DialogRewards_AddMultiRune
		{
			public const string Damage = "DialogRewards/AddMultiRune/Damage";
			public const string RemoveTile = "DialogRewards/AddMultiRune/RemoveTile";
			public const string Shield = "DialogRewards/AddMultiRune/Shield";
		}
		public static class DialogRewards_AddSingleRune
		{
			public const string Damage = "DialogRewards/AddSingleRune/Damage";
			public const string RemoveTile = "DialogRewards/AddSingleRune/RemoveTile";
			public const string Shield = "DialogRewards/AddSingleRune/Shield";
		}
		public static class DialogRewards_AstralCard
		{
			public const string Standard = "DialogRewards/AstralCard/Standard";
		}
		public static class DialogRewards_Combat
		{
			public const string BypassCombat = "DialogRewards/Combat/BypassCombat";
			public const string LeveledEnemy = "DialogRewards/Combat/LeveledEnemy";
		}
		public static class DialogRewards_CookEgg
		{
			/// <summary>
			/// Stage1 and Stage2 are the only two CookEgg paths shown. The stage number is part of
			/// the field name, not a parameter.
			/// </summary>
			public const string Stage1 = "DialogRewards/CookEgg/Stage1";
			public const string Stage2 = "DialogRewards/CookEgg/Stage2";
		}
		public static class DialogRewards_DuplicateCard
		{
			public const string Standard = "DialogRewards/DuplicateCard/Standard";
		}
		public static class DialogRewards_GainGem
		{
			public const string Single = "DialogRewards/GainGem/Single";
		}
		/// <summary>
		/// GainHealth has Current, CurrentMax and Max, while LoseHealth has only Current and Max.
		/// There is no "LoseHealth/CurrentMax" path here to mirror it.
		/// </summary>
		public static class DialogRewards_GainHealth
		{
			public const string Current = "DialogRewards/GainHealth/Current";
			public const string CurrentMax = "DialogRewards/GainHealth/CurrentMax";
			public const string Max = "DialogRewards/GainHealth/Max";
		}
		public static class DialogRewards_Item
		{
			/// <summary>
			/// FromTwo and Standard are two separate item reward paths, listed alphabetically.
			/// </summary>
			public const string FromTwo = "DialogRewards/Item/FromTwo";
			public const string Standard = "DialogRewards/Item/Standard";
		}
		public static class DialogRewards_LoseHealth
		{
			public const string Current = "DialogRewards/LoseHealth/Current";
			public const string Max = "DialogRewards/LoseHealth/Max";
		}
		/// <summary>
		/// Many and Single give two RemoveCard paths. ReplaceCard has only All, and
		/// UpgradeCardSlots has only Many.
		/// </summary>
		public static class DialogRewards_RemoveCard
		{
			public const string Many = "DialogRewards/RemoveCard/Many";
			public const string Single = "DialogRewards/RemoveCard/Single";
		}
		public static class DialogRewards_ReplaceCard
		{
			public const string All = "DialogRewards/ReplaceCard/All";
		}
		public static class DialogRewards_SwapShapes
		{
			/// <summary>
			/// SwapShapes has one path, Standard, so the class acts only as the
			/// "DialogRewards/SwapShapes" prefix holder.
			/// </summary>
			public const string Standard = "DialogRewards/SwapShapes/Standard";
		}
		public static class DialogRewards_UpgradeCardSlots
		{
			public const string Many = "DialogRewards/UpgradeCardSlots/Many";
		}
		/// <summary>
		/// Dialog_FinalBoss comes after every DialogRewards_* class because "R" sorts before "_".
		/// Its first underscore becomes "/", giving the values the prefix "Dialog/FinalBoss/".
		/// </summary>
		public static class Dialog_FinalBoss
		{
			/// <summary>
			/// The FinalBoss entries are numbered runs: BeforeAttack 1–3, BeforeFight 1–3,
			/// BeforeMoons 1–2 and CardSteal 1–2. HandKilled 1–3 and HandTransition 1–4 follow,
			/// with PlayerLoss 1–6 at the end.
			/// </summary>
			public const string BeforeAttack1 = "Dialog/FinalBoss/BeforeAttack1";
			public const string BeforeAttack2 = "Dialog/FinalBoss/BeforeAttack2";
			public const string BeforeAttack3 = "Dialog/FinalBoss/BeforeAttack3";
			public const string BeforeFight1 = "Dialog/FinalBoss/BeforeFight1";
			public const string BeforeFight2 = "Dialog/FinalBoss/BeforeFight2";
			public const string BeforeFight3 = "Dialog/FinalBoss/BeforeFight3";
			public const string BeforeMoons1 = "Dialog/FinalBoss/BeforeMoons1";
			public const string BeforeMoons2 = "Dialog/FinalBoss/BeforeMoons2";
			public const string CardSteal1 = "Dialog/FinalBoss/CardSteal1";
			public const string CardSteal2 = "Dialog/FinalBoss/CardSteal2";
			public const string HandKilled1 = "Dialog/FinalBoss/HandKilled1";
			public const string HandKilled2 = "Dialog/FinalBoss/HandKilled2";
			public const string HandKilled3 = "Dialog/FinalBoss/HandKilled3";
			public const string HandTransition1 = "Dialog/FinalBoss/HandTransition1";
			public const string HandTransition2 = "Dialog/FinalBoss/HandTransition2";
			public const string HandTransition3 = "Dialog/FinalBoss/HandTransition3";
			public const string HandTransition4 = "Dialog/FinalBoss/HandTransition4";
			public const string PlayerLoss1 = "Dialog/FinalBoss/PlayerLoss1";
			public const string PlayerLoss2 = "Dialog/FinalBoss/PlayerLoss2";
			public const string PlayerLoss3 = "Dialog/FinalBoss/PlayerLoss3";
			public const string PlayerLoss4 = "Dialog/FinalBoss/PlayerLoss4";
			public const string PlayerLoss5 = "Dialog/FinalBoss/PlayerLoss5";
			public const string PlayerLoss6 = "Dialog/FinalBoss/PlayerLoss6";
		}
		/// <summary>
		/// Only the first underscore in "Dialog_astralMan_FirstRun" becomes a slash. The value is
		/// therefore "Dialog/astralMan_FirstRun/Aladara1", and the underscore inside
		/// astralMan_FirstRun stays as it is.
		/// </summary>
		public static class Dialog_astralMan_FirstRun
		{
			public const string Aladara1 = "Dialog/astralMan_FirstRun/Aladara1";
			public const string Aladara2 = "Dialog/astralMan_FirstRun/Aladara2";
			public const string Tark1 = "Dialog/astralMan_FirstRun/Tark1";
			public const string Tark2 = "Dialog/astralMan_FirstRun/Tark2";
		}
		/// <summary>
		/// Each Enemies_* class holds just one Name field, unlike the DefinedTerm_* classes, which
		/// also carry Description. The prefix is "Enemies/" plus everything after the first
		/// underscore.
		/// </summary>
		public static class Enemies_act3_boss
		{
			public const string Name = "Enemies/act3_boss/Name";
		}
		public static class Enemies_act3_boss_alternate
		{
			public const string Name = "Enemies/act3_boss_alternate/Name";
		}
		/// <summary>
		/// act3_boss, act3_boss_alternate and act3_boss_alternate_phase2 are three independent
		/// paths. Nothing here links a phase to its base enemy except the shared text.
		/// </summary>
		public static class Enemies_act3_boss_alternate_phase2
		{
			public const string Name = "Enemies/act3_boss_alternate_phase2/Name";
		}
		public static class Enemies_act3_cardEater
		{
			public const string Name = "Enemies/act3_cardEater/Name";
		}
		public static class Enemies_act3_cardEater_Totem
		{
			public const string Name = "Enemies/act3_cardEater_Totem/Name";
		}
		public static class Enemies_act3_ophanim
		{
			public const string Name = "Enemies/act3_ophanim/Name";
		}
		public static class Enemies_act3_pebbleShield
		{
			public const string Name = "Enemies/act3_pebbleShield/Name";
		}
		/// <summary>
		/// The slime classes sort by digit, then by the L or R suffix. act3_slime3Size has no side
		/// letter, unlike the 1 and 2 sizes.
		/// </summary>
		public static class Enemies_act3_slime1SizeL
		{
			public const string Name = "Enemies/act3_slime1SizeL/Name";
		}
		public static class Enemies_act3_slime1SizeR
		{
			public const string Name = "Enemies/act3_slime1SizeR/Name";
		}
		public static class Enemies_act3_slime2SizeL
		{
			public const string Name = "Enemies/act3_slime2SizeL/Name";
		}
		public static class Enemies_act3_slime2SizeR
		{
			public const string Name = "Enemies/act3_slime2SizeR/Name";
		}
		public static class Enemies_act3_slime3Size
		{
			public const string Name = "Enemies/act3_slime3Size/Name";
		}
		public static class Enemies_act4_boss
		{
			public const string Name = "Enemies/act4_boss/Name";
		}
		public static class Enemies_act4_boss_alternate
		{
			public const string Name = "Enemies/act4_boss_alternate/Name";
		}
		/// <summary>
		/// The act4 boss hands come in six classes: L and R, each with a plain, an _Alt and a
		/// _phase2 form. _Alt sorts before _phase2 because "A" comes before "p".
		/// </summary>
		public static class Enemies_act4_boss_hand_L
		{
			public const string Name = "Enemies/act4_boss_hand_L/Name";
		}
		public static class Enemies_act4_boss_hand_L_Alt
		{
			public const string Name = "Enemies/act4_boss_hand_L_Alt/Name";
		}
		public static class Enemies_act4_boss_hand_L_phase2
		{
			public const string Name = "Enemies/act4_boss_hand_L_phase2/Name";
		}
		public static class Enemies_act4_boss_hand_R
		{
			public const string Name = "Enemies/act4_boss_hand_R/Name";
		}
		public static class Enemies_act4_boss_hand_R_Alt
		{
			public const string Name = "Enemies/act4_boss_hand_R_Alt/Name";
		}
		public static class Enemies_act4_boss_hand_R_phase2
		{
			public const string Name = "Enemies/act4_boss_hand_R_phase2/Name";
		}
		public static class Enemies_boss_Act1
		{
			public const string Name = "Enemies/boss_Act1/Name";
		}
		/// <summary>
		/// boss_Act1_moon1 and boss_Act1_moon2 sort after boss_Act1 because the shorter path is a
		/// prefix of the longer ones.
		/// </summary>
		public static class Enemies_boss_Act1_moon1
		{
			public const string Name = "Enemies/boss_Act1_moon1/Name";
		}
		public static class Enemies_boss_Act1_moon2
		{
			public const string Name = "Enemies/boss_Act1_moon2/Name";
		}
		public static class Enemies_boss_Act2
		{
			public const string Name = "Enemies/boss_Act2/Name";
		}
		public static class Enemies_boss_Act2_ally
		{
			public const string Name = "Enemies/boss_Act2_ally/Name";
		}
		/// <summary>
		/// The four boss_Act3_ally classes pair a behaviour name with an L or R side. Their class
		/// names and values are spelled identically, so a class rename that leaves the value alone
		/// still matches the stored path.
		/// </summary>
		public static class Enemies_boss_Act3_ally_rushdownL
		{
			public const string Name = "Enemies/boss_Act3_ally_rushdownL/Name";
		}
		public static class Enemies_boss_Act3_ally_rushdownR
		{
			public const string Name = "Enemies/boss_Act3_ally_rushdownR/Name";
		}
		public static class Enemies_boss_Act3_ally_timepresureL
		{
			public const string Name = "Enemies/boss_Act3_ally_timepresureL/Name";
		}
		public static class Enemies_boss_Act3_ally_timepresureR
		{
			public const string Name = "Enemies/boss_Act3_ally_timepresureR/Name";
		}
		public static class Enemies_buffallies_Strength_Medium_Rally
		{
			public const string Name = "Enemies/buffallies_Strength_Medium_Rally/Name";
		}
		/// <summary>
		/// Some enemy paths repeat "enemy_" inside the value, as in
		/// "Enemies/enemy_act3_weakenFromDamageTaken/Name". The class name keeps both words as
		/// well.
		/// </summary>
		public static class Enemies_enemy_act3_weakenFromDamageTaken
		{
			public const string Name = "Enemies/enemy_act3_weakenFromDamageTaken/Name";
		}
		public static class Enemies_enemy_cardGiver_priority_directDamage
		{
			public const string Name = "Enemies/enemy_cardGiver_priority_directDamage/Name";
		}
		/// <summary>
		/// This class's value extends the previous one with "_cardFirst". The two stay distinct
		/// full paths.
		/// </summary>
		public static class Enemies_enemy_cardGiver_priority_directDamage_cardFirst
		{
			public const string Name = "Enemies/enemy_cardGiver_priority_directDamage_cardFirst/Name";
		}
		public static class Enemies_enemy_fullBoard_shieldToAttack
		{
			public const string Name = "Enemies/enemy_fullBoard_shieldToAttack/Name";
		}
		public static class Enemies_enemy_mending_placercloggereternal
		{
			public const string Name = "Enemies/enemy_mending_placercloggereternal/Name";
		}
		public static class Enemies_enemy_rallytotem
		{
			public const string Name = "Enemies/enemy_rallytotem/Name";
		}
		public static class Enemies_enemy_spawner_rallytotem
		{
			public const string Name = "Enemies/enemy_spawner_rallytotem/Name";
		}
		public static class Enemies_enemy_special_cardRuiner
		{
			public const string Name = "Enemies/enemy_special_cardRuiner/Name";
		}
		public static class Enemies_enemy_special_countdown
		{
			public const string Name = "Enemies/enemy_special_countdown/Name";
		}
		public static class Enemies_enemy_special_demonicOffer
		{
			public const string Name = "Enemies/enemy_special_demonicOffer/Name";
		}
		public static class Enemies_enemy_special_giveBoardCloggingCard
		{
			public const string Name = "Enemies/enemy_special_giveBoardCloggingCard/Name";
		}
		public static class Enemies_enemy_special_mustPlaceGiver
		{
			public const string Name = "Enemies/enemy_special_mustPlaceGiver/Name";
		}
		public static class Enemies_enemy_special_shapeRandomizer
		{
			public const string Name = "Enemies/enemy_special_shapeRandomizer/Name";
		}
		public static class Enemies_giantSpider
		{
			public const string Name = "Enemies/giantSpider/Name";
		}
		public static class Enemies_healerTank_healer
		{
			public const string Name = "Enemies/healerTank_healer/Name";
		}
		public static class Enemies_healerTank_tank
		{
			public const string Name = "Enemies/healerTank_tank/Name";
		}
		public static class Enemies_impervious_gainStrength
		{
			public const string Name = "Enemies/impervious_gainStrength/Name";
		}
		public static class Enemies_loseGhost
		{
			public const string Name = "Enemies/loseGhost/Name";
		}
		public static class Enemies_multihit_Medium
		{
			public const string Name = "Enemies/multihit_Medium/Name";
		}
		public static class Enemies_multihit_Small
		{
			public const string Name = "Enemies/multihit_Small/Name";
		}
		/// <summary>
		/// placerFull_GivePersist_Medium sorts before placerFull_giveLock_Medium because uppercase
		/// "G" comes before lowercase "g".
		/// </summary>
		public static class Enemies_placerFull_GivePersist_Medium
		{
			public const string Name = "Enemies/placerFull_GivePersist_Medium/Name";
		}
		public static class Enemies_placerFull_giveLock_Medium
		{
			public const string Name = "Enemies/placerFull_giveLock_Medium/Name";
		}
		/// <summary>
		/// The giveLock_Medium family has three classes: the plain one and the _Fighter and _Locker
		/// variants. Each has its own "Enemies/.../Name" path.
		/// </summary>
		public static class Enemies_placerFull_giveLock_Medium_Fighter
		{
			public const string Name = "Enemies/placerFull_giveLock_Medium_Fighter/Name";
		}
		public static class Enemies_placerFull_giveLock_Medium_Locker
		{
			public const string Name = "Enemies/placerFull_giveLock_Medium_Locker/Name";
		}
		public static class Enemies_placerFull_giveStrength
		{
			public const string Name = "Enemies/placerFull_giveStrength/Name";
		}
		public static class Enemies_placerFull_infuseWithShape_Medium
		{
			public const string Name = "Enemies/placerFull_infuseWithShape_Medium/Name";
		}
		public static class Enemies_placerFull_spreadOverlapping_Medium
		{
			public const string Name = "Enemies/placerFull_spreadOverlapping_Medium/Name";
		}
		/// <summary>
		/// Every placer_ class comes after all placerFull_ classes because "F" (70) sorts before
		/// "_" (95).
		/// </summary>
		public static class Enemies_placer_antishield_small
		{
			public const string Name = "Enemies/placer_antishield_small/Name";
		}
		public static class Enemies_placer_blocker_sizeIncreasing
		{
			public const string Name = "Enemies/placer_blocker_sizeIncreasing/Name";
		}
		public static class Enemies_placer_blocker_small
		{
			public const string Name = "Enemies/placer_blocker_small/Name";
		}
		public static class Enemies_placer_blocker_spreading
		{
			public const string Name = "Enemies/placer_blocker_spreading/Name";
		}
		public static class Enemies_placer_centerRemoval
		{
			public const string Name = "Enemies/placer_centerRemoval/Name";
		}
		public static class Enemies_placer_clogger_medium
		{
			public const string Name = "Enemies/placer_clogger_medium/Name";
		}
		public static class Enemies_placer_clogger_small
		{
			public const string Name = "Enemies/placer_clogger_small/Name";
		}
		public static class Enemies_placer_debuffCardAttack_Medium
		{
			public const string Name = "Enemies/placer_debuffCardAttack_Medium/Name";
		}
		public static class Enemies_placer_decayPause_Medium
		{
			public const string Name = "Enemies/placer_decayPause_Medium/Name";
		}
		/// <summary>
		/// directDamage_overlap_small sorts before directDamage_small because "o" comes before "s".
		/// Both are separate paths.
		/// </summary>
		public static class Enemies_placer_directDamage_overlap_small
		{
			public const string Name = "Enemies/placer_directDamage_overlap_small/Name";
		}
		public static class Enemies_placer_directDamage_small
		{
			public const string Name = "Enemies/placer_directDamage_small/Name";
		}
		public static class Enemies_placer_spreadDiscard_Medium
		{
			public const string Name = "Enemies/placer_spreadDiscard_Medium/Name";
		}
		public static class Enemies_runeEater
		{
			public const string Name = "Enemies/runeEater/Name";
		}
		/// <summary>
		/// The selfBuff_strength classes are ordered medium, small, verySmall. That is ordinal
		/// order, not order of size.
		/// </summary>
		public static class Enemies_selfBuff_strength_medium
		{
			public const string Name = "Enemies/selfBuff_strength_medium/Name";
		}
		public static class Enemies_selfBuff_strength_small
		{
			public const string Name = "Enemies/selfBuff_strength_small/Name";
		}
		public static class Enemies_selfBuff_strength_verySmall
		{
			public const string Name = "Enemies/selfBuff_strength_verySmall/Name";
		}
		public static class Enemies_simpleSmall
		{
			public const string Name = "Enemies/simpleSmall/Name";
		}
		public static class Enemies_smallImpervious
		{
			public const string Name = "Enemies/smallImpervious/Name";
		}
		public static class Enemies_timeBomb
		{
			/// <summary>
			/// The last classes, timeBomb and tutorial, follow the same single-Name pattern as
			/// every other Enemies_* class.
			/// </summary>
			public const string Name = "Enemies/timeBomb/Name";
		}
		public static class Enemies_tutorial
		{
			public const string Name = "Enemies/tutorial/Name";
		}
	}
}

#pragma warning restore
