/*
 * Turns sigil identifiers into localized display text through static string properties, each bound
 * to one fixed term key under the "Sigils/" prefix. Every property is expression-bodied, so each
 * read calls LocalizationManager.GetTranslation again with its key and the same positional
 * arguments, and returns whatever that lookup gives for the language active at that moment. No
 * state is kept here; all of it lives in LocalizationManager, so values follow language changes
 * with no call order to respect. The members run in ordinal key order, which is why capitalized
 * names come ahead of lowercase ones.
 */
using I2.Loc;

namespace I2.Loc
{
    public static partial class ScriptLocalization
    {
        public static partial class Sigils
        {
            /// <summary>
            /// The key is a string literal, separate from the property name. Here the two match
            /// character for character: reading EnemySigil_Boss1_Moon_Strength asks for the term
            /// "Sigils/EnemySigil_Boss1_Moon_Strength". Renaming the property leaves the looked-up
            /// term unchanged, and editing the literal changes the term while keeping the property
            /// name. The seven trailing arguments are positional and identical on every line: true,
            /// 0, true, true, null, null, true. So every sigil string gets the same right-to-left,
            /// parameter and language handling, and changing one line's arguments would make that
            /// sigil alone behave differently.
            /// </summary>
            public static string EnemySigil_Boss1_Moon_Strength => LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss1_Moon_Strength", true, 0, true, true, null, null, true);
            /// <summary>
            /// In I2 Localization's GetTranslation, the fourth argument after the term is
            /// applyParameters, and it is passed as true here. That departs from the library
            /// default of false, so any parameter placeholders in the translated sigil text are
            /// filled in by the manager before the string is returned. The two nulls are the local
            /// parameter root and the override language. A null override means the lookup uses
            /// whichever language the manager currently has selected.
            /// </summary>
            public static string EnemySigil_Boss1_MoonsHeart => LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss1_MoonsHeart", true, 0, true, true, null, null, true);
            /// <summary>
            /// Because this is a get-only property computed on each read, a caller that copies the
            /// result into a field keeps the text of the language that was active at copy time.
            /// Reading the property again after a language switch yields the new translation. The
            /// same holds for every member below. The members are properties, not constants, so
            /// none of them can serve as a switch case label or an attribute argument.
            /// </summary>
            public static string EnemySigil_Boss1_SpreadForever => LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss1_SpreadForever", true, 0, true, true, null, null, true);
            public static string EnemySigil_Boss1_SpreadOnPlay => LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss1_SpreadOnPlay", true, 0, true, true, null, null, true);
            /// <summary>
            /// The Boss2 entries sort after the Boss1 entries because '2' follows '1' in ordinal
            /// comparison. Within each boss, names are ordered by the characters after the shared
            /// prefix: in Boss1, Moon_Strength precedes MoonsHeart because '_' (0x5F) comes before
            /// 's' (0x73).
            /// </summary>
            public static string EnemySigil_Boss2_BoardRotation => LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss2_BoardRotation", true, 0, true, true, null, null, true);
            /// <summary>
            /// This key carries a "_Full" suffix that the other Boss2 entries lack. The suffix is
            /// part of the term, so the lookup succeeds only if the localization source defines
            /// that exact spelling, suffix included.
            /// </summary>
            public static string EnemySigil_Boss2_CoverOrDamage_Full => LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss2_CoverOrDamage_Full", true, 0, true, true, null, null, true);
            public static string EnemySigil_Boss2_FullCover => LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss2_FullCover", true, 0, true, true, null, null, true);
            public static string EnemySigil_Boss2_GiveDecay => LocalizationManager.GetTranslation("Sigils/EnemySigil_Boss2_GiveDecay", true, 0, true, true, null, null, true);
            /// <summary>
            /// Lowercase keys start here. In ordinal order 'E' is 0x45 and 'a' is 0x61, so all the
            /// capitalized EnemySigil_ names above sort ahead of accumulatorShard, even though a
            /// case-insensitive sort would place them among the e entries. A new key with a leading
            /// capital letter would likewise sit above this line to keep the ordering.
            /// </summary>
            public static string accumulatorShard => LocalizationManager.GetTranslation("Sigils/accumulatorShard", true, 0, true, true, null, null, true);
            public static string acuminate => LocalizationManager.GetTranslation("Sigils/acuminate", true, 0, true, true, null, null, true);
            public static string aftershock => LocalizationManager.GetTranslation("Sigils/aftershock", true, 0, true, true, null, null, true);
            public static string agonyOfFire => LocalizationManager.GetTranslation("Sigils/agonyOfFire", true, 0, true, true, null, null, true);
            public static string amplify => LocalizationManager.GetTranslation("Sigils/amplify", true, 0, true, true, null, null, true);
            public static string amplimancy => LocalizationManager.GetTranslation("Sigils/amplimancy", true, 0, true, true, null, null, true);
            public static string annihilate => LocalizationManager.GetTranslation("Sigils/annihilate", true, 0, true, true, null, null, true);
            public static string apathy => LocalizationManager.GetTranslation("Sigils/apathy", true, 0, true, true, null, null, true);
            public static string apocalypseCharm => LocalizationManager.GetTranslation("Sigils/apocalypseCharm", true, 0, true, true, null, null, true);
            public static string armorOfRhukos => LocalizationManager.GetTranslation("Sigils/armorOfRhukos", true, 0, true, true, null, null, true);
            /// <summary>
            /// The neighbouring names show plain character order at work: ascend precedes
            /// ashenBlaze because 'c' precedes 'h' at the third character. The ashen entries then
            /// run Blaze, Burst, Charm, Mettle, Scar, compared from the sixth character on.
            /// </summary>
            public static string ascend => LocalizationManager.GetTranslation("Sigils/ascend", true, 0, true, true, null, null, true);
            public static string ashenBlaze => LocalizationManager.GetTranslation("Sigils/ashenBlaze", true, 0, true, true, null, null, true);
            public static string ashenBurst => LocalizationManager.GetTranslation("Sigils/ashenBurst", true, 0, true, true, null, null, true);
            public static string ashenCharm => LocalizationManager.GetTranslation("Sigils/ashenCharm", true, 0, true, true, null, null, true);
            public static string ashenMettle => LocalizationManager.GetTranslation("Sigils/ashenMettle", true, 0, true, true, null, null, true);
            public static string ashenScar => LocalizationManager.GetTranslation("Sigils/ashenScar", true, 0, true, true, null, null, true);
            /// <summary>
            /// This begins a run of thirty astral_ keys, from astral_anticipate through
            /// astral_wither. The underscore is part of every key, so these properties read terms
            /// named "Sigils/astral_..." and not a nested category. The run stays together because
            /// every name shares the seven-character prefix "astral_".
            /// </summary>
            public static string astral_anticipate => LocalizationManager.GetTranslation("Sigils/astral_anticipate", true, 0, true, true, null, null, true);
            public static string astral_consecrate => LocalizationManager.GetTranslation("Sigils/astral_consecrate", true, 0, true, true, null, null, true);
            public static string astral_contagion => LocalizationManager.GetTranslation("Sigils/astral_contagion", true, 0, true, true, null, null, true);
            public static string astral_dustwinnow => LocalizationManager.GetTranslation("Sigils/astral_dustwinnow", true, 0, true, true, null, null, true);
            public static string astral_fadingDefense => LocalizationManager.GetTranslation("Sigils/astral_fadingDefense", true, 0, true, true, null, null, true);
            public static string astral_fadingInsight => LocalizationManager.GetTranslation("Sigils/astral_fadingInsight", true, 0, true, true, null, null, true);
            public static string astral_fadingResolve => LocalizationManager.GetTranslation("Sigils/astral_fadingResolve", true, 0, true, true, null, null, true);
            public static string astral_fadingVengeance => LocalizationManager.GetTranslation("Sigils/astral_fadingVengeance", true, 0, true, true, null, null, true);
            public static string astral_gemBurst => LocalizationManager.GetTranslation("Sigils/astral_gemBurst", true, 0, true, true, null, null, true);
            public static string astral_harness => LocalizationManager.GetTranslation("Sigils/astral_harness", true, 0, true, true, null, null, true);
            public static string astral_hisEmbrace => LocalizationManager.GetTranslation("Sigils/astral_hisEmbrace", true, 0, true, true, null, null, true);
            public static string astral_inspirit => LocalizationManager.GetTranslation("Sigils/astral_inspirit", true, 0, true, true, null, null, true);
            public static string astral_mirisWhisper => LocalizationManager.GetTranslation("Sigils/astral_mirisWhisper", true, 0, true, true, null, null, true);
            /// <summary>
            /// Order inside the astral_ run is decided after the prefix. For example,
            /// astral_omniform precedes astral_pactBlessing because 'o' precedes 'p', and
            /// astral_pactBlessing precedes astral_pactWard because 'B' (0x42) precedes 'W' (0x57).
            /// </summary>
            public static string astral_omniform => LocalizationManager.GetTranslation("Sigils/astral_omniform", true, 0, true, true, null, null, true);
            public static string astral_pactBlessing => LocalizationManager.GetTranslation("Sigils/astral_pactBlessing", true, 0, true, true, null, null, true);
            public static string astral_pactWard => LocalizationManager.GetTranslation("Sigils/astral_pactWard", true, 0, true, true, null, null, true);
            public static string astral_peerWithin => LocalizationManager.GetTranslation("Sigils/astral_peerWithin", true, 0, true, true, null, null, true);
            public static string astral_reiterate => LocalizationManager.GetTranslation("Sigils/astral_reiterate", true, 0, true, true, null, null, true);
            public static string astral_rhukosTouch => LocalizationManager.GetTranslation("Sigils/astral_rhukosTouch", true, 0, true, true, null, null, true);
            public static string astral_seal => LocalizationManager.GetTranslation("Sigils/astral_seal", true, 0, true, true, null, null, true);
            public static string astral_seize => LocalizationManager.GetTranslation("Sigils/astral_seize", true, 0, true, true, null, null, true);
            public static string astral_sigilwrightsSkill => LocalizationManager.GetTranslation("Sigils/astral_sigilwrightsSkill", true, 0, true, true, null, null, true);
            public static string astral_siphon => LocalizationManager.GetTranslation("Sigils/astral_siphon", true, 0, true, true, null, null, true);
            /// <summary>
            /// Here astral_starFracture precedes astral_starShadow because 'F' precedes 'S' once
            /// "astral_star" is matched. Comparison stops at the first character that differs, so
            /// the rest of each name has no effect on the order.
            /// </summary>
            public static string astral_starFracture => LocalizationManager.GetTranslation("Sigils/astral_starFracture", true, 0, true, true, null, null, true);
            public static string astral_starShadow => LocalizationManager.GetTranslation("Sigils/astral_starShadow", true, 0, true, true, null, null, true);
            public static string astral_theMark => LocalizationManager.GetTranslation("Sigils/astral_theMark", true, 0, true, true, null, null, true);
            public static string astral_trickstersMettle => LocalizationManager.GetTranslation("Sigils/astral_trickstersMettle", true, 0, true, true, null, null, true);
            public static string astral_vacillate => LocalizationManager.GetTranslation("Sigils/astral_vacillate", true, 0, true, true, null, null, true);
            public static string astral_void => LocalizationManager.GetTranslation("Sigils/astral_void", true, 0, true, true, null, null, true);
            public static string astral_wither => LocalizationManager.GetTranslation("Sigils/astral_wither", true, 0, true, true, null, null, true);
            /// <summary>
            /// The whole astral_ run comes before augment because the second characters differ: 's'
            /// (0x73) in astral_ precedes 'u' (0x75) in augment. That is why augment appears only
            /// after all thirty astral_ entries.
            /// </summary>
            public static string augment => LocalizationManager.GetTranslation("Sigils/augment", true, 0, true, true, null, null, true);
            /// <summary>
            /// Five bane_ keys follow. This prefix style is lowercase with an underscore, unlike
            /// the camel-case names around it, and each property returns the translation of its
            /// exact "Sigils/bane_..." term. The group ends before barbedBucker because 'n' in
            /// "bane" precedes 'r' in "barb".
            /// </summary>
            public static string bane_deadCard => LocalizationManager.GetTranslation("Sigils/bane_deadCard", true, 0, true, true, null, null, true);
            public static string bane_duplicatorClogger => LocalizationManager.GetTranslation("Sigils/bane_duplicatorClogger", true, 0, true, true, null, null, true);
            public static string bane_exalted => LocalizationManager.GetTranslation("Sigils/bane_exalted", true, 0, true, true, null, null, true);
            public static string bane_spreader => LocalizationManager.GetTranslation("Sigils/bane_spreader", true, 0, true, true, null, null, true);
            public static string bane_strength => LocalizationManager.GetTranslation("Sigils/bane_strength", true, 0, true, true, null, null, true);
            public static string barbedBucker => LocalizationManager.GetTranslation("Sigils/barbedBucker", true, 0, true, true, null, null, true);
            public static string barrageOfStars => LocalizationManager.GetTranslation("Sigils/barrageOfStars", true, 0, true, true, null, null, true);
            public static string barrierShard => LocalizationManager.GetTranslation("Sigils/barrierShard", true, 0, true, true, null, null, true);
            public static string bloodfield => LocalizationManager.GetTranslation("Sigils/bloodfield", true, 0, true, true, null, null, true);
            public static string bloodspill => LocalizationManager.GetTranslation("Sigils/bloodspill", true, 0, true, true, null, null, true);
            /// <summary>
            /// Here bloodstone precedes bloodstoneRitual because a string that is a prefix of
            /// another sorts first. Then bloodstorm follows both, because at the eighth character
            /// 'n' precedes 'r'.
            /// </summary>
            public static string bloodstone => LocalizationManager.GetTranslation("Sigils/bloodstone", true, 0, true, true, null, null, true);
            public static string bloodstoneRitual => LocalizationManager.GetTranslation("Sigils/bloodstoneRitual", true, 0, true, true, null, null, true);
            public static string bloodstorm => LocalizationManager.GetTranslation("Sigils/bloodstorm", true, 0, true, true, null, null, true);
            public static string bulwark => LocalizationManager.GetTranslation("Sigils/bulwark", true, 0, true, true, null, null, true);
            public static string cauterize => LocalizationManager.GetTranslation("Sigils/cauterize", true, 0, true, true, null, null, true);
            public static string charge => LocalizationManager.GetTranslation("Sigils/charge", true, 0, true, true, null, null, true);
            public static string cheat_bossGrowCard => LocalizationManager.GetTranslation("Sigils/cheat_bossGrowCard", true, 0, true, true, null, null, true);
            public static string cheat_bossGrowCard_phase2 => LocalizationManager.GetTranslation("Sigils/cheat_bossGrowCard_phase2", true, 0, true, true, null, null, true);
            public static string cheat_goatBlood => LocalizationManager.GetTranslation("Sigils/cheat_goatBlood", true, 0, true, true, null, null, true);
            public static string cheat_triggerBossSpiral => LocalizationManager.GetTranslation("Sigils/cheat_triggerBossSpiral", true, 0, true, true, null, null, true);
            public static string cheat_triggerBossSpiral_phase2 => LocalizationManager.GetTranslation("Sigils/cheat_triggerBossSpiral_phase2", true, 0, true, true, null, null, true);
            public static string cinderScrying => LocalizationManager.GetTranslation("Sigils/cinderScrying", true, 0, true, true, null, null, true);
            public static string clarity => LocalizationManager.GetTranslation("Sigils/clarity", true, 0, true, true, null, null, true);
            public static string cleave => LocalizationManager.GetTranslation("Sigils/cleave", true, 0, true, true, null, null, true);
            public static string condemn => LocalizationManager.GetTranslation("Sigils/condemn", true, 0, true, true, null, null, true);
            public static string conduitShard => LocalizationManager.GetTranslation("Sigils/conduitShard", true, 0, true, true, null, null, true);
            public static string contingency => LocalizationManager.GetTranslation("Sigils/contingency", true, 0, true, true, null, null, true);
            public static string convergence => LocalizationManager.GetTranslation("Sigils/convergence", true, 0, true, true, null, null, true);
            public static string crescendo => LocalizationManager.GetTranslation("Sigils/crescendo", true, 0, true, true, null, null, true);
            public static string crystallize => LocalizationManager.GetTranslation("Sigils/crystallize", true, 0, true, true, null, null, true);
            public static string culminate => LocalizationManager.GetTranslation("Sigils/culminate", true, 0, true, true, null, null, true);
            /// <summary>
            /// This key shows that the ordering is case-sensitive. Comparing curioShard with
            /// curiosity, the sixth characters are 'S' (0x53) and 's' (0x73), so the capital letter
            /// sorts first. The curse_ keys then follow curiosity because 's' in "curs" comes after
            /// 'i' in "curi".
            /// </summary>
            public static string curioShard => LocalizationManager.GetTranslation("Sigils/curioShard", true, 0, true, true, null, null, true);
            public static string curiosity => LocalizationManager.GetTranslation("Sigils/curiosity", true, 0, true, true, null, null, true);
            public static string curse_cover => LocalizationManager.GetTranslation("Sigils/curse_cover", true, 0, true, true, null, null, true);
            public static string curse_deadCard => LocalizationManager.GetTranslation("Sigils/curse_deadCard", true, 0, true, true, null, null, true);
            public static string curse_decay => LocalizationManager.GetTranslation("Sigils/curse_decay", true, 0, true, true, null, null, true);
            public static string curse_innate => LocalizationManager.GetTranslation("Sigils/curse_innate", true, 0, true, true, null, null, true);
            public static string curse_useless => LocalizationManager.GetTranslation("Sigils/curse_useless", true, 0, true, true, null, null, true);
            public static string darkOmens => LocalizationManager.GetTranslation("Sigils/darkOmens", true, 0, true, true, null, null, true);
            public static string darkResonance => LocalizationManager.GetTranslation("Sigils/darkResonance", true, 0, true, true, null, null, true);
            public static string darkstarReckoning => LocalizationManager.GetTranslation("Sigils/darkstarReckoning", true, 0, true, true, null, null, true);
            public static string decree => LocalizationManager.GetTranslation("Sigils/decree", true, 0, true, true, null, null, true);
            public static string deemWorthy => LocalizationManager.GetTranslation("Sigils/deemWorthy", true, 0, true, true, null, null, true);
            public static string delve => LocalizationManager.GetTranslation("Sigils/delve", true, 0, true, true, null, null, true);
            public static string deteriorate => LocalizationManager.GetTranslation("Sigils/deteriorate", true, 0, true, true, null, null, true);
            public static string diminish => LocalizationManager.GetTranslation("Sigils/diminish", true, 0, true, true, null, null, true);
            public static string discovery => LocalizationManager.GetTranslation("Sigils/discovery", true, 0, true, true, null, null, true);
            public static string disperse => LocalizationManager.GetTranslation("Sigils/disperse", true, 0, true, true, null, null, true);
            public static string dissipate => LocalizationManager.GetTranslation("Sigils/dissipate", true, 0, true, true, null, null, true);
            public static string dragonSight => LocalizationManager.GetTranslation("Sigils/dragonSight", true, 0, true, true, null, null, true);
            public static string drainStrength => LocalizationManager.GetTranslation("Sigils/drainStrength", true, 0, true, true, null, null, true);
            /// <summary>
            /// The e keys begin here with the lowercase camel-case names. The lowercase enemySigil_
            /// and enemy_ keys come after endeavor because "ene" follows "end" at the third
            /// character.
            /// </summary>
            public static string echostorm => LocalizationManager.GetTranslation("Sigils/echostorm", true, 0, true, true, null, null, true);
            public static string emberStorm => LocalizationManager.GetTranslation("Sigils/emberStorm", true, 0, true, true, null, null, true);
            public static string embrittle => LocalizationManager.GetTranslation("Sigils/embrittle", true, 0, true, true, null, null, true);
            public static string endeavor => LocalizationManager.GetTranslation("Sigils/endeavor", true, 0, true, true, null, null, true);
            /// <summary>
            /// This group of four enemySigil_ keys differs from the capitalized EnemySigil_ keys at
            /// the top only in the first letter. Each spelling is a distinct term, so the two
            /// groups never share a translation. The group sorts before every enemy_ key because
            /// 'S' (0x53) precedes '_' (0x5F) at the sixth character.
            /// </summary>
            public static string enemySigil_directDamage_small_overlap => LocalizationManager.GetTranslation("Sigils/enemySigil_directDamage_small_overlap", true, 0, true, true, null, null, true);
            public static string enemySigil_fullBoard_loseGhost => LocalizationManager.GetTranslation("Sigils/enemySigil_fullBoard_loseGhost", true, 0, true, true, null, null, true);
            public static string enemySigil_fullBoard_shieldToAttackRune => LocalizationManager.GetTranslation("Sigils/enemySigil_fullBoard_shieldToAttackRune", true, 0, true, true, null, null, true);
            public static string enemySigil_priority_directDamage => LocalizationManager.GetTranslation("Sigils/enemySigil_priority_directDamage", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_expandedFill_Damage => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_expandedFill_Damage", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_expandedFill_Exhaust => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_expandedFill_Exhaust", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_expandedFill_Runefade => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_expandedFill_Runefade", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_gateFragment2 => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_gateFragment2", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_givenCard => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_givenCard", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_givenCard_Alt => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_givenCard_Alt", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_midplacement => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_midplacement", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_region1Blocker => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_region1Blocker", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_region3Blocker => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_region3Blocker", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_singleEnemy => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_singleEnemy", true, 0, true, true, null, null, true);
            public static string enemy_act3boss_starting1 => LocalizationManager.GetTranslation("Sigils/enemy_act3boss_starting1", true, 0, true, true, null, null, true);
            /// <summary>
            /// Two enemy_act4_boss_ keys come before four enemy_act4boss_ keys. At the fifteenth
            /// character '_' (0x5F) precedes 'b' (0x62), so the spelling with the extra underscore
            /// sorts first. Because the two spellings differ by one character, each property's
            /// literal has to match the term exactly as its source defines it.
            /// </summary>
            public static string enemy_act4_boss_blockL => LocalizationManager.GetTranslation("Sigils/enemy_act4_boss_blockL", true, 0, true, true, null, null, true);
            public static string enemy_act4_boss_echo1 => LocalizationManager.GetTranslation("Sigils/enemy_act4_boss_echo1", true, 0, true, true, null, null, true);
            public static string enemy_act4boss_attackRune => LocalizationManager.GetTranslation("Sigils/enemy_act4boss_attackRune", true, 0, true, true, null, null, true);
            public static string enemy_act4boss_givenCard => LocalizationManager.GetTranslation("Sigils/enemy_act4boss_givenCard", true, 0, true, true, null, null, true);
            public static string enemy_act4boss_infernal => LocalizationManager.GetTranslation("Sigils/enemy_act4boss_infernal", true, 0, true, true, null, null, true);
            public static string enemy_act4boss_shieldRune => LocalizationManager.GetTranslation("Sigils/enemy_act4boss_shieldRune", true, 0, true, true, null, null, true);
            public static string enemy_blocker_sizeIncreasing_5 => LocalizationManager.GetTranslation("Sigils/enemy_blocker_sizeIncreasing_5", true, 0, true, true, null, null, true);
            public static string enemy_blocker_small => LocalizationManager.GetTranslation("Sigils/enemy_blocker_small", true, 0, true, true, null, null, true);
            public static string enemy_blocker_small_eternal => LocalizationManager.GetTranslation("Sigils/enemy_blocker_small_eternal", true, 0, true, true, null, null, true);
            public static string enemy_blocker_spreading => LocalizationManager.GetTranslation("Sigils/enemy_blocker_spreading", true, 0, true, true, null, null, true);
            public static string enemy_boss_giveStrength => LocalizationManager.GetTranslation("Sigils/enemy_boss_giveStrength", true, 0, true, true, null, null, true);
            public static string enemy_boss_giveStrengthForBonus => LocalizationManager.GetTranslation("Sigils/enemy_boss_giveStrengthForBonus", true, 0, true, true, null, null, true);
            public static string enemy_boss_spreadStrength => LocalizationManager.GetTranslation("Sigils/enemy_boss_spreadStrength", true, 0, true, true, null, null, true);
            public static string enemy_boss_spreadStrength_small => LocalizationManager.GetTranslation("Sigils/enemy_boss_spreadStrength_small", true, 0, true, true, null, null, true);
            /// <summary>
            /// The clog entries here run clogDamage, clogTrigger, then clog_. Both 'D' and 'T'
            /// precede '_' ordinally, so both camel-case names come ahead of clog_small. The
            /// _infernal variants follow their plain forms because each plain name is a prefix of
            /// its variant.
            /// </summary>
            public static string enemy_clogDamage_small => LocalizationManager.GetTranslation("Sigils/enemy_clogDamage_small", true, 0, true, true, null, null, true);
            public static string enemy_clogTrigger_medium => LocalizationManager.GetTranslation("Sigils/enemy_clogTrigger_medium", true, 0, true, true, null, null, true);
            public static string enemy_clogTrigger_medium_infernal => LocalizationManager.GetTranslation("Sigils/enemy_clogTrigger_medium_infernal", true, 0, true, true, null, null, true);
            public static string enemy_clogTrigger_small => LocalizationManager.GetTranslation("Sigils/enemy_clogTrigger_small", true, 0, true, true, null, null, true);
            public static string enemy_clog_small => LocalizationManager.GetTranslation("Sigils/enemy_clog_small", true, 0, true, true, null, null, true);
            public static string enemy_clog_small_infernal => LocalizationManager.GetTranslation("Sigils/enemy_clog_small_infernal", true, 0, true, true, null, null, true);
            public static string enemy_deathEliteSigil => LocalizationManager.GetTranslation("Sigils/enemy_deathEliteSigil", true, 0, true, true, null, null, true);
            /// <summary>
            /// debuffCardDamageStrong_full precedes debuffCardDamage_medium because 'S' precedes
            /// '_' at the first position where the names differ. The mediumPetal variant follows
            /// medium as a longer string with the same prefix.
            /// </summary>
            public static string enemy_debuffCardDamageStrong_full => LocalizationManager.GetTranslation("Sigils/enemy_debuffCardDamageStrong_full", true, 0, true, true, null, null, true);
            public static string enemy_debuffCardDamage_medium => LocalizationManager.GetTranslation("Sigils/enemy_debuffCardDamage_medium", true, 0, true, true, null, null, true);
            public static string enemy_debuffCardDamage_mediumPetal => LocalizationManager.GetTranslation("Sigils/enemy_debuffCardDamage_mediumPetal", true, 0, true, true, null, null, true);
            public static string enemy_demonBargain => LocalizationManager.GetTranslation("Sigils/enemy_demonBargain", true, 0, true, true, null, null, true);
            public static string enemy_demonDemand => LocalizationManager.GetTranslation("Sigils/enemy_demonDemand", true, 0, true, true, null, null, true);
            public static string enemy_directDamage_medium => LocalizationManager.GetTranslation("Sigils/enemy_directDamage_medium", true, 0, true, true, null, null, true);
            public static string enemy_directDamage_small => LocalizationManager.GetTranslation("Sigils/enemy_directDamage_small", true, 0, true, true, null, null, true);
            public static string enemy_directDamage_verySmall => LocalizationManager.GetTranslation("Sigils/enemy_directDamage_verySmall", true, 0, true, true, null, null, true);
            public static string enemy_foreverClog_small => LocalizationManager.GetTranslation("Sigils/enemy_foreverClog_small", true, 0, true, true, null, null, true);
            public static string enemy_full_givePersistOne => LocalizationManager.GetTranslation("Sigils/enemy_full_givePersistOne", true, 0, true, true, null, null, true);
            public static string enemy_full_givePersistOne_Alt => LocalizationManager.GetTranslation("Sigils/enemy_full_givePersistOne_Alt", true, 0, true, true, null, null, true);
            public static string enemy_full_giveStrength_NonEternal => LocalizationManager.GetTranslation("Sigils/enemy_full_giveStrength_NonEternal", true, 0, true, true, null, null, true);
            public static string enemy_full_turnStart_InfuseWithShape => LocalizationManager.GetTranslation("Sigils/enemy_full_turnStart_InfuseWithShape", true, 0, true, true, null, null, true);
            public static string enemy_instandDeath_small => LocalizationManager.GetTranslation("Sigils/enemy_instandDeath_small", true, 0, true, true, null, null, true);
            /// <summary>
            /// Three multibomb keys share the suffix _selfRemove, but they are ordered by the word
            /// after "multibomb_": angry, damage, enemyUtility. The shared suffix has no effect on
            /// the order.
            /// </summary>
            public static string enemy_multibomb_angry_selfRemove => LocalizationManager.GetTranslation("Sigils/enemy_multibomb_angry_selfRemove", true, 0, true, true, null, null, true);
            public static string enemy_multibomb_damage_selfRemove => LocalizationManager.GetTranslation("Sigils/enemy_multibomb_damage_selfRemove", true, 0, true, true, null, null, true);
            public static string enemy_multibomb_enemyUtility_selfRemove => LocalizationManager.GetTranslation("Sigils/enemy_multibomb_enemyUtility_selfRemove", true, 0, true, true, null, null, true);
            public static string enemy_ophanim => LocalizationManager.GetTranslation("Sigils/enemy_ophanim", true, 0, true, true, null, null, true);
            public static string enemy_pebbleShield => LocalizationManager.GetTranslation("Sigils/enemy_pebbleShield", true, 0, true, true, null, null, true);
            public static string enemy_slimeClog => LocalizationManager.GetTranslation("Sigils/enemy_slimeClog", true, 0, true, true, null, null, true);
            public static string enemy_slimeDebuff => LocalizationManager.GetTranslation("Sigils/enemy_slimeDebuff", true, 0, true, true, null, null, true);
            /// <summary>
            /// The enemy_special_ keys sort by their remaining text: countdown_1, demonicOffer,
            /// demonicReward. Between the last two, "demonicO" precedes "demonicR" because 'O'
            /// precedes 'R'.
            /// </summary>
            public static string enemy_special_countdown_1 => LocalizationManager.GetTranslation("Sigils/enemy_special_countdown_1", true, 0, true, true, null, null, true);
            public static string enemy_special_demonicOffer => LocalizationManager.GetTranslation("Sigils/enemy_special_demonicOffer", true, 0, true, true, null, null, true);
            public static string enemy_special_demonicReward => LocalizationManager.GetTranslation("Sigils/enemy_special_demonicReward", true, 0, true, true, null, null, true);
            public static string enemy_spiderClog => LocalizationManager.GetTranslation("Sigils/enemy_spiderClog", true, 0, true, true, null, null, true);
            public static string enemy_spiderTrap => LocalizationManager.GetTranslation("Sigils/enemy_spiderTrap", true, 0, true, true, null, null, true);
            /// <summary>
            /// enemy_spiderTrapSmall follows enemy_spiderTrap because the shorter name is a prefix
            /// of the longer one. Both resolve to their own terms, so the small variant does not
            /// fall back to the plain trap text through this code.
            /// </summary>
            public static string enemy_spiderTrapSmall => LocalizationManager.GetTranslation("Sigils/enemy_spiderTrapSmall", true, 0, true, true, null, null, true);
            public static string enemy_spreadDiscard_Medium => LocalizationManager.GetTranslation("Sigils/enemy_spreadDiscard_Medium", true, 0, true, true, null, null, true);
            public static string enemy_spreadOverlapping_large => LocalizationManager.GetTranslation("Sigils/enemy_spreadOverlapping_large", true, 0, true, true, null, null, true);
            /// <summary>
            /// This is the last key in the A to E range. It follows spreadOverlapping_large because
            /// 's' follows 'l' after the shared prefix. Like every property above, each read
            /// performs a fresh GetTranslation lookup with the same fixed arguments, so code that
            /// reads it many times per frame repeats that lookup each time.
            /// </summary>
            public static string enemy_spreadOverlapping_small => LocalizationManager.GetTranslation("Sigils/enemy_spreadOverlapping_small", true, 0, true, true, null, null, true);
        }
    }
}
