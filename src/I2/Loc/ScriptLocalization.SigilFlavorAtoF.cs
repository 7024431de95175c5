/*
 * Exposes the flavor text of sigils as static string properties, each of which hands one fixed
 * term under the SigilFlavor category to I2's LocalizationManager.GetTranslation when it is read.
 * Nothing is cached: every read runs a fresh lookup, so the text follows whatever language is
 * current at that moment. A caller that stores the returned string keeps the text of the language
 * that was active when it was read. The nested static classes only group the properties, so
 * callers write ScriptLocalization.SigilFlavor.name. They hold no state, and the properties need
 * no particular order of calls.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class SigilFlavor
		{
			/// <summary>
			/// Reading this property builds no text itself. It passes the full term
			/// "SigilFlavor/EnemySigil_Boss1_CoverOrDamage_Big" to GetTranslation, where the part
			/// before the slash is the category and the rest is the term name. In I2's parameter
			/// order, the other arguments turn on right-to-left fixing (true), set no line-length
			/// limit for it (0) and skip numbers during that fixing (true). They also turn on
			/// parameter substitution (true), give no GameObject for local parameters (null), give
			/// no override language so the current one is used (null), and allow localized
			/// parameters (true).
			/// </summary>
			public static string EnemySigil_Boss1_CoverOrDamage_Big => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss1_CoverOrDamage_Big", true, 0, true, true, null, null, true);
			/// <summary>
			/// Every property in the class passes the same seven trailing arguments as the one
			/// above, so only the quoted term differs. A term that needs different handling, such
			/// as no parameter substitution, has to get its own argument list rather than a copy of
			/// this pattern.
			/// </summary>
			public static string EnemySigil_Boss1_CoverOrDamage_Small_1 => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss1_CoverOrDamage_Small_1", true, 0, true, true, null, null, true);
			/// <summary>
			/// Parameter substitution is on but no GameObject root is given. Any placeholders in
			/// the translated text can therefore be filled only from parameters registered globally
			/// with LocalizationManager, not from components on a scene object.
			/// </summary>
			public static string EnemySigil_Boss1_Moon_Discard => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss1_Moon_Discard", true, 0, true, true, null, null, true);
			/// <summary>
			/// The quoted term has to match the key in the localization source exactly. The
			/// property name is only the C# handle. Renaming the property alone leaves the lookup
			/// unchanged, but changing the quoted string alone points the property at a different
			/// entry.
			/// </summary>
			public static string EnemySigil_Boss1_Moon_Strength => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss1_Moon_Strength", true, 0, true, true, null, null, true);
			/// <summary>
			/// The =&gt; body makes this a get-only property with no backing field, so it has no
			/// setter and an assignment to it will not compile. Each read is a full lookup call, so
			/// reading it inside a per-frame loop repeats the lookup every frame.
			/// </summary>
			public static string EnemySigil_Boss1_MoonsHeart => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss1_MoonsHeart", true, 0, true, true, null, null, true);
			public static string EnemySigil_Boss1_SpreadForever => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss1_SpreadForever", true, 0, true, true, null, null, true);
			public static string EnemySigil_Boss1_SpreadOnPla => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss1_SpreadOnPla", true, 0, true, true, null, null, true);
			/// <summary>
			/// The EnemySigil_Boss entries start with a capital letter, so they sit ahead of every
			/// lowercase name. The members follow ordinal order, where "E" sorts before "a".
			/// Keeping that order makes a duplicate or out-of-place key easy to spot, and a
			/// duplicate property name would not compile.
			/// </summary>
			public static string EnemySigil_Boss2_BoardRotation => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss2_BoardRotation", true, 0, true, true, null, null, true);
			public static string EnemySigil_Boss2_CoverOrDamage_Full => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss2_CoverOrDamage_Full", true, 0, true, true, null, null, true);
			public static string EnemySigil_Boss2_FullCover => LocalizationManager.GetTranslation ("SigilFlavor/EnemySigil_Boss2_FullCover", true, 0, true, true, null, null, true);
			/// <summary>
			/// For example, reading accumulatorShard while French is the current language returns
			/// the French entry for "SigilFlavor/accumulatorShard". After the language is switched,
			/// the next read returns the new language's text with no other change in this code.
			/// </summary>
			public static string accumulatorShard => LocalizationManager.GetTranslation ("SigilFlavor/accumulatorShard", true, 0, true, true, null, null, true);
			public static string acuminate => LocalizationManager.GetTranslation ("SigilFlavor/acuminate", true, 0, true, true, null, null, true);
			/// <summary>
			/// The first true argument only matters when the current language is right-to-left. For
			/// left-to-right languages the returned text gets no right-to-left reshaping.
			/// </summary>
			public static string aftershock => LocalizationManager.GetTranslation ("SigilFlavor/aftershock", true, 0, true, true, null, null, true);
			public static string amplify => LocalizationManager.GetTranslation ("SigilFlavor/amplify", true, 0, true, true, null, null, true);
			/// <summary>
			/// A line-length limit of 0 means the right-to-left fixing does not split the text into
			/// lines of a set width. Wrapping is left to whatever UI displays the string.
			/// </summary>
			public static string amplimancy => LocalizationManager.GetTranslation ("SigilFlavor/amplimancy", true, 0, true, true, null, null, true);
			public static string annihilate => LocalizationManager.GetTranslation ("SigilFlavor/annihilate", true, 0, true, true, null, null, true);
			public static string apocalypseCharm => LocalizationManager.GetTranslation ("SigilFlavor/apocalypseCharm", true, 0, true, true, null, null, true);
			public static string armorOfRhukos => LocalizationManager.GetTranslation ("SigilFlavor/armorOfRhukos", true, 0, true, true, null, null, true);
			public static string ascend => LocalizationManager.GetTranslation ("SigilFlavor/ascend", true, 0, true, true, null, null, true);
			public static string ashenBlaze => LocalizationManager.GetTranslation ("SigilFlavor/ashenBlaze", true, 0, true, true, null, null, true);
			public static string ashenBurst => LocalizationManager.GetTranslation ("SigilFlavor/ashenBurst", true, 0, true, true, null, null, true);
			public static string ashenMettle => LocalizationManager.GetTranslation ("SigilFlavor/ashenMettle", true, 0, true, true, null, null, true);
			public static string ashenScar => LocalizationManager.GetTranslation ("SigilFlavor/ashenScar", true, 0, true, true, null, null, true);
			/// <summary>
			/// The astral_ prefix is part of the term name, not a second category level. The
			/// looked-up term is "SigilFlavor/astral_anticipate", so these entries share the
			/// SigilFlavor category with all the others, and the underscore and prefix must appear
			/// in the source key as written.
			/// </summary>
			public static string astral_anticipate => LocalizationManager.GetTranslation ("SigilFlavor/astral_anticipate", true, 0, true, true, null, null, true);
			public static string astral_consecrate => LocalizationManager.GetTranslation ("SigilFlavor/astral_consecrate", true, 0, true, true, null, null, true);
			public static string astral_contagion => LocalizationManager.GetTranslation ("SigilFlavor/astral_contagion", true, 0, true, true, null, null, true);
			public static string astral_dustwinnow => LocalizationManager.GetTranslation ("SigilFlavor/astral_dustwinnow", true, 0, true, true, null, null, true);
			public static string astral_fadingDefense => LocalizationManager.GetTranslation ("SigilFlavor/astral_fadingDefense", true, 0, true, true, null, null, true);
			public static string astral_fadingInsight => LocalizationManager.GetTranslation ("SigilFlavor/astral_fadingInsight", true, 0, true, true, null, null, true);
			public static string astral_fadingResolve => LocalizationManager.GetTranslation ("SigilFlavor/astral_fadingResolve", true, 0, true, true, null, null, true);
			public static string astral_fadingVengeance => LocalizationManager.GetTranslation ("SigilFlavor/astral_fadingVengeance", true, 0, true, true, null, null, true);
			public static string astral_gemBurst => LocalizationManager.GetTranslation ("SigilFlavor/astral_gemBurst", true, 0, true, true, null, null, true);
			public static string astral_harness => LocalizationManager.GetTranslation ("SigilFlavor/astral_harness", true, 0, true, true, null, null, true);
			/// <summary>
			/// Each getter is static and touches no shared field, so reading one property never
			/// changes what another returns. The only thing that links them is the language that
			/// LocalizationManager currently uses.
			/// </summary>
			public static string astral_hisEmbrace => LocalizationManager.GetTranslation ("SigilFlavor/astral_hisEmbrace", true, 0, true, true, null, null, true);
			public static string astral_inspirit => LocalizationManager.GetTranslation ("SigilFlavor/astral_inspirit", true, 0, true, true, null, null, true);
			public static string astral_mirisWhisper => LocalizationManager.GetTranslation ("SigilFlavor/astral_mirisWhisper", true, 0, true, true, null, null, true);
			public static string astral_omniform => LocalizationManager.GetTranslation ("SigilFlavor/astral_omniform", true, 0, true, true, null, null, true);
			public static string astral_pactBlessing => LocalizationManager.GetTranslation ("SigilFlavor/astral_pactBlessing", true, 0, true, true, null, null, true);
			public static string astral_pactWard => LocalizationManager.GetTranslation ("SigilFlavor/astral_pactWard", true, 0, true, true, null, null, true);
			public static string astral_peerWithin => LocalizationManager.GetTranslation ("SigilFlavor/astral_peerWithin", true, 0, true, true, null, null, true);
			public static string astral_reiterate => LocalizationManager.GetTranslation ("SigilFlavor/astral_reiterate", true, 0, true, true, null, null, true);
			public static string astral_rhukosTouch => LocalizationManager.GetTranslation ("SigilFlavor/astral_rhukosTouch", true, 0, true, true, null, null, true);
			public static string astral_seal => LocalizationManager.GetTranslation ("SigilFlavor/astral_seal", true, 0, true, true, null, null, true);
			public static string astral_seize => LocalizationManager.GetTranslation ("SigilFlavor/astral_seize", true, 0, true, true, null, null, true);
			public static string astral_sigilwrightsSkill => LocalizationManager.GetTranslation ("SigilFlavor/astral_sigilwrightsSkill", true, 0, true, true, null, null, true);
			public static string astral_siphon => LocalizationManager.GetTranslation ("SigilFlavor/astral_siphon", true, 0, true, true, null, null, true);
			public static string astral_starFracture => LocalizationManager.GetTranslation ("SigilFlavor/astral_starFracture", true, 0, true, true, null, null, true);
			public static string astral_starShadow => LocalizationManager.GetTranslation ("SigilFlavor/astral_starShadow", true, 0, true, true, null, null, true);
			public static string astral_theMark => LocalizationManager.GetTranslation ("SigilFlavor/astral_theMark", true, 0, true, true, null, null, true);
			public static string astral_trickstersMettle => LocalizationManager.GetTranslation ("SigilFlavor/astral_trickstersMettle", true, 0, true, true, null, null, true);
			public static string astral_vacillate => LocalizationManager.GetTranslation ("SigilFlavor/astral_vacillate", true, 0, true, true, null, null, true);
			public static string astral_void => LocalizationManager.GetTranslation ("SigilFlavor/astral_void", true, 0, true, true, null, null, true);
			public static string astral_wither => LocalizationManager.GetTranslation ("SigilFlavor/astral_wither", true, 0, true, true, null, null, true);
			public static string augment => LocalizationManager.GetTranslation ("SigilFlavor/augment", true, 0, true, true, null, null, true);
			/// <summary>
			/// The bane_ and curse_ names further down work the same way as astral_: the prefix is
			/// plain text inside a single key. Renaming such a group means changing every quoted
			/// term and every source entry together.
			/// </summary>
			public static string bane_deadCard => LocalizationManager.GetTranslation ("SigilFlavor/bane_deadCard", true, 0, true, true, null, null, true);
			public static string barbedBucker => LocalizationManager.GetTranslation ("SigilFlavor/barbedBucker", true, 0, true, true, null, null, true);
			public static string barrageOfStars => LocalizationManager.GetTranslation ("SigilFlavor/barrageOfStars", true, 0, true, true, null, null, true);
			public static string barrierShard => LocalizationManager.GetTranslation ("SigilFlavor/barrierShard", true, 0, true, true, null, null, true);
			/// <summary>
			/// Two keys that differ only slightly, such as bloodfield and bloodspill, are separate
			/// terms. A translation added under one never fills the other.
			/// </summary>
			public static string bloodfield => LocalizationManager.GetTranslation ("SigilFlavor/bloodfield", true, 0, true, true, null, null, true);
			public static string bloodspill => LocalizationManager.GetTranslation ("SigilFlavor/bloodspill", true, 0, true, true, null, null, true);
			public static string bloodspillRituual => LocalizationManager.GetTranslation ("SigilFlavor/bloodspillRituual", true, 0, true, true, null, null, true);
			public static string bloodstone => LocalizationManager.GetTranslation ("SigilFlavor/bloodstone", true, 0, true, true, null, null, true);
			public static string bloodstoneRitual => LocalizationManager.GetTranslation ("SigilFlavor/bloodstoneRitual", true, 0, true, true, null, null, true);
			public static string bloodstorm => LocalizationManager.GetTranslation ("SigilFlavor/bloodstorm", true, 0, true, true, null, null, true);
			public static string bulwark => LocalizationManager.GetTranslation ("SigilFlavor/bulwark", true, 0, true, true, null, null, true);
			public static string cauterize => LocalizationManager.GetTranslation ("SigilFlavor/cauterize", true, 0, true, true, null, null, true);
			public static string charge => LocalizationManager.GetTranslation ("SigilFlavor/charge", true, 0, true, true, null, null, true);
			public static string cheat_goatBlood => LocalizationManager.GetTranslation ("SigilFlavor/cheat_goatBlood", true, 0, true, true, null, null, true);
			public static string cinderScrying => LocalizationManager.GetTranslation ("SigilFlavor/cinderScrying", true, 0, true, true, null, null, true);
			public static string clarity => LocalizationManager.GetTranslation ("SigilFlavor/clarity", true, 0, true, true, null, null, true);
			public static string cleave => LocalizationManager.GetTranslation ("SigilFlavor/cleave", true, 0, true, true, null, null, true);
			public static string condemn => LocalizationManager.GetTranslation ("SigilFlavor/condemn", true, 0, true, true, null, null, true);
			public static string conduitShard => LocalizationManager.GetTranslation ("SigilFlavor/conduitShard", true, 0, true, true, null, null, true);
			public static string contingency => LocalizationManager.GetTranslation ("SigilFlavor/contingency", true, 0, true, true, null, null, true);
			public static string convergence => LocalizationManager.GetTranslation ("SigilFlavor/convergence", true, 0, true, true, null, null, true);
			public static string crescendo => LocalizationManager.GetTranslation ("SigilFlavor/crescendo", true, 0, true, true, null, null, true);
			public static string crystallize => LocalizationManager.GetTranslation ("SigilFlavor/crystallize", true, 0, true, true, null, null, true);
			public static string culminate => LocalizationManager.GetTranslation ("SigilFlavor/culminate", true, 0, true, true, null, null, true);
			public static string curioShard => LocalizationManager.GetTranslation ("SigilFlavor/curioShard", true, 0, true, true, null, null, true);
			public static string curiosity => LocalizationManager.GetTranslation ("SigilFlavor/curiosity", true, 0, true, true, null, null, true);
			/// <summary>
			/// Each property looks up only its own term. Reading curse_cover does not load or touch
			/// curse_deadCard or any neighbor, so an entry that is absent from the source shows up
			/// only through the property that names it.
			/// </summary>
			public static string curse_cover => LocalizationManager.GetTranslation ("SigilFlavor/curse_cover", true, 0, true, true, null, null, true);
			public static string curse_deadCard => LocalizationManager.GetTranslation ("SigilFlavor/curse_deadCard", true, 0, true, true, null, null, true);
			public static string curse_decay => LocalizationManager.GetTranslation ("SigilFlavor/curse_decay", true, 0, true, true, null, null, true);
			public static string curse_innate => LocalizationManager.GetTranslation ("SigilFlavor/curse_innate", true, 0, true, true, null, null, true);
			public static string curse_useless => LocalizationManager.GetTranslation ("SigilFlavor/curse_useless", true, 0, true, true, null, null, true);
			public static string darkOmens => LocalizationManager.GetTranslation ("SigilFlavor/darkOmens", true, 0, true, true, null, null, true);
			public static string darkResonance => LocalizationManager.GetTranslation ("SigilFlavor/darkResonance", true, 0, true, true, null, null, true);
			public static string deemWorthy => LocalizationManager.GetTranslation ("SigilFlavor/deemWorthy", true, 0, true, true, null, null, true);
			public static string delve => LocalizationManager.GetTranslation ("SigilFlavor/delve", true, 0, true, true, null, null, true);
			public static string deteriorate => LocalizationManager.GetTranslation ("SigilFlavor/deteriorate", true, 0, true, true, null, null, true);
			public static string diminish => LocalizationManager.GetTranslation ("SigilFlavor/diminish", true, 0, true, true, null, null, true);
			public static string discovery => LocalizationManager.GetTranslation ("SigilFlavor/discovery", true, 0, true, true, null, null, true);
			public static string disperse => LocalizationManager.GetTranslation ("SigilFlavor/disperse", true, 0, true, true, null, null, true);
			public static string dissipate => LocalizationManager.GetTranslation ("SigilFlavor/dissipate", true, 0, true, true, null, null, true);
			public static string dragonSight => LocalizationManager.GetTranslation ("SigilFlavor/dragonSight", true, 0, true, true, null, null, true);
			public static string echostorm => LocalizationManager.GetTranslation ("SigilFlavor/echostorm", true, 0, true, true, null, null, true);
			public static string emberStorm => LocalizationManager.GetTranslation ("SigilFlavor/emberStorm", true, 0, true, true, null, null, true);
			public static string embrittle => LocalizationManager.GetTranslation ("SigilFlavor/embrittle", true, 0, true, true, null, null, true);
			public static string endeavor => LocalizationManager.GetTranslation ("SigilFlavor/endeavor", true, 0, true, true, null, null, true);
			/// <summary>
			/// The enemySigil_ entries come before the enemy_ ones because capital "S" sorts below
			/// "_" in ordinal comparison. A new enemy term goes into the group that matches its
			/// exact spelling, not the one it looks closest to.
			/// </summary>
			public static string enemySigil_directDamage_small_overlap => LocalizationManager.GetTranslation ("SigilFlavor/enemySigil_directDamage_small_overlap", true, 0, true, true, null, null, true);
			public static string enemySigil_fullBoard_loseGhost => LocalizationManager.GetTranslation ("SigilFlavor/enemySigil_fullBoard_loseGhost", true, 0, true, true, null, null, true);
			public static string enemySigil_fullBoard_shieldToAttackRune => LocalizationManager.GetTranslation ("SigilFlavor/enemySigil_fullBoard_shieldToAttackRune", true, 0, true, true, null, null, true);
			public static string enemySigil_priority_directDamage => LocalizationManager.GetTranslation ("SigilFlavor/enemySigil_priority_directDamage", true, 0, true, true, null, null, true);
			/// <summary>
			/// The _Alt suffix is part of the term, so enemy_act3boss_givenCard and
			/// enemy_act3boss_givenCard_Alt are two independent entries, each needing its own
			/// translation in every language.
			/// </summary>
			public static string enemy_act3boss_givenCard => LocalizationManager.GetTranslation ("SigilFlavor/enemy_act3boss_givenCard", true, 0, true, true, null, null, true);
			public static string enemy_act3boss_givenCard_Alt => LocalizationManager.GetTranslation ("SigilFlavor/enemy_act3boss_givenCard_Alt", true, 0, true, true, null, null, true);
			public static string enemy_act3boss_singleEnemy => LocalizationManager.GetTranslation ("SigilFlavor/enemy_act3boss_singleEnemy", true, 0, true, true, null, null, true);
			public static string enemy_act3boss_starting1 => LocalizationManager.GetTranslation ("SigilFlavor/enemy_act3boss_starting1", true, 0, true, true, null, null, true);
			/// <summary>
			/// Suffixes such as _5 here and _1 in enemy_special_countdown_1 are literal characters
			/// of the key. No number from them reaches GetTranslation, and any count that shows up
			/// in the text comes from the translation itself or from parameter substitution.
			/// </summary>
			public static string enemy_blocker_sizeIncreasing_5 => LocalizationManager.GetTranslation ("SigilFlavor/enemy_blocker_sizeIncreasing_5", true, 0, true, true, null, null, true);
			public static string enemy_blocker_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_blocker_small", true, 0, true, true, null, null, true);
			public static string enemy_blocker_small_eternal => LocalizationManager.GetTranslation ("SigilFlavor/enemy_blocker_small_eternal", true, 0, true, true, null, null, true);
			public static string enemy_blocker_spreading => LocalizationManager.GetTranslation ("SigilFlavor/enemy_blocker_spreading", true, 0, true, true, null, null, true);
			public static string enemy_boss_giveStrength => LocalizationManager.GetTranslation ("SigilFlavor/enemy_boss_giveStrength", true, 0, true, true, null, null, true);
			public static string enemy_boss_giveStrengthForBonus => LocalizationManager.GetTranslation ("SigilFlavor/enemy_boss_giveStrengthForBonus", true, 0, true, true, null, null, true);
			public static string enemy_boss_spreadStrength => LocalizationManager.GetTranslation ("SigilFlavor/enemy_boss_spreadStrength", true, 0, true, true, null, null, true);
			public static string enemy_boss_spreadStrength_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_boss_spreadStrength_small", true, 0, true, true, null, null, true);
			public static string enemy_clogDamage_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_clogDamage_small", true, 0, true, true, null, null, true);
			public static string enemy_clogTrigger_medium => LocalizationManager.GetTranslation ("SigilFlavor/enemy_clogTrigger_medium", true, 0, true, true, null, null, true);
			public static string enemy_clogTrigger_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_clogTrigger_small", true, 0, true, true, null, null, true);
			public static string enemy_clog_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_clog_small", true, 0, true, true, null, null, true);
			public static string enemy_deathEliteSigil => LocalizationManager.GetTranslation ("SigilFlavor/enemy_deathEliteSigil", true, 0, true, true, null, null, true);
			public static string enemy_debuffCardDamageStrong_full => LocalizationManager.GetTranslation ("SigilFlavor/enemy_debuffCardDamageStrong_full", true, 0, true, true, null, null, true);
			public static string enemy_debuffCardDamage_medium => LocalizationManager.GetTranslation ("SigilFlavor/enemy_debuffCardDamage_medium", true, 0, true, true, null, null, true);
			public static string enemy_debuffCardDamage_mediumPetal => LocalizationManager.GetTranslation ("SigilFlavor/enemy_debuffCardDamage_mediumPetal", true, 0, true, true, null, null, true);
			public static string enemy_demonBargain => LocalizationManager.GetTranslation ("SigilFlavor/enemy_demonBargain", true, 0, true, true, null, null, true);
			public static string enemy_demonDemand => LocalizationManager.GetTranslation ("SigilFlavor/enemy_demonDemand", true, 0, true, true, null, null, true);
			public static string enemy_directDamage_medium => LocalizationManager.GetTranslation ("SigilFlavor/enemy_directDamage_medium", true, 0, true, true, null, null, true);
			public static string enemy_directDamage_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_directDamage_small", true, 0, true, true, null, null, true);
			public static string enemy_directDamage_verySmall => LocalizationManager.GetTranslation ("SigilFlavor/enemy_directDamage_verySmall", true, 0, true, true, null, null, true);
			public static string enemy_foreverClog_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_foreverClog_small", true, 0, true, true, null, null, true);
			public static string enemy_full_givePersistOne_Alt => LocalizationManager.GetTranslation ("SigilFlavor/enemy_full_givePersistOne_Alt", true, 0, true, true, null, null, true);
			public static string enemy_full_giveStrength_NonEternal => LocalizationManager.GetTranslation ("SigilFlavor/enemy_full_giveStrength_NonEternal", true, 0, true, true, null, null, true);
			public static string enemy_full_giverPersistOne => LocalizationManager.GetTranslation ("SigilFlavor/enemy_full_giverPersistOne", true, 0, true, true, null, null, true);
			public static string enemy_full_turnStart_InfuseWithShape => LocalizationManager.GetTranslation ("SigilFlavor/enemy_full_turnStart_InfuseWithShape", true, 0, true, true, null, null, true);
			public static string enemy_instandDeath_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_instandDeath_small", true, 0, true, true, null, null, true);
			/// <summary>
			/// The three multibomb entries share a stem but end with different words before
			/// _selfRemove. Each resolves to its own "SigilFlavor/enemy_multibomb_..." term, and
			/// nothing in the getter relates one to another.
			/// </summary>
			public static string enemy_multibomb_angry_selfRemove => LocalizationManager.GetTranslation ("SigilFlavor/enemy_multibomb_angry_selfRemove", true, 0, true, true, null, null, true);
			public static string enemy_multibomb_damage_selfRemove => LocalizationManager.GetTranslation ("SigilFlavor/enemy_multibomb_damage_selfRemove", true, 0, true, true, null, null, true);
			public static string enemy_multibomb_enemyUtility_selfRemove => LocalizationManager.GetTranslation ("SigilFlavor/enemy_multibomb_enemyUtility_selfRemove", true, 0, true, true, null, null, true);
			public static string enemy_special_countdown_1 => LocalizationManager.GetTranslation ("SigilFlavor/enemy_special_countdown_1", true, 0, true, true, null, null, true);
			public static string enemy_special_demonicOffer => LocalizationManager.GetTranslation ("SigilFlavor/enemy_special_demonicOffer", true, 0, true, true, null, null, true);
			public static string enemy_special_demonicReward => LocalizationManager.GetTranslation ("SigilFlavor/enemy_special_demonicReward", true, 0, true, true, null, null, true);
			public static string enemy_spiderClog => LocalizationManager.GetTranslation ("SigilFlavor/enemy_spiderClog", true, 0, true, true, null, null, true);
			public static string enemy_spiderTrap => LocalizationManager.GetTranslation ("SigilFlavor/enemy_spiderTrap", true, 0, true, true, null, null, true);
			public static string enemy_spiderTrapSmall => LocalizationManager.GetTranslation ("SigilFlavor/enemy_spiderTrapSmall", true, 0, true, true, null, null, true);
			public static string enemy_spreadDiscard_Medium => LocalizationManager.GetTranslation ("SigilFlavor/enemy_spreadDiscard_Medium", true, 0, true, true, null, null, true);
			public static string enemy_spreadOverlapping_large => LocalizationManager.GetTranslation ("SigilFlavor/enemy_spreadOverlapping_large", true, 0, true, true, null, null, true);
			public static string enemy_spreadOverlapping_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_spreadOverlapping_small", true, 0, true, true, null, null, true);
			public static string enemy_timeBomb => LocalizationManager.GetTranslation ("SigilFlavor/enemy_timeBomb", true, 0, true, true, null, null, true);
			public static string enemy_transform_badAttack_full => LocalizationManager.GetTranslation ("SigilFlavor/enemy_transform_badAttack_full", true, 0, true, true, null, null, true);
			public static string enemy_transform_badAttack_medium => LocalizationManager.GetTranslation ("SigilFlavor/enemy_transform_badAttack_medium", true, 0, true, true, null, null, true);
			public static string enemy_weakenShield_small => LocalizationManager.GetTranslation ("SigilFlavor/enemy_weakenShield_small", true, 0, true, true, null, null, true);
			/// <summary>
			/// The enemy_wizard entries are ordered by the letter after "wizard", so Attack, Avoid,
			/// Bomb, Buff, DamageTrigger and then Spread. Capital letters compare by code point
			/// like any other character.
			/// </summary>
			public static string enemy_wizardAttack => LocalizationManager.GetTranslation ("SigilFlavor/enemy_wizardAttack", true, 0, true, true, null, null, true);
			public static string enemy_wizardAvoid => LocalizationManager.GetTranslation ("SigilFlavor/enemy_wizardAvoid", true, 0, true, true, null, null, true);
			public static string enemy_wizardBomb => LocalizationManager.GetTranslation ("SigilFlavor/enemy_wizardBomb", true, 0, true, true, null, null, true);
			public static string enemy_wizardBuff => LocalizationManager.GetTranslation ("SigilFlavor/enemy_wizardBuff", true, 0, true, true, null, null, true);
			public static string enemy_wizardDamageTrigger => LocalizationManager.GetTranslation ("SigilFlavor/enemy_wizardDamageTrigger", true, 0, true, true, null, null, true);
			public static string enemy_wizardSpread => LocalizationManager.GetTranslation ("SigilFlavor/enemy_wizardSpread", true, 0, true, true, null, null, true);
			/// <summary>
			/// From epiphany on, the keys go back to unprefixed lowercase names. "enemy_..." sorts
			/// before "epiphany" because "n" comes before "p".
			/// </summary>
			public static string epiphany => LocalizationManager.GetTranslation ("SigilFlavor/epiphany", true, 0, true, true, null, null, true);
			public static string eternalize => LocalizationManager.GetTranslation ("SigilFlavor/eternalize", true, 0, true, true, null, null, true);
			public static string everfire => LocalizationManager.GetTranslation ("SigilFlavor/everfire", true, 0, true, true, null, null, true);
			public static string exchange => LocalizationManager.GetTranslation ("SigilFlavor/exchange", true, 0, true, true, null, null, true);
			public static string exploration => LocalizationManager.GetTranslation ("SigilFlavor/exploration", true, 0, true, true, null, null, true);
			public static string exposeWeakness => LocalizationManager.GetTranslation ("SigilFlavor/exposeWeakness", true, 0, true, true, null, null, true);
			/// <summary>
			/// Like every entry, fangShard may hand back a different string object on each read. C#
			/// string == compares text, so two reads that yield the same translation compare equal
			/// even when they are separate objects.
			/// </summary>
			public static string fangShard => LocalizationManager.GetTranslation ("SigilFlavor/fangShard", true, 0, true, true, null, null, true);
			public static string farsight => LocalizationManager.GetTranslation ("SigilFlavor/farsight", true, 0, true, true, null, null, true);
			public static string fatesWager => LocalizationManager.GetTranslation ("SigilFlavor/fatesWager", true, 0, true, true, null, null, true);
			public static string felwesTreachery => LocalizationManager.GetTranslation ("SigilFlavor/felwesTreachery", true, 0, true, true, null, null, true);
			public static string flameOfRenewal => LocalizationManager.GetTranslation ("SigilFlavor/flameOfRenewal", true, 0, true, true, null, null, true);
			public static string flameWeave => LocalizationManager.GetTranslation ("SigilFlavor/flameWeave", true, 0, true, true, null, null, true);
			public static string flurry => LocalizationManager.GetTranslation ("SigilFlavor/flurry", true, 0, true, true, null, null, true);
			public static string focusStrike => LocalizationManager.GetTranslation ("SigilFlavor/focusStrike", true, 0, true, true, null, null, true);
			public static string fontOfShadows => LocalizationManager.GetTranslation ("SigilFlavor/fontOfShadows", true, 0, true, true, null, null, true);
			/// <summary>
			/// foresee is the last key in this ordinal run. A new key belongs at its sorted place.
			/// Its term string is "SigilFlavor/" plus the exact key used in the localization
			/// source, and its trailing arguments should match the ones above so that it gets the
			/// same right-to-left and parameter handling.
			/// </summary>
			public static string foresee => LocalizationManager.GetTranslation ("SigilFlavor/foresee", true, 0, true, true, null, null, true);
		}

	}
}
