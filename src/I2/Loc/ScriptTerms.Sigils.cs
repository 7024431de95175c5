/*
 * Defines string constants that name localization terms in the "Sigils" group, so other code can
 * refer to a term through a C# identifier that the compiler checks, instead of through a raw
 * string literal. Each value shown is the text "Sigils/" followed by exactly the constant's own
 * identifier, so the identifier and the key stay in step. The nested static class holds only these
 * constants. It has no state and no methods, no call order is required, and reading a constant has
 * no side effect. A maintainer adds or renames a term by editing one line here and the matching
 * entry in the localization data.
 */
using I2.Loc;

namespace I2.Loc
{
	public static partial class ScriptTerms
	{
		/// <summary>
		/// A static class cannot be instantiated or inherited, so members are reached only as
		/// ScriptTerms.Sigils.&lt;identifier&gt;. Nesting adds that extra qualifier, which keeps
		/// these keys apart from any other term group that uses the same short identifiers.
		/// </summary>
		public static class Sigils
		{
			/// <summary>
			/// A const string is inlined into each call site at compile time.
			/// ScriptTerms.Sigils.CardPack_Astral_Default compiles to the literal
			/// "Sigils/CardPack_Astral_Default" in the calling assembly. A changed value therefore
			/// reaches only assemblies rebuilt against this one. A renamed identifier makes every
			/// caller fail to compile, which exposes each use at once.
			/// </summary>
			public const string CardPack_Astral_Default = "Sigils/CardPack_Astral_Default";
			public const string CardPack_Astral_Moon = "Sigils/CardPack_Astral_Moon";
			public const string CardPack_Burn_Bleed = "Sigils/CardPack_Burn_Bleed";
			public const string CardPack_Burn_BurnPack = "Sigils/CardPack_Burn_BurnPack";
			public const string CardPack_Burn_GrabBag = "Sigils/CardPack_Burn_GrabBag";
			public const string CardPack_Burn_GrabBag_MegaUpgraded = "Sigils/CardPack_Burn_GrabBag_MegaUpgraded";
			public const string CardPack_Burn_GrabBag_Rarity = "Sigils/CardPack_Burn_GrabBag_Rarity";
			public const string CardPack_Burn_GrabBag_Upgraded = "Sigils/CardPack_Burn_GrabBag_Upgraded";
			public const string CardPack_Burn_Small = "Sigils/CardPack_Burn_Small";
			public const string CardPack_Burn_Utility = "Sigils/CardPack_Burn_Utility";
			/// <summary>
			/// Each suffix here (_GrabBag, _GrabBag_Rarity, _GrabBag_Upgraded,
			/// _GrabBag_MegaUpgraded) is a separate key. Nothing in this class maps one variant to
			/// another or falls back to a base key, so each needs its own entry in the localization
			/// data. The Astral pack set has two keys, Burn has eight, Glass has nine and Persist
			/// has eight.
			/// </summary>
			public const string CardPack_Glass_Bleed = "Sigils/CardPack_Glass_Bleed";
			public const string CardPack_Glass_Exhile = "Sigils/CardPack_Glass_Exhile";
			public const string CardPack_Glass_Glass_Alternate = "Sigils/CardPack_Glass_Glass_Alternate";
			public const string CardPack_Glass_GrabBag = "Sigils/CardPack_Glass_GrabBag";
			public const string CardPack_Glass_GrabBag_MegaUpgraded = "Sigils/CardPack_Glass_GrabBag_MegaUpgraded";
			public const string CardPack_Glass_GrabBag_Rarity = "Sigils/CardPack_Glass_GrabBag_Rarity";
			public const string CardPack_Glass_GrabBag_Upgraded = "Sigils/CardPack_Glass_GrabBag_Upgraded";
			public const string CardPack_Glass_Rune = "Sigils/CardPack_Glass_Rune";
			public const string CardPack_Glass_Utility = "Sigils/CardPack_Glass_Utility";
			/// <summary>
			/// The four GrabBag keys appear in the same order for Burn, Glass and Persist.
			/// "GrabBag" sorts before "GrabBag_MegaUpgraded" because a string that is a prefix of
			/// another comes first. The remaining three follow as '_M' &lt; '_R' &lt; '_U'.
			/// </summary>
			public const string CardPack_Persist_CardDraw = "Sigils/CardPack_Persist_CardDraw";
			public const string CardPack_Persist_GrabBag = "Sigils/CardPack_Persist_GrabBag";
			public const string CardPack_Persist_GrabBag_MegaUpgraded = "Sigils/CardPack_Persist_GrabBag_MegaUpgraded";
			public const string CardPack_Persist_GrabBag_Rarity = "Sigils/CardPack_Persist_GrabBag_Rarity";
			public const string CardPack_Persist_GrabBag_Upgraded = "Sigils/CardPack_Persist_GrabBag_Upgraded";
			public const string CardPack_Persist_Multistrike = "Sigils/CardPack_Persist_Multistrike";
			public const string CardPack_Persist_TurnStart = "Sigils/CardPack_Persist_TurnStart";
			public const string CardPack_Persist_Utility = "Sigils/CardPack_Persist_Utility";
			/// <summary>
			/// Within Boss1, "Moon_Strength" sorts before "MoonsHeart" because the character after
			/// "Moon" is '_' (0x5F) in one and 's' (0x73) in the other. Uppercase letters and '_'
			/// therefore decide placement by code point, not alphabetically.
			/// </summary>
			public const string EnemySigil_Boss1_CoverOrDamage_Big = "Sigils/EnemySigil_Boss1_CoverOrDamage_Big";
			public const string EnemySigil_Boss1_CoverOrDamage_Small_1 = "Sigils/EnemySigil_Boss1_CoverOrDamage_Small_1";
			public const string EnemySigil_Boss1_Moon_Discard = "Sigils/EnemySigil_Boss1_Moon_Discard";
			public const string EnemySigil_Boss1_Moon_GivenCard = "Sigils/EnemySigil_Boss1_Moon_GivenCard";
			public const string EnemySigil_Boss1_Moon_Strength = "Sigils/EnemySigil_Boss1_Moon_Strength";
			public const string EnemySigil_Boss1_MoonsHeart = "Sigils/EnemySigil_Boss1_MoonsHeart";
			public const string EnemySigil_Boss1_SpreadForever = "Sigils/EnemySigil_Boss1_SpreadForever";
			public const string EnemySigil_Boss1_SpreadOnPlay = "Sigils/EnemySigil_Boss1_SpreadOnPlay";
			/// <summary>
			/// The Boss2 keys follow all Boss1 keys because '2' has a higher code point than '1'.
			/// Identifiers are case-sensitive, so "EnemySigil_" here and "enemySigil_" at the later
			/// entries are different prefixes. They sit far apart in this list, and a search for an
			/// enemy sigil key should check both spellings.
			/// </summary>
			public const string EnemySigil_Boss2_BoardRotation = "Sigils/EnemySigil_Boss2_BoardRotation";
			public const string EnemySigil_Boss2_CoverOrDamage_Full = "Sigils/EnemySigil_Boss2_CoverOrDamage_Full";
			public const string EnemySigil_Boss2_FullCover = "Sigils/EnemySigil_Boss2_FullCover";
			public const string EnemySigil_Boss2_GiveDecay = "Sigils/EnemySigil_Boss2_GiveDecay";
			/// <summary>
			/// The whole list runs in ordinal (code point) order. Every identifier that starts with
			/// an uppercase letter therefore comes before every lowercase one: 'C' (0x43) and 'E'
			/// (0x45) sort below 'a' (0x61). Field order has no runtime effect on const members,
			/// but keeping this order tells a maintainer where a new entry belongs.
			/// </summary>
			public const string accumulatorShard = "Sigils/accumulatorShard";
			public const string acuminate = "Sigils/acuminate";
			public const string aftershock = "Sigils/aftershock";
			public const string agonyOfFire = "Sigils/agonyOfFire";
			public const string amplify = "Sigils/amplify";
			public const string amplimancy = "Sigils/amplimancy";
			public const string annihilate = "Sigils/annihilate";
			public const string apathy = "Sigils/apathy";
			public const string apocalypseCharm = "Sigils/apocalypseCharm";
			public const string armorOfRhukos = "Sigils/armorOfRhukos";
			public const string ascend = "Sigils/ascend";
			public const string ashenBlaze = "Sigils/ashenBlaze";
			public const string ashenBurst = "Sigils/ashenBurst";
			public const string ashenCharm = "Sigils/ashenCharm";
			public const string ashenMettle = "Sigils/ashenMettle";
			public const string ashenScar = "Sigils/ashenScar";
			/// <summary>
			/// Each astral_ key keeps the prefix as part of its text, and a lookup needs the whole
			/// string. "Sigils/astral_seal" and "Sigils/seal" would be different terms. The thirty
			/// astral_ entries are sorted by what follows the prefix.
			/// </summary>
			public const string astral_anticipate = "Sigils/astral_anticipate";
			public const string astral_consecrate = "Sigils/astral_consecrate";
			public const string astral_contagion = "Sigils/astral_contagion";
			public const string astral_dustwinnow = "Sigils/astral_dustwinnow";
			public const string astral_fadingDefense = "Sigils/astral_fadingDefense";
			public const string astral_fadingInsight = "Sigils/astral_fadingInsight";
			public const string astral_fadingResolve = "Sigils/astral_fadingResolve";
			public const string astral_fadingVengeance = "Sigils/astral_fadingVengeance";
			public const string astral_gemBurst = "Sigils/astral_gemBurst";
			public const string astral_harness = "Sigils/astral_harness";
			public const string astral_hisEmbrace = "Sigils/astral_hisEmbrace";
			public const string astral_inspirit = "Sigils/astral_inspirit";
			public const string astral_mirisWhisper = "Sigils/astral_mirisWhisper";
			public const string astral_omniform = "Sigils/astral_omniform";
			public const string astral_pactBlessing = "Sigils/astral_pactBlessing";
			public const string astral_pactWard = "Sigils/astral_pactWard";
			public const string astral_peerWithin = "Sigils/astral_peerWithin";
			public const string astral_reiterate = "Sigils/astral_reiterate";
			public const string astral_rhukosTouch = "Sigils/astral_rhukosTouch";
			public const string astral_seal = "Sigils/astral_seal";
			public const string astral_seize = "Sigils/astral_seize";
			public const string astral_sigilwrightsSkill = "Sigils/astral_sigilwrightsSkill";
			public const string astral_siphon = "Sigils/astral_siphon";
			public const string astral_starFracture = "Sigils/astral_starFracture";
			public const string astral_starShadow = "Sigils/astral_starShadow";
			public const string astral_theMark = "Sigils/astral_theMark";
			public const string astral_trickstersMettle = "Sigils/astral_trickstersMettle";
			public const string astral_vacillate = "Sigils/astral_vacillate";
			public const string astral_void = "Sigils/astral_void";
			public const string astral_wither = "Sigils/astral_wither";
			public const string augment = "Sigils/augment";
			/// <summary>
			/// The bane_ keys are five plain strings like the rest. The segment after the
			/// underscore is part of the key and has no separate meaning in this class.
			/// </summary>
			public const string bane_deadCard = "Sigils/bane_deadCard";
			public const string bane_duplicatorClogger = "Sigils/bane_duplicatorClogger";
			public const string bane_exalted = "Sigils/bane_exalted";
			public const string bane_spreader = "Sigils/bane_spreader";
			public const string bane_strength = "Sigils/bane_strength";
			public const string barbedBucker = "Sigils/barbedBucker";
			public const string barrageOfStars = "Sigils/barrageOfStars";
			public const string barrierShard = "Sigils/barrierShard";
			public const string bloodfield = "Sigils/bloodfield";
			public const string bloodspill = "Sigils/bloodspill";
			public const string bloodstone = "Sigils/bloodstone";
			public const string bloodstoneRitual = "Sigils/bloodstoneRitual";
			public const string bloodstorm = "Sigils/bloodstorm";
			public const string bulwark = "Sigils/bulwark";
			public const string cauterize = "Sigils/cauterize";
			public const string charge = "Sigils/charge";
			/// <summary>
			/// Each _phase2 key sorts directly after its base key because the base key is a prefix
			/// of it. The two stay separate terms: "Sigils/cheat_bossGrowCard_phase2" does not
			/// resolve through "Sigils/cheat_bossGrowCard".
			/// </summary>
			public const string cheat_bossGrowCard = "Sigils/cheat_bossGrowCard";
			public const string cheat_bossGrowCard_phase2 = "Sigils/cheat_bossGrowCard_phase2";
			public const string cheat_goatBlood = "Sigils/cheat_goatBlood";
			public const string cheat_triggerBossSpiral = "Sigils/cheat_triggerBossSpiral";
			public const string cheat_triggerBossSpiral_phase2 = "Sigils/cheat_triggerBossSpiral_phase2";
			public const string cinderScrying = "Sigils/cinderScrying";
			public const string clarity = "Sigils/clarity";
			public const string cleave = "Sigils/cleave";
			public const string condemn = "Sigils/condemn";
			public const string conduitShard = "Sigils/conduitShard";
			public const string contingency = "Sigils/contingency";
			public const string convergence = "Sigils/convergence";
			public const string crescendo = "Sigils/crescendo";
			public const string crystallize = "Sigils/crystallize";
			public const string culminate = "Sigils/culminate";
			public const string curioShard = "Sigils/curioShard";
			public const string curiosity = "Sigils/curiosity";
			/// <summary>
			/// The five curse_ keys, like every entry, are built as "Sigils/" plus the identifier.
			/// Deleting one of these constants makes each caller that uses it fail to compile.
			/// Deleting the localization entry instead breaks nothing at compile time.
			/// </summary>
			public const string curse_cover = "Sigils/curse_cover";
			public const string curse_deadCard = "Sigils/curse_deadCard";
			public const string curse_decay = "Sigils/curse_decay";
			public const string curse_innate = "Sigils/curse_innate";
			public const string curse_useless = "Sigils/curse_useless";
			public const string darkOmens = "Sigils/darkOmens";
			public const string darkResonance = "Sigils/darkResonance";
			public const string darkstarReckoning = "Sigils/darkstarReckoning";
			public const string decree = "Sigils/decree";
			public const string deemWorthy = "Sigils/deemWorthy";
			public const string delve = "Sigils/delve";
			public const string deteriorate = "Sigils/deteriorate";
			public const string diminish = "Sigils/diminish";
			public const string discovery = "Sigils/discovery";
			public const string disperse = "Sigils/disperse";
			public const string dissipate = "Sigils/dissipate";
			public const string dragonSight = "Sigils/dragonSight";
			public const string drainStrength = "Sigils/drainStrength";
			public const string echostorm = "Sigils/echostorm";
			public const string emberStorm = "Sigils/emberStorm";
			public const string embrittle = "Sigils/embrittle";
			public const string endeavor = "Sigils/endeavor";
			/// <summary>
			/// These enemySigil_ keys come before the enemy_ keys because after "enemy" the
			/// characters 'S' (0x53) and '_' (0x5F) are compared. They are still separate from the
			/// capitalized EnemySigil_ group near the top.
			/// </summary>
			public const string enemySigil_directDamage_small_overlap = "Sigils/enemySigil_directDamage_small_overlap";
			public const string enemySigil_fullBoard_loseGhost = "Sigils/enemySigil_fullBoard_loseGhost";
			public const string enemySigil_fullBoard_shieldToAttackRune = "Sigils/enemySigil_fullBoard_shieldToAttackRune";
			public const string enemySigil_priority_directDamage = "Sigils/enemySigil_priority_directDamage";
			/// <summary>
			/// In the enemy_act3boss keys, "expandedFill_Damage", "_Exhaust" and "_Runefade" sort
			/// by their last segment ('D' &lt; 'E' &lt; 'R'). They come before "gateFragment2"
			/// because uppercase-free segments are then compared letter by letter from 'e' onward.
			/// </summary>
			public const string enemy_act3boss_expandedFill_Damage = "Sigils/enemy_act3boss_expandedFill_Damage";
			public const string enemy_act3boss_expandedFill_Exhaust = "Sigils/enemy_act3boss_expandedFill_Exhaust";
			public const string enemy_act3boss_expandedFill_Runefade = "Sigils/enemy_act3boss_expandedFill_Runefade";
			public const string enemy_act3boss_gateFragment2 = "Sigils/enemy_act3boss_gateFragment2";
			public const string enemy_act3boss_givenCard = "Sigils/enemy_act3boss_givenCard";
			public const string enemy_act3boss_givenCard_Alt = "Sigils/enemy_act3boss_givenCard_Alt";
			public const string enemy_act3boss_midplacement = "Sigils/enemy_act3boss_midplacement";
			public const string enemy_act3boss_region1Blocker = "Sigils/enemy_act3boss_region1Blocker";
			public const string enemy_act3boss_region3Blocker = "Sigils/enemy_act3boss_region3Blocker";
			public const string enemy_act3boss_singleEnemy = "Sigils/enemy_act3boss_singleEnemy";
			public const string enemy_act3boss_starting1 = "Sigils/enemy_act3boss_starting1";
			/// <summary>
			/// "enemy_act4_boss_blockL" sorts before "enemy_act4boss_attackRune" because after
			/// "act4" the characters compared are '_' (0x5F) and 'b' (0x62). Two naming forms of
			/// act4 keys therefore end up interleaved by that one character, not grouped by
			/// meaning.
			/// </summary>
			public const string enemy_act4_boss_blockL = "Sigils/enemy_act4_boss_blockL";
			public const string enemy_act4_boss_echo1 = "Sigils/enemy_act4_boss_echo1";
			public const string enemy_act4boss_attackRune = "Sigils/enemy_act4boss_attackRune";
			public const string enemy_act4boss_givenCard = "Sigils/enemy_act4boss_givenCard";
			public const string enemy_act4boss_infernal = "Sigils/enemy_act4boss_infernal";
			public const string enemy_act4boss_shieldRune = "Sigils/enemy_act4boss_shieldRune";
			/// <summary>
			/// Size words such as small, medium, full and large, and trailing numbers such as _5,
			/// are only part of each key's text. Each combination is its own constant, and this
			/// class derives nothing from them.
			/// </summary>
			public const string enemy_blocker_sizeIncreasing_5 = "Sigils/enemy_blocker_sizeIncreasing_5";
			public const string enemy_blocker_small = "Sigils/enemy_blocker_small";
			public const string enemy_blocker_small_eternal = "Sigils/enemy_blocker_small_eternal";
			public const string enemy_blocker_spreading = "Sigils/enemy_blocker_spreading";
			public const string enemy_boss_giveStrength = "Sigils/enemy_boss_giveStrength";
			public const string enemy_boss_giveStrengthForBonus = "Sigils/enemy_boss_giveStrengthForBonus";
			public const string enemy_boss_spreadStrength = "Sigils/enemy_boss_spreadStrength";
			public const string enemy_boss_spreadStrength_small = "Sigils/enemy_boss_spreadStrength_small";
			public const string enemy_clogDamage_small = "Sigils/enemy_clogDamage_small";
			public const string enemy_clogTrigger_medium = "Sigils/enemy_clogTrigger_medium";
			public const string enemy_clogTrigger_medium_infernal = "Sigils/enemy_clogTrigger_medium_infernal";
			public const string enemy_clogTrigger_small = "Sigils/enemy_clogTrigger_small";
			public const string enemy_clog_small = "Sigils/enemy_clog_small";
			public const string enemy_clog_small_infernal = "Sigils/enemy_clog_small_infernal";
			public const string enemy_deathEliteSigil = "Sigils/enemy_deathEliteSigil";
			public const string enemy_debuffCardDamageStrong_full = "Sigils/enemy_debuffCardDamageStrong_full";
			public const string enemy_debuffCardDamage_medium = "Sigils/enemy_debuffCardDamage_medium";
			public const string enemy_debuffCardDamage_mediumPetal = "Sigils/enemy_debuffCardDamage_mediumPetal";
			public const string enemy_demonBargain = "Sigils/enemy_demonBargain";
			public const string enemy_demonDemand = "Sigils/enemy_demonDemand";
			public const string enemy_directDamage_medium = "Sigils/enemy_directDamage_medium";
			public const string enemy_directDamage_small = "Sigils/enemy_directDamage_small";
			public const string enemy_directDamage_verySmall = "Sigils/enemy_directDamage_verySmall";
			public const string enemy_foreverClog_small = "Sigils/enemy_foreverClog_small";
			public const string enemy_full_givePersistOne = "Sigils/enemy_full_givePersistOne";
			public const string enemy_full_givePersistOne_Alt = "Sigils/enemy_full_givePersistOne_Alt";
			public const string enemy_full_giveStrength_NonEternal = "Sigils/enemy_full_giveStrength_NonEternal";
			public const string enemy_full_turnStart_InfuseWithShape = "Sigils/enemy_full_turnStart_InfuseWithShape";
			/// <summary>
			/// Each identifier spells its key letter for letter. Whatever spelling a key has, the
			/// entry in the localization data must use exactly the same characters, or lookups with
			/// this constant will not match it.
			/// </summary>
			public const string enemy_instandDeath_small = "Sigils/enemy_instandDeath_small";
			public const string enemy_multibomb_angry_selfRemove = "Sigils/enemy_multibomb_angry_selfRemove";
			public const string enemy_multibomb_damage_selfRemove = "Sigils/enemy_multibomb_damage_selfRemove";
			public const string enemy_multibomb_enemyUtility_selfRemove = "Sigils/enemy_multibomb_enemyUtility_selfRemove";
			public const string enemy_ophanim = "Sigils/enemy_ophanim";
			public const string enemy_pebbleShield = "Sigils/enemy_pebbleShield";
			public const string enemy_slimeClog = "Sigils/enemy_slimeClog";
			public const string enemy_slimeDebuff = "Sigils/enemy_slimeDebuff";
			/// <summary>
			/// The enemy_special_ keys belong to the enemy_ run in this ordering and are distinct
			/// from the special_ keys further down. "Sigils/enemy_special_countdown_1" and a
			/// special_ key with the same ending would be different strings.
			/// </summary>
			public const string enemy_special_countdown_1 = "Sigils/enemy_special_countdown_1";
			public const string enemy_special_demonicOffer = "Sigils/enemy_special_demonicOffer";
			public const string enemy_special_demonicReward = "Sigils/enemy_special_demonicReward";
			public const string enemy_spiderClog = "Sigils/enemy_spiderClog";
			public const string enemy_spiderTrap = "Sigils/enemy_spiderTrap";
			public const string enemy_spiderTrapSmall = "Sigils/enemy_spiderTrapSmall";
			public const string enemy_spreadDiscard_Medium = "Sigils/enemy_spreadDiscard_Medium";
			public const string enemy_spreadOverlapping_large = "Sigils/enemy_spreadOverlapping_large";
			public const string enemy_spreadOverlapping_small = "Sigils/enemy_spreadOverlapping_small";
			public const string enemy_timeBomb = "Sigils/enemy_timeBomb";
			public const string enemy_transform_badAttack_full = "Sigils/enemy_transform_badAttack_full";
			public const string enemy_transform_badAttack_medium = "Sigils/enemy_transform_badAttack_medium";
			public const string enemy_weakenShield_small = "Sigils/enemy_weakenShield_small";
			public const string enemy_wizardAttack = "Sigils/enemy_wizardAttack";
			public const string enemy_wizardAvoid = "Sigils/enemy_wizardAvoid";
			public const string enemy_wizardBomb = "Sigils/enemy_wizardBomb";
			public const string enemy_wizardBuff = "Sigils/enemy_wizardBuff";
			public const string enemy_wizardDamageTrigger = "Sigils/enemy_wizardDamageTrigger";
			public const string enemy_wizardSpread = "Sigils/enemy_wizardSpread";
			public const string epiphany = "Sigils/epiphany";
			public const string eternalize = "Sigils/eternalize";
			public const string everfire = "Sigils/everfire";
			public const string exchange = "Sigils/exchange";
			public const string exploration = "Sigils/exploration";
			public const string exposeWeakness = "Sigils/exposeWeakness";
			public const string fangShard = "Sigils/fangShard";
			public const string farsight = "Sigils/farsight";
			public const string fatesWager = "Sigils/fatesWager";
			public const string felwesTreachery = "Sigils/felwesTreachery";
			public const string findOpening = "Sigils/findOpening";
			public const string flameOfRenewal = "Sigils/flameOfRenewal";
			public const string flameWeave = "Sigils/flameWeave";
			/// <summary>
			/// The value is the 7-character prefix "Sigils/" plus the 6-character identifier, 13
			/// characters in all. Removing the first 7 characters of any value in this class gives
			/// back the identifier.
			/// </summary>
			public const string flurry = "Sigils/flurry";
			public const string focusStrike = "Sigils/focusStrike";
			public const string fontOfShadows = "Sigils/fontOfShadows";
			public const string foresee = "Sigils/foresee";
			public const string fortify = "Sigils/fortify";
			public const string fracture = "Sigils/fracture";
			public const string fragmentationRite = "Sigils/fragmentationRite";
			public const string frenzy = "Sigils/frenzy";
			public const string fromTheAshes = "Sigils/fromTheAshes";
			public const string galvanize = "Sigils/galvanize";
			public const string ghostform = "Sigils/ghostform";
			public const string glassAccumulator = "Sigils/glassAccumulator";
			public const string glassBarb = "Sigils/glassBarb";
			public const string glassCannon = "Sigils/glassCannon";
			public const string glassConduit = "Sigils/glassConduit";
			public const string glassNova = "Sigils/glassNova";
			public const string glassOssuary = "Sigils/glassOssuary";
			public const string glassResonator = "Sigils/glassResonator";
			public const string glassVault = "Sigils/glassVault";
			public const string glimpseBeyond = "Sigils/glimpseBeyond";
			public const string glimpseOfDawn = "Sigils/glimpseOfDawn";
			public const string grapeshot = "Sigils/grapeshot";
			public const string gravelShard = "Sigils/gravelShard";
			public const string grimIncantation = "Sigils/grimIncantation";
			public const string growingRage = "Sigils/growingRage";
			public const string hailOfStars = "Sigils/hailOfStars";
			public const string handfulOfGravel = "Sigils/handfulOfGravel";
			public const string handfulOfShards = "Sigils/handfulOfShards";
			/// <summary>
			/// "handfulOfShards" sorts before "handfulofHandful" because after "handful" the
			/// compared characters are 'O' (0x4F) and 'o' (0x6F). The two differ in case at that
			/// position and are separate identifiers and separate keys.
			/// </summary>
			public const string handfulofHandful = "Sigils/handfulofHandful";
			public const string hone = "Sigils/hone";
			public const string ichorShield = "Sigils/ichorShield";
			public const string imbue = "Sigils/imbue";
			public const string infuriate = "Sigils/infuriate";
			public const string intensify = "Sigils/intensify";
			public const string invokeTheSkies = "Sigils/invokeTheSkies";
			public const string iridescence = "Sigils/iridescence";
			public const string keystone = "Sigils/keystone";
			/// <summary>
			/// An underscore inside an unprefixed name, as here, is handled no differently from any
			/// other character. The value is still "Sigils/" plus the identifier.
			/// </summary>
			public const string kindled_fury = "Sigils/kindled_fury";
			public const string locked = "Sigils/locked";
			public const string machinate = "Sigils/machinate";
			public const string malwesEscape = "Sigils/malwesEscape";
			public const string malwesResolve = "Sigils/malwesResolve";
			public const string markOfDeath = "Sigils/markOfDeath";
			public const string mettle = "Sigils/mettle";
			public const string mindCleave = "Sigils/mindCleave";
			public const string moderation = "Sigils/moderation";
			public const string moon_destinedMoon = "Sigils/moon_destinedMoon";
			public const string moonshardRitual = "Sigils/moonshardRitual";
			public const string myriadBlade = "Sigils/myriadBlade";
			public const string netherwhelm = "Sigils/netherwhelm";
			/// <summary>
			/// This constant is a key like the others. Whatever text it yields comes from the
			/// localization data, not from this class.
			/// </summary>
			public const string not_encountered = "Sigils/not_encountered";
			public const string obliterate = "Sigils/obliterate";
			public const string oblivionCrest = "Sigils/oblivionCrest";
			public const string oculusShard = "Sigils/oculusShard";
			public const string optimize = "Sigils/optimize";
			public const string ossuaryShard = "Sigils/ossuaryShard";
			public const string outlast = "Sigils/outlast";
			public const string overwhelm = "Sigils/overwhelm";
			public const string paraselene = "Sigils/paraselene";
			public const string parhelion = "Sigils/parhelion";
			public const string patientOffensive = "Sigils/patientOffensive";
			public const string pity = "Sigils/pity";
			public const string portentOfDoom = "Sigils/portentOfDoom";
			public const string potential = "Sigils/potential";
			public const string potentiate = "Sigils/potentiate";
			public const string premonition = "Sigils/premonition";
			public const string prophesize = "Sigils/prophesize";
			public const string prophetsOutburst = "Sigils/prophetsOutburst";
			public const string punishment = "Sigils/punishment";
			public const string rainOfBlood = "Sigils/rainOfBlood";
			public const string recall = "Sigils/recall";
			public const string reduce = "Sigils/reduce";
			public const string reflection = "Sigils/reflection";
			public const string reflex = "Sigils/reflex";
			public const string refresh = "Sigils/refresh";
			public const string relentlessStrike = "Sigils/relentlessStrike";
			public const string rendSoul = "Sigils/rendSoul";
			public const string replicator = "Sigils/replicator";
			public const string repulse = "Sigils/repulse";
			public const string repurpose = "Sigils/repurpose";
			public const string reverberate = "Sigils/reverberate";
			public const string reverie = "Sigils/reverie";
			public const string rhukosQuandry = "Sigils/rhukosQuandry";
			public const string ritualOfCuts = "Sigils/ritualOfCuts";
			public const string rummage = "Sigils/rummage";
			public const string runecast = "Sigils/runecast";
			public const string runesong = "Sigils/runesong";
			public const string runestoneNexus = "Sigils/runestoneNexus";
			public const string safeguard = "Sigils/safeguard";
			public const string sagesFury = "Sigils/sagesFury";
			public const string scathe = "Sigils/scathe";
			public const string scattershot = "Sigils/scattershot";
			public const string seance = "Sigils/seance";
			public const string secondDawn = "Sigils/secondDawn";
			public const string seeAsEquals = "Sigils/seeAsEquals";
			public const string seek = "Sigils/seek";
			public const string shardForge = "Sigils/shardForge";
			public const string shardWeave = "Sigils/shardWeave";
			public const string shardkeepersRage = "Sigils/shardkeepersRage";
			public const string sharpenerShard = "Sigils/sharpenerShard";
			public const string shatterstorm = "Sigils/shatterstorm";
			public const string shieldBlast = "Sigils/shieldBlast";
			/// <summary>
			/// This is the only key starting with "signpost_". It sorts between "shieldBlast" and
			/// "silence" because 'g' falls between 'h'... no: after "s", the compared characters
			/// are 'h', 'i', 'i', and then 'g' &lt; 'l' places it before "silence".
			/// </summary>
			public const string signpost_hunterSpear = "Sigils/signpost_hunterSpear";
			public const string silence = "Sigils/silence";
			public const string singe = "Sigils/singe";
			public const string skillfulRetreat = "Sigils/skillfulRetreat";
			/// <summary>
			/// "soulFire" sorts before "soulbrand" because 'F' (0x46) is below 'b' (0x62). Capitals
			/// inside identifiers shift the order in the same way throughout the list.
			/// </summary>
			public const string soulFire = "Sigils/soulFire";
			public const string soulbrand = "Sigils/soulbrand";
			/// <summary>
			/// The eleven special_ keys follow every key beginning with "so..." and "sp" up to
			/// here. "special_unknown" is a key like the others; this class gives it no fallback
			/// role.
			/// </summary>
			public const string special_ash = "Sigils/special_ash";
			public const string special_curse = "Sigils/special_curse";
			public const string special_debris = "Sigils/special_debris";
			public const string special_dismantle = "Sigils/special_dismantle";
			public const string special_duplicate = "Sigils/special_duplicate";
			public const string special_gravel = "Sigils/special_gravel";
			public const string special_huntersShield = "Sigils/special_huntersShield";
			public const string special_shield = "Sigils/special_shield";
			public const string special_soot = "Sigils/special_soot";
			public const string special_trasherEventCard = "Sigils/special_trasherEventCard";
			public const string special_unknown = "Sigils/special_unknown";
			public const string splinter = "Sigils/splinter";
			public const string starShot = "Sigils/starShot";
			public const string starStorm = "Sigils/starStorm";
			public const string starburnRitual = "Sigils/starburnRitual";
			public const string starsProtection = "Sigils/starsProtection";
			/// <summary>
			/// The fifteen start_ keys show digits sorting before letters. "start_burn1" and
			/// "start_burn2" precede "start_burnVariant_p1_1" because '1' (0x31) and '2' (0x32) are
			/// below 'V' (0x56).
			/// </summary>
			public const string start_astral_p1_1 = "Sigils/start_astral_p1_1";
			public const string start_astral_p1_2 = "Sigils/start_astral_p1_2";
			public const string start_attack = "Sigils/start_attack";
			public const string start_burn1 = "Sigils/start_burn1";
			public const string start_burn2 = "Sigils/start_burn2";
			public const string start_burnVariant_p1_1 = "Sigils/start_burnVariant_p1_1";
			public const string start_burnVariant_p1_2 = "Sigils/start_burnVariant_p1_2";
			public const string start_defend = "Sigils/start_defend";
			public const string start_glass1 = "Sigils/start_glass1";
			public const string start_glass2 = "Sigils/start_glass2";
			/// <summary>
			/// Each variant suffix such as _p2_1 and _p2_2 is a distinct constant. Adding a third
			/// variant means adding a new line here and a matching localization entry.
			/// </summary>
			public const string start_glassVariant_p2_1 = "Sigils/start_glassVariant_p2_1";
			public const string start_glassVariant_p2_2 = "Sigils/start_glassVariant_p2_2";
			public const string start_persist_p1_1 = "Sigils/start_persist_p1_1";
			public const string start_persist_p1_2 = "Sigils/start_persist_p1_2";
			public const string start_turtle2 = "Sigils/start_turtle2";
			public const string stockpile = "Sigils/stockpile";
			public const string suddenFlame = "Sigils/suddenFlame";
			public const string summon = "Sigils/summon";
			public const string sunder = "Sigils/sunder";
			public const string tasteOfBlood = "Sigils/tasteOfBlood";
			public const string tear = "Sigils/tear";
			public const string thornShard = "Sigils/thornShard";
			public const string thoughtRupture = "Sigils/thoughtRupture";
			public const string thousandCuts = "Sigils/thousandCuts";
			public const string threshold = "Sigils/threshold";
			public const string thunderbolt = "Sigils/thunderbolt";
			public const string torment = "Sigils/torment";
			public const string totemShard = "Sigils/totemShard";
			public const string transcend = "Sigils/transcend";
			public const string trialOfRhukos = "Sigils/trialOfRhukos";
			public const string triplicateThorns = "Sigils/triplicateThorns";
			public const string triplicateWisdom = "Sigils/triplicateWisdom";
			public const string twinFang = "Sigils/twinFang";
			public const string twinShield = "Sigils/twinShield";
			public const string twistedLens = "Sigils/twistedLens";
			public const string unearth = "Sigils/unearth";
			public const string unmake = "Sigils/unmake";
			/// <summary>
			/// "veni", "vici" and "vidi" appear in ordinal order: 'e' &lt; 'i' separates the first
			/// from the other two, and 'c' &lt; 'd' orders the last pair.
			/// </summary>
			public const string veni = "Sigils/veni";
			public const string vici = "Sigils/vici";
			public const string vidi = "Sigils/vidi";
			public const string vision = "Sigils/vision";
			public const string visionsOfRuin = "Sigils/visionsOfRuin";
			public const string visionsOfShadow = "Sigils/visionsOfShadow";
			public const string vitrification = "Sigils/vitrification";
			public const string voiceOfCunning = "Sigils/voiceOfCunning";
			public const string voiceOfIre = "Sigils/voiceOfIre";
			public const string voidBreach = "Sigils/voidBreach";
			public const string whirlwindShard = "Sigils/whirlwindShard";
			/// <summary>
			/// This is the last constant. A new key belongs at its ordinal position, with the value
			/// "Sigils/" plus its identifier. Because these are const, each assembly that uses it
			/// must be rebuilt before it sees the new or changed value.
			/// </summary>
			public const string wokenFlame = "Sigils/wokenFlame";
		}
	}
}
