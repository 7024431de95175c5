/*
 * Exposes localized text as read-only static string properties, grouped under the nested classes
 * ScriptLocalization.Sigils and ScriptLocalization.Sprites. Every getter passes a fixed term key
 * to LocalizationManager.GetTranslation and returns whatever that call returns, without storing
 * it. The key is the category name, a slash, and the property name spelled exactly the same, so
 * the C# identifier and the term in the localization data must stay in step. No state is kept in
 * these classes, and no call has to come before another beyond LocalizationManager being ready to
 * answer lookups. Callers read, for example, ScriptLocalization.Sigils.flurry in place of a
 * hand-typed key string.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		public static partial class Sigils
		{
			/// <summary>
			/// Sigils properties are ordered by an ordinal, case-sensitive comparison of their
			/// names, so uppercase letters sort before lowercase ones; a new term should be placed
			/// by that rule to keep the order intact. This first one sorts after every term
			/// beginning with a letter earlier than e, and the enemy_ prefix keeps the enemy terms
			/// together.
			/// </summary>
			public static string enemy_timeBomb {
				get
				{
					// Worked key: category "Sigils", then "/", then "enemy_timeBomb", gives
					// "Sigils/enemy_timeBomb". Nothing is cached, so every read of the property
					// makes a fresh call to LocalizationManager.
					return LocalizationManager.GetTranslation ("Sigils/enemy_timeBomb");
				}
			}
		
			/// <summary>
			/// The _full and _medium terms share the enemy_transform_badAttack stem and differ only
			/// by suffix; each has its own key, so changing the text of one leaves the other alone.
			/// </summary>
			public static string enemy_transform_badAttack_full {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_transform_badAttack_full");
				}
			}
		
			public static string enemy_transform_badAttack_medium {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_transform_badAttack_medium");
				}
			}
		
			/// <summary>
			/// The key is a plain string literal, so renaming this property with a refactoring tool
			/// does not touch "Sigils/enemy_weakenShield_small"; the identifier and the literal can
			/// then drift apart without any compile error.
			/// </summary>
			public static string enemy_weakenShield_small {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_weakenShield_small");
				}
			}
		
			/// <summary>
			/// The six enemy_wizard terms that follow run in ordinal order: Attack, Avoid, Bomb,
			/// Buff, DamageTrigger, Spread. At the third character, v comes before t in "Avoid"
			/// versus "Attack"? No: t (116) is lower than v (118), which is why Attack sits first.
			/// </summary>
			public static string enemy_wizardAttack {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_wizardAttack");
				}
			}
		
			public static string enemy_wizardAvoid {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_wizardAvoid");
				}
			}
		
			public static string enemy_wizardBomb {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_wizardBomb");
				}
			}
		
			public static string enemy_wizardBuff {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_wizardBuff");
				}
			}
		
			public static string enemy_wizardDamageTrigger {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_wizardDamageTrigger");
				}
			}
		
			public static string enemy_wizardSpread {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/enemy_wizardSpread");
				}
			}
		
			/// <summary>
			/// Plain ability names start here, with no prefix. Because e-n-e sorts before e-p-i,
			/// every enemy_ term above comes before epiphany.
			/// </summary>
			public static string epiphany {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/epiphany");
				}
			}
		
			public static string eternalize {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/eternalize");
				}
			}
		
			public static string everfire {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/everfire");
				}
			}
		
			public static string exchange {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/exchange");
				}
			}
		
			public static string exploration {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/exploration");
				}
			}
		
			public static string exposeWeakness {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/exposeWeakness");
				}
			}
		
			/// <summary>
			/// Shard-named terms, such as fangShard, gravelShard and oculusShard, are scattered
			/// through the list because the ordering follows the first letter of the full name, not
			/// the shared "Shard" ending.
			/// </summary>
			public static string fangShard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/fangShard");
				}
			}
		
			public static string farsight {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/farsight");
				}
			}
		
			public static string fatesWager {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/fatesWager");
				}
			}
		
			/// <summary>
			/// The property name is also the key suffix, so its case matters: the lookup uses
			/// "felwesTreachery" with a lowercase f and an uppercase T, exactly as written.
			/// </summary>
			public static string felwesTreachery {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/felwesTreachery");
				}
			}
		
			public static string findOpening {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/findOpening");
				}
			}
		
			public static string flameOfRenewal {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/flameOfRenewal");
				}
			}
		
			public static string flameWeave {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/flameWeave");
				}
			}
		
			public static string flurry {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/flurry");
				}
			}
		
			public static string focusStrike {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/focusStrike");
				}
			}
		
			public static string fontOfShadows {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/fontOfShadows");
				}
			}
		
			public static string foresee {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/foresee");
				}
			}
		
			public static string fortify {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/fortify");
				}
			}
		
			public static string fracture {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/fracture");
				}
			}
		
			public static string fragmentationRite {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/fragmentationRite");
				}
			}
		
			public static string frenzy {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/frenzy");
				}
			}
		
			public static string fromTheAshes {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/fromTheAshes");
				}
			}
		
			public static string galvanize {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/galvanize");
				}
			}
		
			public static string ghostform {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/ghostform");
				}
			}
		
			/// <summary>
			/// The seven glass terms share one stem and sort among themselves by their next letter:
			/// Accumulator, Barb, Cannon, Conduit, Nova, Ossuary, Resonator, Vault.
			/// </summary>
			public static string glassAccumulator {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glassAccumulator");
				}
			}
		
			public static string glassBarb {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glassBarb");
				}
			}
		
			public static string glassCannon {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glassCannon");
				}
			}
		
			public static string glassConduit {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glassConduit");
				}
			}
		
			public static string glassNova {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glassNova");
				}
			}
		
			public static string glassOssuary {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glassOssuary");
				}
			}
		
			public static string glassResonator {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glassResonator");
				}
			}
		
			public static string glassVault {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glassVault");
				}
			}
		
			/// <summary>
			/// glimpseBeyond comes before glimpseOfDawn because uppercase B (66) is lower than
			/// uppercase O (79).
			/// </summary>
			public static string glimpseBeyond {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glimpseBeyond");
				}
			}
		
			public static string glimpseOfDawn {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/glimpseOfDawn");
				}
			}
		
			public static string grapeshot {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/grapeshot");
				}
			}
		
			public static string gravelShard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/gravelShard");
				}
			}
		
			public static string grimIncantation {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/grimIncantation");
				}
			}
		
			public static string growingRage {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/growingRage");
				}
			}
		
			public static string hailOfStars {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/hailOfStars");
				}
			}
		
			/// <summary>
			/// Ordinal order in practice: handfulOfGravel and handfulOfShards come before
			/// handfulofHandful. At the eighth character, uppercase O (79) is lower than lowercase
			/// o (111), even though the names read alike when case is ignored.
			/// </summary>
			public static string handfulOfGravel {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/handfulOfGravel");
				}
			}
		
			public static string handfulOfShards {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/handfulOfShards");
				}
			}
		
			/// <summary>
			/// The lowercase "of" in this name is carried into the key "Sigils/handfulofHandful",
			/// so the term in the localization data has to use the same casing for the lookup to
			/// match.
			/// </summary>
			public static string handfulofHandful {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/handfulofHandful");
				}
			}
		
			public static string hone {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/hone");
				}
			}
		
			public static string ichorShield {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/ichorShield");
				}
			}
		
			public static string imbue {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/imbue");
				}
			}
		
			public static string infuriate {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/infuriate");
				}
			}
		
			public static string intensify {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/intensify");
				}
			}
		
			public static string invokeTheSkies {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/invokeTheSkies");
				}
			}
		
			public static string iridescence {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/iridescence");
				}
			}
		
			public static string keystone {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/keystone");
				}
			}
		
			/// <summary>
			/// Underscores appear inside some term names, not only after prefixes; this key is
			/// "Sigils/kindled_fury", with the underscore kept as it is.
			/// </summary>
			public static string kindled_fury {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/kindled_fury");
				}
			}
		
			/// <summary>
			/// The Sigils category also holds terms whose names are not ability names, such as
			/// locked and not_encountered; each goes through the same lookup as any other term.
			/// </summary>
			public static string locked {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/locked");
				}
			}
		
			public static string machinate {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/machinate");
				}
			}
		
			public static string malwesEscape {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/malwesEscape");
				}
			}
		
			public static string malwesResolve {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/malwesResolve");
				}
			}
		
			public static string markOfDeath {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/markOfDeath");
				}
			}
		
			public static string mettle {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/mettle");
				}
			}
		
			public static string mindCleave {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/mindCleave");
				}
			}
		
			public static string moderation {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/moderation");
				}
			}
		
			/// <summary>
			/// moon_destinedMoon sorts before moonshardRitual because underscore (95) is lower than
			/// lowercase s (115) at the fifth character.
			/// </summary>
			public static string moon_destinedMoon {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/moon_destinedMoon");
				}
			}
		
			public static string moonshardRitual {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/moonshardRitual");
				}
			}
		
			public static string myriadBlade {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/myriadBlade");
				}
			}
		
			public static string netherwhelm {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/netherwhelm");
				}
			}
		
			/// <summary>
			/// A term with an underscore in its name is read like any other; this key comes out as
			/// "Sigils/not_encountered".
			/// </summary>
			public static string not_encountered {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/not_encountered");
				}
			}
		
			public static string obliterate {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/obliterate");
				}
			}
		
			public static string oblivionCrest {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/oblivionCrest");
				}
			}
		
			public static string oculusShard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/oculusShard");
				}
			}
		
			public static string optimize {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/optimize");
				}
			}
		
			public static string ossuaryShard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/ossuaryShard");
				}
			}
		
			public static string outlast {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/outlast");
				}
			}
		
			public static string overwhelm {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/overwhelm");
				}
			}
		
			/// <summary>
			/// paraselene and parhelion split at the fourth character, where a (97) comes before h
			/// (104).
			/// </summary>
			public static string paraselene {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/paraselene");
				}
			}
		
			public static string parhelion {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/parhelion");
				}
			}
		
			public static string patientOffensive {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/patientOffensive");
				}
			}
		
			public static string pity {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/pity");
				}
			}
		
			public static string portentOfDoom {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/portentOfDoom");
				}
			}
		
			public static string potential {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/potential");
				}
			}
		
			public static string potentiate {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/potentiate");
				}
			}
		
			public static string premonition {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/premonition");
				}
			}
		
			public static string prophesize {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/prophesize");
				}
			}
		
			public static string prophetsOutburst {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/prophetsOutburst");
				}
			}
		
			public static string punishment {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/punishment");
				}
			}
		
			public static string rainOfBlood {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/rainOfBlood");
				}
			}
		
			public static string recall {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/recall");
				}
			}
		
			public static string reduce {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/reduce");
				}
			}
		
			public static string reflection {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/reflection");
				}
			}
		
			public static string reflex {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/reflex");
				}
			}
		
			public static string refresh {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/refresh");
				}
			}
		
			public static string relentlessStrike {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/relentlessStrike");
				}
			}
		
			public static string rendSoul {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/rendSoul");
				}
			}
		
			public static string replicator {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/replicator");
				}
			}
		
			public static string repulse {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/repulse");
				}
			}
		
			public static string repurpose {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/repurpose");
				}
			}
		
			public static string reverberate {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/reverberate");
				}
			}
		
			public static string reverie {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/reverie");
				}
			}
		
			/// <summary>
			/// The key must match the term in the localization data character for character, so its
			/// spelling here stays exactly "rhukosQuandry" for the lookup to resolve.
			/// </summary>
			public static string rhukosQuandry {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/rhukosQuandry");
				}
			}
		
			public static string ritualOfCuts {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/ritualOfCuts");
				}
			}
		
			public static string rummage {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/rummage");
				}
			}
		
			public static string runecast {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/runecast");
				}
			}
		
			public static string runesong {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/runesong");
				}
			}
		
			public static string runestoneNexus {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/runestoneNexus");
				}
			}
		
			public static string safeguard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/safeguard");
				}
			}
		
			public static string sagesFury {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/sagesFury");
				}
			}
		
			public static string scathe {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/scathe");
				}
			}
		
			public static string scattershot {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/scattershot");
				}
			}
		
			public static string seance {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/seance");
				}
			}
		
			public static string secondDawn {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/secondDawn");
				}
			}
		
			public static string seeAsEquals {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/seeAsEquals");
				}
			}
		
			public static string seek {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/seek");
				}
			}
		
			public static string shardForge {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/shardForge");
				}
			}
		
			/// <summary>
			/// shardWeave is placed before shardkeepersRage because uppercase W (87) is lower than
			/// lowercase k (107), even though k comes before w in alphabetical order.
			/// </summary>
			public static string shardWeave {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/shardWeave");
				}
			}
		
			public static string shardkeepersRage {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/shardkeepersRage");
				}
			}
		
			public static string sharpenerShard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/sharpenerShard");
				}
			}
		
			public static string shatterstorm {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/shatterstorm");
				}
			}
		
			public static string shieldBlast {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/shieldBlast");
				}
			}
		
			/// <summary>
			/// The signpost_ prefix appears only on this term in this class; it is still a Sigils
			/// term with the key "Sigils/signpost_hunterSpear".
			/// </summary>
			public static string signpost_hunterSpear {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/signpost_hunterSpear");
				}
			}
		
			public static string silence {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/silence");
				}
			}
		
			public static string singe {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/singe");
				}
			}
		
			public static string skillfulRetreat {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/skillfulRetreat");
				}
			}
		
			/// <summary>
			/// soulFire comes before soulbrand: uppercase F (70) is lower than lowercase b (98) at
			/// the fifth character.
			/// </summary>
			public static string soulFire {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/soulFire");
				}
			}
		
			public static string soulbrand {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/soulbrand");
				}
			}
		
			/// <summary>
			/// The special_ terms, from special_ash to special_unknown, sort together because of
			/// their shared prefix and come before splinter, since e is lower than l at the third
			/// character.
			/// </summary>
			public static string special_ash {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_ash");
				}
			}
		
			public static string special_curse {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_curse");
				}
			}
		
			public static string special_debris {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_debris");
				}
			}
		
			public static string special_dismantle {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_dismantle");
				}
			}
		
			public static string special_duplicate {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_duplicate");
				}
			}
		
			public static string special_gravel {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_gravel");
				}
			}
		
			public static string special_huntersShield {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_huntersShield");
				}
			}
		
			public static string special_shield {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_shield");
				}
			}
		
			public static string special_soot {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_soot");
				}
			}
		
			/// <summary>
			/// The key string is exactly "Sigils/special_trasherEventCard"; all four uppercase
			/// letters must be present in the localization data for the lookup to match.
			/// </summary>
			public static string special_trasherEventCard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_trasherEventCard");
				}
			}
		
			public static string special_unknown {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/special_unknown");
				}
			}
		
			public static string splinter {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/splinter");
				}
			}
		
			/// <summary>
			/// The star names run starShot, starStorm, starburnRitual, starsProtection: uppercase S
			/// is lower than lowercase b, and b is lower than s.
			/// </summary>
			public static string starShot {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/starShot");
				}
			}
		
			public static string starStorm {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/starStorm");
				}
			}
		
			public static string starburnRitual {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/starburnRitual");
				}
			}
		
			public static string starsProtection {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/starsProtection");
				}
			}
		
			/// <summary>
			/// The start_ terms sort after starsProtection because, at the fifth character, s (115)
			/// comes before t (116). The _p1_1 and _p1_2 suffixes make these two separate keys.
			/// </summary>
			public static string start_astral_p1_1 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_astral_p1_1");
				}
			}
		
			/// <summary>
			/// Paired terms that differ only in their last digit each need their own entry in the
			/// localization data; a missing partner is not filled in from its sibling, because each
			/// property asks only for its own key.
			/// </summary>
			public static string start_astral_p1_2 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_astral_p1_2");
				}
			}
		
			public static string start_attack {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_attack");
				}
			}
		
			/// <summary>
			/// start_burn1, start_burn2 and start_burnVariant_p1_1 sort in that order because the
			/// digit characters 1 (49) and 2 (50) are both lower than uppercase V (86).
			/// </summary>
			public static string start_burn1 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_burn1");
				}
			}
		
			public static string start_burn2 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_burn2");
				}
			}
		
			public static string start_burnVariant_p1_1 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_burnVariant_p1_1");
				}
			}
		
			public static string start_burnVariant_p1_2 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_burnVariant_p1_2");
				}
			}
		
			public static string start_defend {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_defend");
				}
			}
		
			public static string start_glass1 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_glass1");
				}
			}
		
			public static string start_glass2 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_glass2");
				}
			}
		
			/// <summary>
			/// This pair carries a _p2_ part where other variants carry _p1_; the middle part is
			/// simply part of the term name and is passed through unchanged in
			/// "Sigils/start_glassVariant_p2_1".
			/// </summary>
			public static string start_glassVariant_p2_1 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_glassVariant_p2_1");
				}
			}
		
			public static string start_glassVariant_p2_2 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_glassVariant_p2_2");
				}
			}
		
			public static string start_persist_p1_1 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_persist_p1_1");
				}
			}
		
			public static string start_persist_p1_2 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_persist_p1_2");
				}
			}
		
			/// <summary>
			/// start_turtle2 has no start_turtle1 in this class; each property stands alone, so the
			/// numbering does not have to be complete.
			/// </summary>
			public static string start_turtle2 {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/start_turtle2");
				}
			}
		
			/// <summary>
			/// stockpile follows all the start_ terms because, at the third character, a (97) is
			/// lower than o (111).
			/// </summary>
			public static string stockpile {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/stockpile");
				}
			}
		
			public static string suddenFlame {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/suddenFlame");
				}
			}
		
			public static string summon {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/summon");
				}
			}
		
			public static string sunder {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/sunder");
				}
			}
		
			public static string tasteOfBlood {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/tasteOfBlood");
				}
			}
		
			public static string tear {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/tear");
				}
			}
		
			public static string thornShard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/thornShard");
				}
			}
		
			public static string thoughtRupture {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/thoughtRupture");
				}
			}
		
			public static string thousandCuts {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/thousandCuts");
				}
			}
		
			public static string threshold {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/threshold");
				}
			}
		
			public static string thunderbolt {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/thunderbolt");
				}
			}
		
			public static string torment {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/torment");
				}
			}
		
			public static string totemShard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/totemShard");
				}
			}
		
			public static string transcend {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/transcend");
				}
			}
		
			/// <summary>
			/// trialOfRhukos and rhukosQuandry both contain "Rhukos" but sit far apart, since the
			/// sort uses the first letter of the full name.
			/// </summary>
			public static string trialOfRhukos {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/trialOfRhukos");
				}
			}
		
			public static string triplicateThorns {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/triplicateThorns");
				}
			}
		
			public static string triplicateWisdom {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/triplicateWisdom");
				}
			}
		
			public static string twinFang {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/twinFang");
				}
			}
		
			public static string twinShield {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/twinShield");
				}
			}
		
			public static string twistedLens {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/twistedLens");
				}
			}
		
			public static string unearth {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/unearth");
				}
			}
		
			public static string unmake {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/unmake");
				}
			}
		
			/// <summary>
			/// veni, vici and vidi follow ordinal order, with vici before vidi because c comes
			/// before d, so the properties do not appear in the order the three words are usually
			/// read.
			/// </summary>
			public static string veni {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/veni");
				}
			}
		
			public static string vici {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/vici");
				}
			}
		
			public static string vidi {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/vidi");
				}
			}
		
			public static string vision {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/vision");
				}
			}
		
			public static string visionsOfRuin {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/visionsOfRuin");
				}
			}
		
			public static string visionsOfShadow {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/visionsOfShadow");
				}
			}
		
			public static string vitrification {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/vitrification");
				}
			}
		
			public static string voiceOfCunning {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/voiceOfCunning");
				}
			}
		
			public static string voiceOfIre {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/voiceOfIre");
				}
			}
		
			public static string voidBreach {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/voidBreach");
				}
			}
		
			public static string whirlwindShard {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/whirlwindShard");
				}
			}
		
			/// <summary>
			/// wokenFlame ends the Sigils class. A term that sorts after it, such as any name
			/// starting with x, y or z, would be added below this property to keep the ordinal
			/// order.
			/// </summary>
			public static string wokenFlame {
				get
				{
					return LocalizationManager.GetTranslation ("Sigils/wokenFlame");
				}
			}
		}

		public static partial class Sprites
		{
			/// <summary>
			/// The Sprites class follows the same pattern under the category "Sprites", so its keys
			/// begin "Sprites/" instead of "Sigils/". The getter returns the translated string for
			/// the term, not a sprite object.
			/// </summary>
			public static string AttAshen {
				get
				{
					// Worked key: "Sprites" plus "/" plus "AttAshen" gives "Sprites/AttAshen". A
					// Sigils term with the same name would be a different key because the category
					// prefix differs.
					return LocalizationManager.GetTranslation ("Sprites/AttAshen");
				}
			}
		
			/// <summary>
			/// AttAshen comes before AttBurn because uppercase A (65) is lower than uppercase B
			/// (66) at the fourth character, the same ordinal rule the Sigils class follows.
			/// </summary>
			public static string AttBurn {
				get
				{
					return LocalizationManager.GetTranslation ("Sprites/AttBurn");
				}
			}
		}
	}
}
