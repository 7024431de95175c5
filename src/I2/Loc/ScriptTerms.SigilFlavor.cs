/*
 * Holds a fixed table of string constants, reached as ScriptTerms.SigilFlavor, in which each value
 * is the text "SigilFlavor/" followed by the field's own name spelled exactly as declared. Code
 * that needs one of these keys can name the field rather than type the literal, so a misspelled
 * field name fails to compile where a misspelled literal would not. Nothing here holds state or
 * runs at load time: const fields are compile-time values with no initialization order, no
 * allocation and no way to change at run time. The entries are listed in ordinal, case-sensitive
 * order, which puts the names that start with an uppercase letter first.
 */
namespace I2.Loc
{
public static partial class ScriptTerms
{
    /// <summary>
    /// The nested class name matches the text before the slash in every value below, so
    /// ScriptTerms.SigilFlavor.acuminate yields "SigilFlavor/acuminate". Its 324 members are all
    /// const, so the compiler copies each literal into the calling code. A caller in another
    /// assembly therefore keeps the old text, if a value here changes, until that caller is
    /// rebuilt.
    /// </summary>
    public static class SigilFlavor
    {
        /// <summary>
        /// These names start with an uppercase letter, and ordinal comparison ranks 'E' (0x45)
        /// below every lowercase letter. That is why these ten entries come before
        /// accumulatorShard, even though a case-insensitive alphabet would file them among the e's.
        /// Within the group, EnemySigil_Boss1_CoverOrDamage_Big precedes
        /// EnemySigil_Boss1_CoverOrDamage_Small_1 because 'B' sorts below 'S'.
        /// </summary>
        public const string EnemySigil_Boss1_CoverOrDamage_Big = "SigilFlavor/EnemySigil_Boss1_CoverOrDamage_Big";
        public const string EnemySigil_Boss1_CoverOrDamage_Small_1 = "SigilFlavor/EnemySigil_Boss1_CoverOrDamage_Small_1";
        public const string EnemySigil_Boss1_Moon_Discard = "SigilFlavor/EnemySigil_Boss1_Moon_Discard";
        public const string EnemySigil_Boss1_Moon_Strength = "SigilFlavor/EnemySigil_Boss1_Moon_Strength";
        /// <summary>
        /// Moon_Discard and Moon_Strength sit above MoonsHeart because underscore (0x5F) ranks
        /// below lowercase 's' (0x73) in ordinal order. To keep the list sorted, a new name in this
        /// family goes where that byte comparison puts it, not where reading order would suggest.
        /// </summary>
        public const string EnemySigil_Boss1_MoonsHeart = "SigilFlavor/EnemySigil_Boss1_MoonsHeart";
        public const string EnemySigil_Boss1_SpreadForever = "SigilFlavor/EnemySigil_Boss1_SpreadForever";
        public const string EnemySigil_Boss1_SpreadOnPla = "SigilFlavor/EnemySigil_Boss1_SpreadOnPla";
        public const string EnemySigil_Boss2_BoardRotation = "SigilFlavor/EnemySigil_Boss2_BoardRotation";
        public const string EnemySigil_Boss2_CoverOrDamage_Full = "SigilFlavor/EnemySigil_Boss2_CoverOrDamage_Full";
        public const string EnemySigil_Boss2_FullCover = "SigilFlavor/EnemySigil_Boss2_FullCover";
        /// <summary>
        /// Lowercase-led entries begin here and run to the end of the class in ordinal order. For
        /// example, accumulatorShard comes before acuminate because their third characters compare
        /// 'c' below 'u'.
        /// </summary>
        public const string accumulatorShard = "SigilFlavor/accumulatorShard";
        public const string acuminate = "SigilFlavor/acuminate";
        public const string aftershock = "SigilFlavor/aftershock";
        public const string amplify = "SigilFlavor/amplify";
        public const string amplimancy = "SigilFlavor/amplimancy";
        public const string annihilate = "SigilFlavor/annihilate";
        public const string apocalypseCharm = "SigilFlavor/apocalypseCharm";
        public const string armorOfRhukos = "SigilFlavor/armorOfRhukos";
        public const string ascend = "SigilFlavor/ascend";
        public const string ashenBlaze = "SigilFlavor/ashenBlaze";
        public const string ashenBurst = "SigilFlavor/ashenBurst";
        public const string ashenMettle = "SigilFlavor/ashenMettle";
        public const string ashenScar = "SigilFlavor/ashenScar";
        /// <summary>
        /// The astral_ prefix gathers thirty entries, astral_anticipate through astral_wither, into
        /// one contiguous block only as a side effect of sorting. Nothing else in the class groups
        /// them, and a new astral_ name lands inside the block only when it is inserted in order.
        /// </summary>
        public const string astral_anticipate = "SigilFlavor/astral_anticipate";
        public const string astral_consecrate = "SigilFlavor/astral_consecrate";
        public const string astral_contagion = "SigilFlavor/astral_contagion";
        public const string astral_dustwinnow = "SigilFlavor/astral_dustwinnow";
        public const string astral_fadingDefense = "SigilFlavor/astral_fadingDefense";
        public const string astral_fadingInsight = "SigilFlavor/astral_fadingInsight";
        public const string astral_fadingResolve = "SigilFlavor/astral_fadingResolve";
        public const string astral_fadingVengeance = "SigilFlavor/astral_fadingVengeance";
        public const string astral_gemBurst = "SigilFlavor/astral_gemBurst";
        public const string astral_harness = "SigilFlavor/astral_harness";
        public const string astral_hisEmbrace = "SigilFlavor/astral_hisEmbrace";
        public const string astral_inspirit = "SigilFlavor/astral_inspirit";
        public const string astral_mirisWhisper = "SigilFlavor/astral_mirisWhisper";
        public const string astral_omniform = "SigilFlavor/astral_omniform";
        public const string astral_pactBlessing = "SigilFlavor/astral_pactBlessing";
        public const string astral_pactWard = "SigilFlavor/astral_pactWard";
        public const string astral_peerWithin = "SigilFlavor/astral_peerWithin";
        public const string astral_reiterate = "SigilFlavor/astral_reiterate";
        public const string astral_rhukosTouch = "SigilFlavor/astral_rhukosTouch";
        public const string astral_seal = "SigilFlavor/astral_seal";
        public const string astral_seize = "SigilFlavor/astral_seize";
        public const string astral_sigilwrightsSkill = "SigilFlavor/astral_sigilwrightsSkill";
        public const string astral_siphon = "SigilFlavor/astral_siphon";
        public const string astral_starFracture = "SigilFlavor/astral_starFracture";
        public const string astral_starShadow = "SigilFlavor/astral_starShadow";
        public const string astral_theMark = "SigilFlavor/astral_theMark";
        public const string astral_trickstersMettle = "SigilFlavor/astral_trickstersMettle";
        public const string astral_vacillate = "SigilFlavor/astral_vacillate";
        public const string astral_void = "SigilFlavor/astral_void";
        public const string astral_wither = "SigilFlavor/astral_wither";
        public const string augment = "SigilFlavor/augment";
        /// <summary>
        /// bane_deadCard and curse_deadCard share a suffix but sit twenty-seven entries apart,
        /// because ordering compares whole names from the first character and the shared ending
        /// never comes into play.
        /// </summary>
        public const string bane_deadCard = "SigilFlavor/bane_deadCard";
        public const string barbedBucker = "SigilFlavor/barbedBucker";
        public const string barrageOfStars = "SigilFlavor/barrageOfStars";
        public const string barrierShard = "SigilFlavor/barrierShard";
        public const string bloodfield = "SigilFlavor/bloodfield";
        public const string bloodspill = "SigilFlavor/bloodspill";
        /// <summary>
        /// bloodspillRituual sorts before bloodstone because 'p' ranks below 't' at the eighth
        /// character. The identifier and its value share the same spelling, so callers use the name
        /// exactly as it stands.
        /// </summary>
        public const string bloodspillRituual = "SigilFlavor/bloodspillRituual";
        public const string bloodstone = "SigilFlavor/bloodstone";
        public const string bloodstoneRitual = "SigilFlavor/bloodstoneRitual";
        public const string bloodstorm = "SigilFlavor/bloodstorm";
        public const string bulwark = "SigilFlavor/bulwark";
        public const string cauterize = "SigilFlavor/cauterize";
        public const string charge = "SigilFlavor/charge";
        public const string cheat_goatBlood = "SigilFlavor/cheat_goatBlood";
        public const string cinderScrying = "SigilFlavor/cinderScrying";
        public const string clarity = "SigilFlavor/clarity";
        public const string cleave = "SigilFlavor/cleave";
        public const string condemn = "SigilFlavor/condemn";
        public const string conduitShard = "SigilFlavor/conduitShard";
        public const string contingency = "SigilFlavor/contingency";
        public const string convergence = "SigilFlavor/convergence";
        public const string crescendo = "SigilFlavor/crescendo";
        public const string crystallize = "SigilFlavor/crystallize";
        public const string culminate = "SigilFlavor/culminate";
        /// <summary>
        /// curioShard precedes curiosity because, after the shared "curio", uppercase 'S' (0x53)
        /// ranks below lowercase 's' (0x73). A case-insensitive sort would treat the two as equal
        /// at that point and decide by later characters instead.
        /// </summary>
        public const string curioShard = "SigilFlavor/curioShard";
        public const string curiosity = "SigilFlavor/curiosity";
        /// <summary>
        /// The curse_ run has five entries, curse_cover through curse_useless. It follows curiosity
        /// because, at the fourth character, 's' in "curs" outranks 'i' in "curi".
        /// </summary>
        public const string curse_cover = "SigilFlavor/curse_cover";
        public const string curse_deadCard = "SigilFlavor/curse_deadCard";
        public const string curse_decay = "SigilFlavor/curse_decay";
        public const string curse_innate = "SigilFlavor/curse_innate";
        public const string curse_useless = "SigilFlavor/curse_useless";
        public const string darkOmens = "SigilFlavor/darkOmens";
        public const string darkResonance = "SigilFlavor/darkResonance";
        public const string deemWorthy = "SigilFlavor/deemWorthy";
        public const string delve = "SigilFlavor/delve";
        public const string deteriorate = "SigilFlavor/deteriorate";
        public const string diminish = "SigilFlavor/diminish";
        public const string discovery = "SigilFlavor/discovery";
        public const string disperse = "SigilFlavor/disperse";
        public const string dissipate = "SigilFlavor/dissipate";
        public const string dragonSight = "SigilFlavor/dragonSight";
        public const string echostorm = "SigilFlavor/echostorm";
        public const string emberStorm = "SigilFlavor/emberStorm";
        public const string embrittle = "SigilFlavor/embrittle";
        public const string endeavor = "SigilFlavor/endeavor";
        /// <summary>
        /// Names starting with enemySigil_ precede every enemy_ name because 'S' (0x53) ranks below
        /// '_' (0x5F) at the sixth character. This keeps these four entries apart from the
        /// uppercase EnemySigil_ group at the top, which differs from them only in its first
        /// letter.
        /// </summary>
        public const string enemySigil_directDamage_small_overlap = "SigilFlavor/enemySigil_directDamage_small_overlap";
        public const string enemySigil_fullBoard_loseGhost = "SigilFlavor/enemySigil_fullBoard_loseGhost";
        public const string enemySigil_fullBoard_shieldToAttackRune = "SigilFlavor/enemySigil_fullBoard_shieldToAttackRune";
        public const string enemySigil_priority_directDamage = "SigilFlavor/enemySigil_priority_directDamage";
        /// <summary>
        /// The enemy_ block spans fifty-three entries, ending at enemy_wizardSpread. Within it,
        /// enemy_act3boss_givenCard comes before enemy_act3boss_givenCard_Alt because a string that
        /// is a prefix of another always sorts first.
        /// </summary>
        public const string enemy_act3boss_givenCard = "SigilFlavor/enemy_act3boss_givenCard";
        public const string enemy_act3boss_givenCard_Alt = "SigilFlavor/enemy_act3boss_givenCard_Alt";
        public const string enemy_act3boss_singleEnemy = "SigilFlavor/enemy_act3boss_singleEnemy";
        public const string enemy_act3boss_starting1 = "SigilFlavor/enemy_act3boss_starting1";
        public const string enemy_blocker_sizeIncreasing_5 = "SigilFlavor/enemy_blocker_sizeIncreasing_5";
        public const string enemy_blocker_small = "SigilFlavor/enemy_blocker_small";
        public const string enemy_blocker_small_eternal = "SigilFlavor/enemy_blocker_small_eternal";
        public const string enemy_blocker_spreading = "SigilFlavor/enemy_blocker_spreading";
        public const string enemy_boss_giveStrength = "SigilFlavor/enemy_boss_giveStrength";
        public const string enemy_boss_giveStrengthForBonus = "SigilFlavor/enemy_boss_giveStrengthForBonus";
        public const string enemy_boss_spreadStrength = "SigilFlavor/enemy_boss_spreadStrength";
        public const string enemy_boss_spreadStrength_small = "SigilFlavor/enemy_boss_spreadStrength_small";
        /// <summary>
        /// enemy_clogDamage_small, enemy_clogTrigger_medium and enemy_clogTrigger_small all precede
        /// enemy_clog_small. After "enemy_clog" the next characters are 'D' (0x44), 'T' (0x54) and
        /// '_' (0x5F), and ordinal order ranks them in that sequence.
        /// </summary>
        public const string enemy_clogDamage_small = "SigilFlavor/enemy_clogDamage_small";
        public const string enemy_clogTrigger_medium = "SigilFlavor/enemy_clogTrigger_medium";
        public const string enemy_clogTrigger_small = "SigilFlavor/enemy_clogTrigger_small";
        public const string enemy_clog_small = "SigilFlavor/enemy_clog_small";
        public const string enemy_deathEliteSigil = "SigilFlavor/enemy_deathEliteSigil";
        public const string enemy_debuffCardDamageStrong_full = "SigilFlavor/enemy_debuffCardDamageStrong_full";
        public const string enemy_debuffCardDamage_medium = "SigilFlavor/enemy_debuffCardDamage_medium";
        public const string enemy_debuffCardDamage_mediumPetal = "SigilFlavor/enemy_debuffCardDamage_mediumPetal";
        public const string enemy_demonBargain = "SigilFlavor/enemy_demonBargain";
        public const string enemy_demonDemand = "SigilFlavor/enemy_demonDemand";
        public const string enemy_directDamage_medium = "SigilFlavor/enemy_directDamage_medium";
        public const string enemy_directDamage_small = "SigilFlavor/enemy_directDamage_small";
        public const string enemy_directDamage_verySmall = "SigilFlavor/enemy_directDamage_verySmall";
        public const string enemy_foreverClog_small = "SigilFlavor/enemy_foreverClog_small";
        /// <summary>
        /// The three enemy_full_give entries are ordered givePersistOne_Alt,
        /// giveStrength_NonEternal, then giverPersistOne. The character after "give" is 'P', then
        /// 'S', then lowercase 'r', and the uppercase letters rank lower.
        /// </summary>
        public const string enemy_full_givePersistOne_Alt = "SigilFlavor/enemy_full_givePersistOne_Alt";
        public const string enemy_full_giveStrength_NonEternal = "SigilFlavor/enemy_full_giveStrength_NonEternal";
        public const string enemy_full_giverPersistOne = "SigilFlavor/enemy_full_giverPersistOne";
        public const string enemy_full_turnStart_InfuseWithShape = "SigilFlavor/enemy_full_turnStart_InfuseWithShape";
        public const string enemy_instandDeath_small = "SigilFlavor/enemy_instandDeath_small";
        public const string enemy_multibomb_angry_selfRemove = "SigilFlavor/enemy_multibomb_angry_selfRemove";
        public const string enemy_multibomb_damage_selfRemove = "SigilFlavor/enemy_multibomb_damage_selfRemove";
        public const string enemy_multibomb_enemyUtility_selfRemove = "SigilFlavor/enemy_multibomb_enemyUtility_selfRemove";
        public const string enemy_special_countdown_1 = "SigilFlavor/enemy_special_countdown_1";
        public const string enemy_special_demonicOffer = "SigilFlavor/enemy_special_demonicOffer";
        public const string enemy_special_demonicReward = "SigilFlavor/enemy_special_demonicReward";
        public const string enemy_spiderClog = "SigilFlavor/enemy_spiderClog";
        public const string enemy_spiderTrap = "SigilFlavor/enemy_spiderTrap";
        public const string enemy_spiderTrapSmall = "SigilFlavor/enemy_spiderTrapSmall";
        public const string enemy_spreadDiscard_Medium = "SigilFlavor/enemy_spreadDiscard_Medium";
        public const string enemy_spreadOverlapping_large = "SigilFlavor/enemy_spreadOverlapping_large";
        public const string enemy_spreadOverlapping_small = "SigilFlavor/enemy_spreadOverlapping_small";
        public const string enemy_timeBomb = "SigilFlavor/enemy_timeBomb";
        public const string enemy_transform_badAttack_full = "SigilFlavor/enemy_transform_badAttack_full";
        public const string enemy_transform_badAttack_medium = "SigilFlavor/enemy_transform_badAttack_medium";
        public const string enemy_weakenShield_small = "SigilFlavor/enemy_weakenShield_small";
        public const string enemy_wizardAttack = "SigilFlavor/enemy_wizardAttack";
        public const string enemy_wizardAvoid = "SigilFlavor/enemy_wizardAvoid";
        public const string enemy_wizardBomb = "SigilFlavor/enemy_wizardBomb";
        public const string enemy_wizardBuff = "SigilFlavor/enemy_wizardBuff";
        public const string enemy_wizardDamageTrigger = "SigilFlavor/enemy_wizardDamageTrigger";
        public const string enemy_wizardSpread = "SigilFlavor/enemy_wizardSpread";
        /// <summary>
        /// With the enemy_ block closed, the list returns to single-word names. epiphany follows
        /// enemy_wizardSpread because 'p' outranks 'n' at the second character.
        /// </summary>
        public const string epiphany = "SigilFlavor/epiphany";
        public const string eternalize = "SigilFlavor/eternalize";
        public const string everfire = "SigilFlavor/everfire";
        public const string exchange = "SigilFlavor/exchange";
        public const string exploration = "SigilFlavor/exploration";
        public const string exposeWeakness = "SigilFlavor/exposeWeakness";
        public const string fangShard = "SigilFlavor/fangShard";
        public const string farsight = "SigilFlavor/farsight";
        public const string fatesWager = "SigilFlavor/fatesWager";
        public const string felwesTreachery = "SigilFlavor/felwesTreachery";
        public const string flameOfRenewal = "SigilFlavor/flameOfRenewal";
        public const string flameWeave = "SigilFlavor/flameWeave";
        public const string flurry = "SigilFlavor/flurry";
        public const string focusStrike = "SigilFlavor/focusStrike";
        public const string fontOfShadows = "SigilFlavor/fontOfShadows";
        public const string foresee = "SigilFlavor/foresee";
        public const string fortify = "SigilFlavor/fortify";
        public const string fracture = "SigilFlavor/fracture";
        public const string fragmentationRite = "SigilFlavor/fragmentationRite";
        public const string frenzy = "SigilFlavor/frenzy";
        public const string fromTheAshes = "SigilFlavor/fromTheAshes";
        public const string galvanize = "SigilFlavor/galvanize";
        public const string ghostform = "SigilFlavor/ghostform";
        /// <summary>
        /// Eight glass-prefixed names run from glassAccumulator to glassVault. Some share a word
        /// with a shard-named entry elsewhere in the list, such as glassConduit and conduitShard,
        /// but sorting by first character places each pair far apart.
        /// </summary>
        public const string glassAccumulator = "SigilFlavor/glassAccumulator";
        public const string glassBarb = "SigilFlavor/glassBarb";
        public const string glassCannon = "SigilFlavor/glassCannon";
        public const string glassConduit = "SigilFlavor/glassConduit";
        public const string glassNova = "SigilFlavor/glassNova";
        public const string glassOssuary = "SigilFlavor/glassOssuary";
        public const string glassResonator = "SigilFlavor/glassResonator";
        public const string glassVault = "SigilFlavor/glassVault";
        public const string glimpseBehond = "SigilFlavor/glimpseBehond";
        public const string glimpseOfDawn = "SigilFlavor/glimpseOfDawn";
        public const string grapeshot = "SigilFlavor/grapeshot";
        public const string gravelShard = "SigilFlavor/gravelShard";
        public const string grimIncantation = "SigilFlavor/grimIncantation";
        public const string hailOfStars = "SigilFlavor/hailOfStars";
        public const string handfulOfGravel = "SigilFlavor/handfulOfGravel";
        public const string handfulOfHandfuls = "SigilFlavor/handfulOfHandfuls";
        public const string handfulOfShards = "SigilFlavor/handfulOfShards";
        public const string hone = "SigilFlavor/hone";
        public const string ichorShield = "SigilFlavor/ichorShield";
        public const string imbue = "SigilFlavor/imbue";
        public const string infuriate = "SigilFlavor/infuriate";
        public const string intensify = "SigilFlavor/intensify";
        public const string invokeTheSkies = "SigilFlavor/invokeTheSkies";
        public const string iridescence = "SigilFlavor/iridescence";
        public const string keystone = "SigilFlavor/keystone";
        public const string machinate = "SigilFlavor/machinate";
        public const string malwesEscape = "SigilFlavor/malwesEscape";
        public const string malwesResolve = "SigilFlavor/malwesResolve";
        public const string markOfDeath = "SigilFlavor/markOfDeath";
        public const string mettle = "SigilFlavor/mettle";
        public const string mindCleave = "SigilFlavor/mindCleave";
        public const string moderation = "SigilFlavor/moderation";
        public const string moonshardRitual = "SigilFlavor/moonshardRitual";
        public const string myriadBlade = "SigilFlavor/myriadBlade";
        public const string netherwhelm = "SigilFlavor/netherwhelm";
        public const string obliterate = "SigilFlavor/obliterate";
        public const string oblivionCrest = "SigilFlavor/oblivionCrest";
        public const string oculusShard = "SigilFlavor/oculusShard";
        public const string optimize = "SigilFlavor/optimize";
        public const string ossuaryShard = "SigilFlavor/ossuaryShard";
        public const string outlast = "SigilFlavor/outlast";
        public const string overwhelm = "SigilFlavor/overwhelm";
        public const string paraselene = "SigilFlavor/paraselene";
        public const string parhelion = "SigilFlavor/parhelion";
        public const string patientOffensive = "SigilFlavor/patientOffensive";
        public const string portentOfDoom = "SigilFlavor/portentOfDoom";
        /// <summary>
        /// potential precedes potentiate because they share "potentia" and then 'l' ranks below
        /// 't'. Names that differ this late are easy to swap when adding entries by hand, and only
        /// a character-by-character ordinal comparison settles their place.
        /// </summary>
        public const string potential = "SigilFlavor/potential";
        public const string potentiate = "SigilFlavor/potentiate";
        public const string premonition = "SigilFlavor/premonition";
        public const string prophesize = "SigilFlavor/prophesize";
        public const string rainOfBlood = "SigilFlavor/rainOfBlood";
        public const string recall = "SigilFlavor/recall";
        public const string reduce = "SigilFlavor/reduce";
        public const string reflection = "SigilFlavor/reflection";
        public const string reflex = "SigilFlavor/reflex";
        public const string refresh = "SigilFlavor/refresh";
        public const string relentlessStrike = "SigilFlavor/relentlessStrike";
        public const string rendSoul = "SigilFlavor/rendSoul";
        public const string replicator = "SigilFlavor/replicator";
        public const string repulse = "SigilFlavor/repulse";
        public const string repurpose = "SigilFlavor/repurpose";
        public const string reverberate = "SigilFlavor/reverberate";
        public const string reverie = "SigilFlavor/reverie";
        /// <summary>
        /// rhukosQuandry falls between reverie and ritualOfCuts because 'h' sits between 'e' and
        /// 'i' at the second character.
        /// </summary>
        public const string rhukosQuandry = "SigilFlavor/rhukosQuandry";
        public const string ritualOfCuts = "SigilFlavor/ritualOfCuts";
        public const string rummage = "SigilFlavor/rummage";
        public const string runecast = "SigilFlavor/runecast";
        public const string runesong = "SigilFlavor/runesong";
        public const string runestoneNexus = "SigilFlavor/runestoneNexus";
        public const string safeguard = "SigilFlavor/safeguard";
        public const string sagesFury = "SigilFlavor/sagesFury";
        public const string scathe = "SigilFlavor/scathe";
        public const string scattershot = "SigilFlavor/scattershot";
        public const string seance = "SigilFlavor/seance";
        public const string secondDawn = "SigilFlavor/secondDawn";
        public const string seeAsEquals = "SigilFlavor/seeAsEquals";
        public const string seek = "SigilFlavor/seek";
        public const string shardForge = "SigilFlavor/shardForge";
        public const string shardWeave = "SigilFlavor/shardWeave";
        /// <summary>
        /// shardForge and shardWeave come before shardkeepersRage because uppercase 'F' and 'W'
        /// both rank below lowercase 'k'. The same case rule separates curioShard from curiosity.
        /// </summary>
        public const string shardkeepersRage = "SigilFlavor/shardkeepersRage";
        public const string sharpenerShard = "SigilFlavor/sharpenerShard";
        public const string shatterstorm = "SigilFlavor/shatterstorm";
        public const string shieldBlast = "SigilFlavor/shieldBlast";
        public const string signpost_hunterSpear = "SigilFlavor/signpost_hunterSpear";
        public const string singe = "SigilFlavor/singe";
        public const string skillfulRetreat = "SigilFlavor/skillfulRetreat";
        public const string soulFire = "SigilFlavor/soulFire";
        public const string soulbrand = "SigilFlavor/soulbrand";
        /// <summary>
        /// The special_ run has twelve entries, special_ash through special_unknown, ordered by the
        /// text after the shared prefix.
        /// </summary>
        public const string special_ash = "SigilFlavor/special_ash";
        public const string special_curse = "SigilFlavor/special_curse";
        public const string special_debris = "SigilFlavor/special_debris";
        public const string special_dismantle = "SigilFlavor/special_dismantle";
        public const string special_duplicate = "SigilFlavor/special_duplicate";
        public const string special_gravel = "SigilFlavor/special_gravel";
        public const string special_huntersShield = "SigilFlavor/special_huntersShield";
        public const string special_lava = "SigilFlavor/special_lava";
        public const string special_shield = "SigilFlavor/special_shield";
        public const string special_soot = "SigilFlavor/special_soot";
        public const string special_trasherEventCard = "SigilFlavor/special_trasherEventCard";
        public const string special_unknown = "SigilFlavor/special_unknown";
        public const string splinter = "SigilFlavor/splinter";
        /// <summary>
        /// starShot, starburnRitual and starsProtection show a three-way ordinal ranking after
        /// "star": 'S' (0x53), then 'b' (0x62), then 's' (0x73). The start_ entries follow because
        /// "stars" and "start" differ at the fifth character, where 's' ranks below 't'.
        /// </summary>
        public const string starShot = "SigilFlavor/starShot";
        public const string starburnRitual = "SigilFlavor/starburnRitual";
        public const string starsProtection = "SigilFlavor/starsProtection";
        /// <summary>
        /// Eight start_ names run through start_turtle2, and single trailing digits put start_burn1
        /// before start_burn2. A two-digit suffix such as 10 would sort between 1 and 2, because
        /// ordinal comparison reads digits one at a time.
        /// </summary>
        public const string start_astral_p1_2 = "SigilFlavor/start_astral_p1_2";
        public const string start_attack = "SigilFlavor/start_attack";
        public const string start_burn1 = "SigilFlavor/start_burn1";
        public const string start_burn2 = "SigilFlavor/start_burn2";
        public const string start_defend = "SigilFlavor/start_defend";
        public const string start_glass1 = "SigilFlavor/start_glass1";
        public const string start_glass2 = "SigilFlavor/start_glass2";
        public const string start_turtle2 = "SigilFlavor/start_turtle2";
        public const string stockpile = "SigilFlavor/stockpile";
        public const string suddenFlame = "SigilFlavor/suddenFlame";
        public const string summon = "SigilFlavor/summon";
        public const string sunder = "SigilFlavor/sunder";
        public const string tasteOfBlood = "SigilFlavor/tasteOfBlood";
        public const string tear = "SigilFlavor/tear";
        public const string thornShard = "SigilFlavor/thornShard";
        public const string thoughtRupture = "SigilFlavor/thoughtRupture";
        public const string thousandCuts = "SigilFlavor/thousandCuts";
        public const string threshold = "SigilFlavor/threshold";
        public const string thunderbolt = "SigilFlavor/thunderbolt";
        public const string torment = "SigilFlavor/torment";
        public const string totemShard = "SigilFlavor/totemShard";
        public const string transcend = "SigilFlavor/transcend";
        public const string trialOfRhukos = "SigilFlavor/trialOfRhukos";
        public const string triplicateThorns = "SigilFlavor/triplicateThorns";
        public const string triplicateWisdom = "SigilFlavor/triplicateWisdom";
        public const string twinFang = "SigilFlavor/twinFang";
        public const string twinShield = "SigilFlavor/twinShield";
        public const string twistedLens = "SigilFlavor/twistedLens";
        public const string unearth = "SigilFlavor/unearth";
        public const string unmake = "SigilFlavor/unmake";
        /// <summary>
        /// veni comes first because 'e' ranks below 'i' at the second character. vici and vidi then
        /// differ at the third character, where 'c' ranks below 'd'.
        /// </summary>
        public const string veni = "SigilFlavor/veni";
        public const string vici = "SigilFlavor/vici";
        public const string vidi = "SigilFlavor/vidi";
        public const string visionsOfRuin = "SigilFlavor/visionsOfRuin";
        public const string visionsOfShadow = "SigilFlavor/visionsOfShadow";
        public const string vitrification = "SigilFlavor/vitrification";
        public const string voiceOfCunning = "SigilFlavor/voiceOfCunning";
        public const string voiceOfIre = "SigilFlavor/voiceOfIre";
        public const string voidBreach = "SigilFlavor/voidBreach";
        public const string whirlwindShard = "SigilFlavor/whirlwindShard";
        /// <summary>
        /// The last entry closes the class. Because 'w' is near the end of the lowercase letters, a
        /// new name beginning with w, x, y or z would go around here. Any const added anywhere must
        /// still follow the "SigilFlavor/" plus field-name pattern to match every other entry.
        /// </summary>
        public const string wokenFlame = "SigilFlavor/wokenFlame";
    }
}
}
