/*
 * Holds string constants that name localization terms, so code can refer to a term through a
 * member instead of typing its key by hand. Each value is a slash-separated term path. Each nested
 * static class gathers the terms that share one path prefix, and its name is that prefix with the
 * slashes turned into underscores, as Intent_Attack holds the keys under "Intent/Attack/". There
 * are no methods, no state and no call order: every member is a const string, so the compiler
 * copies the value into each place that reads it. When a term is renamed in the localization data,
 * the matching value here must change too, and any code built in another assembly keeps the old
 * text until it is rebuilt.
 */
namespace I2.Loc
{
	public static partial class ScriptTerms
	{
		/// <summary>
		/// Terms directly under "Formatting/". Twelve of them form six Start/End pairs that share a
		/// stem: CardPackName, CardTitle, Emphasis, SelectionPromptLineTwo, SkipText and
		/// StageEventText. Each half is a separate key, so editing one half leaves its partner
		/// unchanged. Display, HealthText, RichPresence_Menu and ScreenRes have no partner.
		/// </summary>
		public static class Formatting 
		{
			public const string CardPackNameEnd = "Formatting/CardPackNameEnd";
			public const string CardPackNameStart = "Formatting/CardPackNameStart";
			public const string CardTitleEnd = "Formatting/CardTitleEnd";
			public const string CardTitleStart = "Formatting/CardTitleStart";
			public const string Display = "Formatting/Display";
			public const string EmphasisEnd = "Formatting/EmphasisEnd";
			public const string EmphasisStart = "Formatting/EmphasisStart";
			public const string HealthText = "Formatting/HealthText";
			/// <summary>
			/// The underscore belongs to the term name itself. The key is
			/// "Formatting/RichPresence_Menu", not a deeper path "Formatting/RichPresence/Menu", so
			/// a class or member name cannot be turned back into a key by swapping every underscore
			/// for a slash; the value is what counts.
			/// </summary>
			public const string RichPresence_Menu = "Formatting/RichPresence_Menu";
			public const string ScreenRes = "Formatting/ScreenRes";
			public const string SelectionPromptLineTwoEnd = "Formatting/SelectionPromptLineTwoEnd";
			public const string SelectionPromptLineTwoStart = "Formatting/SelectionPromptLineTwoStart";
			public const string SkipTextEnd = "Formatting/SkipTextEnd";
			public const string SkipTextStart = "Formatting/SkipTextStart";
			public const string StageEventTextEnd = "Formatting/StageEventTextEnd";
			public const string StageEventTextStart = "Formatting/StageEventTextStart";
		}

		/// <summary>
		/// Each of the ten Intent_ classes, from Intent_Attack to Intent_Unknown, holds exactly a
		/// Name and a Description key under "Intent/&lt;kind&gt;/". Code that picks a term by kind
		/// can therefore expect both members in every one of these classes.
		/// </summary>
		public static class Intent_Attack 
		{
			public const string Description = "Intent/Attack/Description";
			public const string Name = "Intent/Attack/Name";
		}

		public static class Intent_Buff 
		{
			public const string Description = "Intent/Buff/Description";
			public const string Name = "Intent/Buff/Name";
		}

		public static class Intent_Card 
		{
			public const string Description = "Intent/Card/Description";
			public const string Name = "Intent/Card/Name";
		}

		public static class Intent_Cast 
		{
			public const string Description = "Intent/Cast/Description";
			public const string Name = "Intent/Cast/Name";
		}

		public static class Intent_Heal 
		{
			public const string Description = "Intent/Heal/Description";
			public const string Name = "Intent/Heal/Name";
		}

		public static class Intent_Moon 
		{
			public const string Description = "Intent/Moon/Description";
			public const string Name = "Intent/Moon/Name";
		}

		public static class Intent_Recovering 
		{
			public const string Description = "Intent/Recovering/Description";
			public const string Name = "Intent/Recovering/Name";
		}

		public static class Intent_Stunned 
		{
			public const string Description = "Intent/Stunned/Description";
			public const string Name = "Intent/Stunned/Name";
		}

		public static class Intent_Summon 
		{
			public const string Description = "Intent/Summon/Description";
			public const string Name = "Intent/Summon/Name";
		}

		public static class Intent_Unknown 
		{
			public const string Description = "Intent/Unknown/Description";
			public const string Name = "Intent/Unknown/Name";
		}

		/// <summary>
		/// The only term placed directly under "Items/". The numbered item terms sit one level
		/// deeper, in the Items_&lt;number&gt; classes that follow. For example, Items_3301.Flavor
		/// is "Items/3301/Flavor".
		/// </summary>
		public static class Items 
		{
			public const string RunestoneAlt = "Items/RunestoneAlt";
		}

		/// <summary>
		/// Every Items_&lt;number&gt; class holds Description, Flavor and Name under
		/// "Items/&lt;number&gt;/", except Items_4200. The number is only a path segment here, and
		/// the numbers skip values (3403 is followed by 3405, 9001 by 9004). Code that builds a key
		/// from a number therefore cannot count on a constant existing for every number in a range.
		/// </summary>
		public static class Items_0 
		{
			public const string Description = "Items/0/Description";
			public const string Flavor = "Items/0/Flavor";
			public const string Name = "Items/0/Name";
		}

		public static class Items_2000 
		{
			public const string Description = "Items/2000/Description";
			public const string Flavor = "Items/2000/Flavor";
			public const string Name = "Items/2000/Name";
		}

		public static class Items_2001 
		{
			public const string Description = "Items/2001/Description";
			public const string Flavor = "Items/2001/Flavor";
			public const string Name = "Items/2001/Name";
		}

		public static class Items_2002 
		{
			public const string Description = "Items/2002/Description";
			public const string Flavor = "Items/2002/Flavor";
			public const string Name = "Items/2002/Name";
		}

		public static class Items_2100 
		{
			public const string Description = "Items/2100/Description";
			public const string Flavor = "Items/2100/Flavor";
			public const string Name = "Items/2100/Name";
		}

		public static class Items_3000 
		{
			public const string Description = "Items/3000/Description";
			public const string Flavor = "Items/3000/Flavor";
			public const string Name = "Items/3000/Name";
		}

		public static class Items_3300 
		{
			public const string Description = "Items/3300/Description";
			public const string Flavor = "Items/3300/Flavor";
			public const string Name = "Items/3300/Name";
		}

		public static class Items_3301 
		{
			public const string Description = "Items/3301/Description";
			public const string Flavor = "Items/3301/Flavor";
			public const string Name = "Items/3301/Name";
		}

		public static class Items_3302 
		{
			public const string Description = "Items/3302/Description";
			public const string Flavor = "Items/3302/Flavor";
			public const string Name = "Items/3302/Name";
		}

		public static class Items_3303 
		{
			public const string Description = "Items/3303/Description";
			public const string Flavor = "Items/3303/Flavor";
			public const string Name = "Items/3303/Name";
		}

		public static class Items_3400 
		{
			public const string Description = "Items/3400/Description";
			public const string Flavor = "Items/3400/Flavor";
			public const string Name = "Items/3400/Name";
		}

		public static class Items_3401 
		{
			public const string Description = "Items/3401/Description";
			public const string Flavor = "Items/3401/Flavor";
			public const string Name = "Items/3401/Name";
		}

		public static class Items_3402 
		{
			public const string Description = "Items/3402/Description";
			public const string Flavor = "Items/3402/Flavor";
			public const string Name = "Items/3402/Name";
		}

		public static class Items_3403 
		{
			public const string Description = "Items/3403/Description";
			public const string Flavor = "Items/3403/Flavor";
			public const string Name = "Items/3403/Name";
		}

		public static class Items_3405 
		{
			public const string Description = "Items/3405/Description";
			public const string Flavor = "Items/3405/Flavor";
			public const string Name = "Items/3405/Name";
		}

		public static class Items_3406 
		{
			public const string Description = "Items/3406/Description";
			public const string Flavor = "Items/3406/Flavor";
			public const string Name = "Items/3406/Name";
		}

		public static class Items_3407 
		{
			public const string Description = "Items/3407/Description";
			public const string Flavor = "Items/3407/Flavor";
			public const string Name = "Items/3407/Name";
		}

		public static class Items_3408 
		{
			public const string Description = "Items/3408/Description";
			public const string Flavor = "Items/3408/Flavor";
			public const string Name = "Items/3408/Name";
		}

		public static class Items_3409 
		{
			public const string Description = "Items/3409/Description";
			public const string Flavor = "Items/3409/Flavor";
			public const string Name = "Items/3409/Name";
		}

		public static class Items_3500 
		{
			public const string Description = "Items/3500/Description";
			public const string Flavor = "Items/3500/Flavor";
			public const string Name = "Items/3500/Name";
		}

		public static class Items_3600 
		{
			public const string Description = "Items/3600/Description";
			public const string Flavor = "Items/3600/Flavor";
			public const string Name = "Items/3600/Name";
		}

		public static class Items_3610 
		{
			public const string Description = "Items/3610/Description";
			public const string Flavor = "Items/3610/Flavor";
			public const string Name = "Items/3610/Name";
		}

		public static class Items_3620 
		{
			public const string Description = "Items/3620/Description";
			public const string Flavor = "Items/3620/Flavor";
			public const string Name = "Items/3620/Name";
		}

		public static class Items_3700 
		{
			public const string Description = "Items/3700/Description";
			public const string Flavor = "Items/3700/Flavor";
			public const string Name = "Items/3700/Name";
		}

		public static class Items_4000 
		{
			public const string Description = "Items/4000/Description";
			public const string Flavor = "Items/4000/Flavor";
			public const string Name = "Items/4000/Name";
		}

		public static class Items_4001 
		{
			public const string Description = "Items/4001/Description";
			public const string Flavor = "Items/4001/Flavor";
			public const string Name = "Items/4001/Name";
		}

		public static class Items_4002 
		{
			public const string Description = "Items/4002/Description";
			public const string Flavor = "Items/4002/Flavor";
			public const string Name = "Items/4002/Name";
		}

		public static class Items_4003 
		{
			public const string Description = "Items/4003/Description";
			public const string Flavor = "Items/4003/Flavor";
			public const string Name = "Items/4003/Name";
		}

		public static class Items_4010 
		{
			public const string Description = "Items/4010/Description";
			public const string Flavor = "Items/4010/Flavor";
			public const string Name = "Items/4010/Name";
		}

		public static class Items_4020 
		{
			public const string Description = "Items/4020/Description";
			public const string Flavor = "Items/4020/Flavor";
			public const string Name = "Items/4020/Name";
		}

		public static class Items_4100 
		{
			public const string Description = "Items/4100/Description";
			public const string Flavor = "Items/4100/Flavor";
			public const string Name = "Items/4100/Name";
		}

		public static class Items_4101 
		{
			public const string Description = "Items/4101/Description";
			public const string Flavor = "Items/4101/Flavor";
			public const string Name = "Items/4101/Name";
		}

		public static class Items_4102 
		{
			public const string Description = "Items/4102/Description";
			public const string Flavor = "Items/4102/Flavor";
			public const string Name = "Items/4102/Name";
		}

		/// <summary>
		/// Unlike its neighbours, this class has no Flavor member. Code that formats
		/// "Items/{number}/Flavor" for every item, or reflects over these classes expecting three
		/// members, will not find a Flavor constant for this one.
		/// </summary>
		public static class Items_4200 
		{
			public const string Description = "Items/4200/Description";
			public const string Name = "Items/4200/Name";
		}

		public static class Items_5000 
		{
			public const string Description = "Items/5000/Description";
			public const string Flavor = "Items/5000/Flavor";
			public const string Name = "Items/5000/Name";
		}

		public static class Items_5010 
		{
			public const string Description = "Items/5010/Description";
			public const string Flavor = "Items/5010/Flavor";
			public const string Name = "Items/5010/Name";
		}

		public static class Items_5100 
		{
			public const string Description = "Items/5100/Description";
			public const string Flavor = "Items/5100/Flavor";
			public const string Name = "Items/5100/Name";
		}

		public static class Items_5101 
		{
			public const string Description = "Items/5101/Description";
			public const string Flavor = "Items/5101/Flavor";
			public const string Name = "Items/5101/Name";
		}

		public static class Items_5200 
		{
			public const string Description = "Items/5200/Description";
			public const string Flavor = "Items/5200/Flavor";
			public const string Name = "Items/5200/Name";
		}

		public static class Items_5300 
		{
			public const string Description = "Items/5300/Description";
			public const string Flavor = "Items/5300/Flavor";
			public const string Name = "Items/5300/Name";
		}

		public static class Items_9000 
		{
			public const string Description = "Items/9000/Description";
			public const string Flavor = "Items/9000/Flavor";
			public const string Name = "Items/9000/Name";
		}

		public static class Items_9001 
		{
			public const string Description = "Items/9001/Description";
			public const string Flavor = "Items/9001/Flavor";
			public const string Name = "Items/9001/Name";
		}

		public static class Items_9004 
		{
			public const string Description = "Items/9004/Description";
			public const string Flavor = "Items/9004/Flavor";
			public const string Name = "Items/9004/Name";
		}

		public static class Items_9005 
		{
			public const string Description = "Items/9005/Description";
			public const string Flavor = "Items/9005/Flavor";
			public const string Name = "Items/9005/Name";
		}

		public static class Items_9006 
		{
			public const string Description = "Items/9006/Description";
			public const string Flavor = "Items/9006/Flavor";
			public const string Name = "Items/9006/Name";
		}

		public static class Items_9100 
		{
			public const string Description = "Items/9100/Description";
			public const string Flavor = "Items/9100/Flavor";
			public const string Name = "Items/9100/Name";
		}

		public static class Items_9101 
		{
			public const string Description = "Items/9101/Description";
			public const string Flavor = "Items/9101/Flavor";
			public const string Name = "Items/9101/Name";
		}

		public static class Items_9200 
		{
			public const string Description = "Items/9200/Description";
			public const string Flavor = "Items/9200/Flavor";
			public const string Name = "Items/9200/Name";
		}

		public static class Items_9250 
		{
			public const string Description = "Items/9250/Description";
			public const string Flavor = "Items/9250/Flavor";
			public const string Name = "Items/9250/Name";
		}

		public static class Items_9251 
		{
			public const string Description = "Items/9251/Description";
			public const string Flavor = "Items/9251/Flavor";
			public const string Name = "Items/9251/Name";
		}

		public static class Items_9252 
		{
			public const string Description = "Items/9252/Description";
			public const string Flavor = "Items/9252/Flavor";
			public const string Name = "Items/9252/Name";
		}

		public static class Items_9253 
		{
			public const string Description = "Items/9253/Description";
			public const string Flavor = "Items/9253/Flavor";
			public const string Name = "Items/9253/Name";
		}

		public static class Items_9254 
		{
			public const string Description = "Items/9254/Description";
			public const string Flavor = "Items/9254/Flavor";
			public const string Name = "Items/9254/Name";
		}

		public static class Items_9300 
		{
			public const string Description = "Items/9300/Description";
			public const string Flavor = "Items/9300/Flavor";
			public const string Name = "Items/9300/Name";
		}

		public static class Items_9301 
		{
			public const string Description = "Items/9301/Description";
			public const string Flavor = "Items/9301/Flavor";
			public const string Name = "Items/9301/Name";
		}

		public static class Items_9302 
		{
			public const string Description = "Items/9302/Description";
			public const string Flavor = "Items/9302/Flavor";
			public const string Name = "Items/9302/Name";
		}

		/// <summary>
		/// Terms directly under "Parameters/". Each member name repeats the final path segment,
		/// except that a leading dot, which an identifier cannot contain, becomes an underscore:
		/// _CREDITS_COLOR_TITLE holds "Parameters/.CREDITS_COLOR_TITLE".
		/// </summary>
		public static class Parameters 
		{
			/// <summary>
			/// These dot-prefixed entries come ahead of ADJACENT because the members are in the
			/// order of their key values, where '.' sorts before 'A'. Ordered by identifier
			/// instead, '_' would sort after the capital letters.
			/// </summary>
			public const string _CREDITS_COLOR_TITLE = "Parameters/.CREDITS_COLOR_TITLE";
			public const string _DIALOGUE_COLOR_BAD = "Parameters/.DIALOGUE_COLOR_BAD";
			public const string _DIALOGUE_COLOR_GOOD = "Parameters/.DIALOGUE_COLOR_GOOD";
			public const string _DIALOGUE_COLOR_NEUTRAL = "Parameters/.DIALOGUE_COLOR_NEUTRAL";
			public const string _DISCORD_LOGO = "Parameters/.DISCORD_LOGO";
			public const string _INPUT_MOUSELEFTCLICK = "Parameters/.INPUT_MOUSELEFTCLICK";
			public const string _INPUT_MOUSERIGHTCLICK = "Parameters/.INPUT_MOUSERIGHTCLICK";
			public const string _INPUT_MOUSEWHEEL = "Parameters/.INPUT_MOUSEWHEEL";
			public const string _STEAM_LOGO = "Parameters/.STEAM_LOGO";
			public const string _TOOLTIP_COLOR_ORB = "Parameters/.TOOLTIP_COLOR_ORB";
			public const string _TUTORIAL_COLOR_EMPHASIS = "Parameters/.TUTORIAL_COLOR_EMPHASIS";
			public const string ADJACENT = "Parameters/ADJACENT";
			public const string ASHEN = "Parameters/ASHEN";
			/// <summary>
			/// ATTACK_RUNE and ATTACK_RUNES are two separate keys, as are SHIELD_RUNE and
			/// SHIELD_RUNES further down. Neither form is built from the other here; each plural
			/// has its own term.
			/// </summary>
			public const string ATTACK_RUNE = "Parameters/ATTACK_RUNE";
			public const string ATTACK_RUNES = "Parameters/ATTACK_RUNES";
			public const string BLEED = "Parameters/BLEED";
			public const string BURN = "Parameters/BURN";
			/// <summary>
			/// BURN_ACTION is a sibling of BURN, not a child of it. The underscore is part of the
			/// segment, so the key is "Parameters/BURN_ACTION" rather than a path under
			/// "Parameters/BURN/".
			/// </summary>
			public const string BURN_ACTION = "Parameters/BURN_ACTION";
			public const string CURSED = "Parameters/CURSED";
			public const string DAMAGE = "Parameters/DAMAGE";
			public const string DECAY = "Parameters/DECAY";
			public const string DEPLETED = "Parameters/DEPLETED";
			public const string EAGER = "Parameters/EAGER";
			public const string ETERNAL = "Parameters/ETERNAL";
			public const string EVERBOUND = "Parameters/EVERBOUND";
			public const string EXALTED = "Parameters/EXALTED";
			public const string EXHAUST = "Parameters/EXHAUST";
			public const string FRAGILE = "Parameters/FRAGILE";
			public const string GHOST = "Parameters/GHOST";
			public const string HOSTILE = "Parameters/HOSTILE";
			public const string IMMUTABLE = "Parameters/IMMUTABLE";
			public const string INFUSE = "Parameters/INFUSE";
			public const string INHERENT = "Parameters/INHERENT";
			public const string LOCKED = "Parameters/LOCKED";
			public const string MULTISTRIKE = "Parameters/MULTISTRIKE";
			public const string MUTATING = "Parameters/MUTATING";
			public const string NOREMOVAL = "Parameters/NOREMOVAL";
			public const string OBLITERATE = "Parameters/OBLITERATE";
			public const string OVEREAGER = "Parameters/OVEREAGER";
			public const string OVERPREPARED = "Parameters/OVERPREPARED";
			public const string PERSIST = "Parameters/PERSIST";
			public const string POWER = "Parameters/POWER";
			public const string PRIORITY = "Parameters/PRIORITY";
			public const string RESONATE = "Parameters/RESONATE";
			public const string RETAIN = "Parameters/RETAIN";
			public const string RUNEFADE = "Parameters/RUNEFADE";
			public const string RUNESTORM = "Parameters/RUNESTORM";
			public const string SHIELD = "Parameters/SHIELD";
			/// <summary>
			/// SHIELD, SHIELD_BOOST, SHIELD_RUNE and SHIELD_RUNES are four independent keys at the
			/// same level. Sharing the SHIELD stem groups them only by name.
			/// </summary>
			public const string SHIELD_BOOST = "Parameters/SHIELD_BOOST";
			public const string SHIELD_RUNE = "Parameters/SHIELD_RUNE";
			public const string SHIELD_RUNES = "Parameters/SHIELD_RUNES";
			public const string SMALL = "Parameters/SMALL";
			public const string SPREAD = "Parameters/SPREAD";
			public const string STATUS_FOCUS = "Parameters/STATUS_FOCUS";
			public const string STEADFAST = "Parameters/STEADFAST";
			public const string TRANSFORM = "Parameters/TRANSFORM";
		}

		/// <summary>
		/// Each Popups_ class holds the keys under "Popups/&lt;name&gt;/", usually a title and a
		/// body. Member names keep the lower-case spelling of the path, so Popups_blueprints1.body
		/// is "Popups/blueprints1/body". Numbered names such as blueprints1 and blueprints2 are
		/// distinct popups with distinct keys.
		/// </summary>
		public static class Popups_blueprints1 
		{
			public const string body = "Popups/blueprints1/body";
			public const string title = "Popups/blueprints1/title";
		}

		/// <summary>
		/// Besides body, this popup has two alternative bodies, bodyALT and bodyController, each
		/// with its own key. Which of the three to read is left to the caller, and editing one
		/// leaves the other two unchanged.
		/// </summary>
		public static class Popups_blueprints2 
		{
			public const string body = "Popups/blueprints2/body";
			public const string bodyALT = "Popups/blueprints2/bodyALT";
			public const string bodyController = "Popups/blueprints2/bodyController";
			public const string title = "Popups/blueprints2/title";
		}

		public static class Popups_burn 
		{
			public const string body = "Popups/burn/body";
			public const string title = "Popups/burn/title";
		}

		public static class Popups_cardsToPlay1 
		{
			public const string body = "Popups/cardsToPlay1/body";
			public const string title = "Popups/cardsToPlay1/title";
		}

		/// <summary>
		/// Only a title key exists for this popup, so code that expects a title/body pair will find
		/// no body constant here. It sits before Popups_characters because, by character code, the
		/// capital 'U' sorts before the lower-case 'a'.
		/// </summary>
		public static class Popups_charUnlockGlass 
		{
			public const string title = "Popups/charUnlockGlass/title";
		}

		/// <summary>
		/// The only popups class here whose single member is neither title nor body. Its key is
		/// "Popups/characters/sigilwrightUnlocked".
		/// </summary>
		public static class Popups_characters 
		{
			public const string sigilwrightUnlocked = "Popups/characters/sigilwrightUnlocked";
		}

		public static class Popups_enemyMoonDefeated 
		{
			public const string body = "Popups/enemyMoonDefeated/body";
			public const string title = "Popups/enemyMoonDefeated/title";
		}

		public static class Popups_fragile1 
		{
			public const string body = "Popups/fragile1/body";
			public const string title = "Popups/fragile1/title";
		}

		/// <summary>
		/// ghost1, ghost2, ghostWithTurnStart1 and ghostWithTurnStart2 are four separate popups.
		/// Their keys share only the "Popups/" level, so changing one leaves the others alone.
		/// </summary>
		public static class Popups_ghost1 
		{
			public const string body = "Popups/ghost1/body";
			public const string title = "Popups/ghost1/title";
		}

		public static class Popups_ghost2 
		{
			public const string body = "Popups/ghost2/body";
			public const string title = "Popups/ghost2/title";
		}

		public static class Popups_ghostWithTurnStart1 
		{
			public const string body = "Popups/ghostWithTurnStart1/body";
			public const string title = "Popups/ghostWithTurnStart1/title";
		}

		public static class Popups_ghostWithTurnStart2 
		{
			public const string body = "Popups/ghostWithTurnStart2/body";
			public const string title = "Popups/ghostWithTurnStart2/title";
		}

		public static class Popups_infernal 
		{
			public const string body = "Popups/infernal/body";
			public const string title = "Popups/infernal/title";
		}

		public static class Popups_multiAttack1 
		{
			public const string body = "Popups/multiAttack1/body";
			public const string title = "Popups/multiAttack1/title";
		}

		public static class Popups_multiAttack2 
		{
			public const string body = "Popups/multiAttack2/body";
			public const string title = "Popups/multiAttack2/title";
		}

		public static class Popups_persist1 
		{
			public const string body = "Popups/persist1/body";
			public const string title = "Popups/persist1/title";
		}

		public static class Popups_persist2 
		{
			public const string body = "Popups/persist2/body";
			public const string title = "Popups/persist2/title";
		}

		/// <summary>
		/// Like Popups_blueprints2, this popup offers a bodyController key next to body. It has no
		/// bodyALT, so code that handles both classes the same way must not expect a third body
		/// here.
		/// </summary>
		public static class Popups_rotation1 
		{
			public const string body = "Popups/rotation1/body";
			public const string bodyController = "Popups/rotation1/bodyController";
			public const string title = "Popups/rotation1/title";
		}

		public static class Popups_spendGem 
		{
			public const string body = "Popups/spendGem/body";
			public const string title = "Popups/spendGem/title";
		}

		/// <summary>
		/// Terms directly under "Segments/". Member names keep the case of the segment, which is
		/// why locked and not_encountered are in lower case.
		/// </summary>
		public static class Segments 
		{
			public const string BuffDamageWhileOnBoard = "Segments/BuffDamageWhileOnBoard";
			public const string BuffStatusWhileOnBoard = "Segments/BuffStatusWhileOnBoard";
			public const string CantBeRemoved = "Segments/CantBeRemoved";
			public const string ConvertStatusWhileOnBoard = "Segments/ConvertStatusWhileOnBoard";
			public const string GainDustEffect = "Segments/GainDustEffect";
			public const string ReduceBossDamageWhileOnBoard = "Segments/ReduceBossDamageWhileOnBoard";
			public const string ReduceShieldWhileOnBoard = "Segments/ReduceShieldWhileOnBoard";
			public const string RemoveAshSigils = "Segments/RemoveAshSigils";
			public const string ReplaceAllTiles = "Segments/ReplaceAllTiles";
			public const string ReplaceAllTilesWithDefault = "Segments/ReplaceAllTilesWithDefault";
			/// <summary>
			/// The underscore is part of the segment. The key is
			/// "Segments/ReplaceAllTiles_ShieldToAttack", a sibling of ReplaceAllTiles and
			/// ReplaceAllTilesWithDefault, not a key nested under ReplaceAllTiles.
			/// </summary>
			public const string ReplaceAllTiles_ShieldToAttack = "Segments/ReplaceAllTiles_ShieldToAttack";
			public const string TransformCard = "Segments/TransformCard";
			public const string locked = "Segments/locked";
			public const string not_encountered = "Segments/not_encountered";
		}

		/// <summary>
		/// The Segments_ classes below split the path at each slash. This one holds
		/// "Segments/AddAttributesOnBoard/&lt;leaf&gt;", and the next two go one level deeper, into
		/// RequireTriggerType and Targeted. "Segments/AddAttributesOnBoard" itself is not a
		/// constant in Segments; it exists here only as a prefix.
		/// </summary>
		public static class Segments_AddAttributesOnBoard 
		{
			public const string NoRestriction = "Segments/AddAttributesOnBoard/NoRestriction";
			public const string RequireMatch = "Segments/AddAttributesOnBoard/RequireMatch";
		}

		public static class Segments_AddAttributesOnBoard_RequireTriggerType 
		{
			public const string All = "Segments/AddAttributesOnBoard/RequireTriggerType/All";
			public const string Other = "Segments/AddAttributesOnBoard/RequireTriggerType/Other";
		}

		/// <summary>
		/// The Targeted branch repeats the NoRestriction and RequireMatch leaves of its parent. The
		/// two pairs are still different keys, differing only in the "Targeted/" level.
		/// </summary>
		public static class Segments_AddAttributesOnBoard_Targeted 
		{
			public const string NoRestriction = "Segments/AddAttributesOnBoard/Targeted/NoRestriction";
			public const string RequireMatch = "Segments/AddAttributesOnBoard/Targeted/RequireMatch";
		}

		/// <summary>
		/// Many and Single are keys here and also prefixes of the deeper keys in
		/// Segments_AddCardHand_Many and Segments_AddCardHand_Single, so one path can be a term and
		/// a parent at once. MultiCard2 and MultiCard3 are separate keys with the count written
		/// into the name.
		/// </summary>
		public static class Segments_AddCardHand 
		{
			public const string Many = "Segments/AddCardHand/Many";
			public const string MultiCard2 = "Segments/AddCardHand/MultiCard2";
			public const string MultiCard3 = "Segments/AddCardHand/MultiCard3";
			public const string PreviouslyExhausted = "Segments/AddCardHand/PreviouslyExhausted";
			public const string Single = "Segments/AddCardHand/Single";
		}

		public static class Segments_AddCardHand_Many 
		{
			public const string Inherit = "Segments/AddCardHand/Many/Inherit";
		}

		public static class Segments_AddCardHand_Single 
		{
			public const string Inherit = "Segments/AddCardHand/Single/Inherit";
		}

		/// <summary>
		/// Unlike Many and Single, "Segments/AddCardHand/SingleCopy" is not a key in
		/// Segments_AddCardHand. Only its HandCard child is.
		/// </summary>
		public static class Segments_AddCardHand_SingleCopy 
		{
			public const string HandCard = "Segments/AddCardHand/SingleCopy/HandCard";
		}

		/// <summary>
		/// SmartNumber is likewise only a prefix. Its two leaves, FragileInPlay and SigilSize, are
		/// the keys.
		/// </summary>
		public static class Segments_AddCardHand_SmartNumber 
		{
			public const string FragileInPlay = "Segments/AddCardHand/SmartNumber/FragileInPlay";
			public const string SigilSize = "Segments/AddCardHand/SmartNumber/SigilSize";
		}

		public static class Segments_AddCardPile 
		{
			public const string Many = "Segments/AddCardPile/Many";
			public const string Single = "Segments/AddCardPile/Single";
		}

		/// <summary>
		/// Two path levels, AddCardRandom and Rare, lie between Segments and the leaf, and neither
		/// is a key here. The class name joins both with underscores.
		/// </summary>
		public static class Segments_AddCardRandom_Rare 
		{
			public const string ManyToPile = "Segments/AddCardRandom/Rare/ManyToPile";
		}

		/// <summary>
		/// Four levels below Segments produce this long class name. The single key is
		/// "Segments/AddCardRandom/WithKeyword/CommonOrUncommon/Single".
		/// </summary>
		public static class Segments_AddCardRandom_WithKeyword_CommonOrUncommon 
		{
			public const string Single = "Segments/AddCardRandom/WithKeyword/CommonOrUncommon/Single";
		}

		public static class Segments_AddCardSelfCloneHand 
		{
			public const string Many = "Segments/AddCardSelfCloneHand/Many";
			public const string Single = "Segments/AddCardSelfCloneHand/Single";
		}

		public static class Segments_AddCardSelfClonePile 
		{
			public const string Many = "Segments/AddCardSelfClonePile/Many";
			public const string Single = "Segments/AddCardSelfClonePile/Single";
		}

		/// <summary>
		/// The four families ApplyEffect, ApplyEffectAndDouble, ApplyEffectSingle and
		/// ApplyEffectSingleAndDouble each offer SingleTarget and UniversalTarget. Only ApplyEffect
		/// and ApplyEffectSingle also have HighHealthTarget and LowHealthTarget, so code that picks
		/// a key by target kind must check which family it is using.
		/// </summary>
		public static class Segments_ApplyEffect 
		{
			public const string HighHealthTarget = "Segments/ApplyEffect/HighHealthTarget";
			public const string LowHealthTarget = "Segments/ApplyEffect/LowHealthTarget";
			public const string SingleTarget = "Segments/ApplyEffect/SingleTarget";
			public const string UniversalTarget = "Segments/ApplyEffect/UniversalTarget";
		}

		public static class Segments_ApplyEffectAndDouble 
		{
			public const string SingleTarget = "Segments/ApplyEffectAndDouble/SingleTarget";
			public const string UniversalTarget = "Segments/ApplyEffectAndDouble/UniversalTarget";
		}

		public static class Segments_ApplyEffectSingle 
		{
			public const string HighHealthTarget = "Segments/ApplyEffectSingle/HighHealthTarget";
			public const string LowHealthTarget = "Segments/ApplyEffectSingle/LowHealthTarget";
			public const string SingleTarget = "Segments/ApplyEffectSingle/SingleTarget";
			public const string UniversalTarget = "Segments/ApplyEffectSingle/UniversalTarget";
		}

		public static class Segments_ApplyEffectSingleAndDouble 
		{
			public const string SingleTarget = "Segments/ApplyEffectSingleAndDouble/SingleTarget";
			public const string UniversalTarget = "Segments/ApplyEffectSingleAndDouble/UniversalTarget";
		}

		public static class Segments_ApplyEffectToBoss 
		{
			public const string Multiple = "Segments/ApplyEffectToBoss/Multiple";
			public const string Single = "Segments/ApplyEffectToBoss/Single";
		}

		/// <summary>
		/// Although listed after Segments_ApplyEffectToBoss, this class belongs to the
		/// "Segments/ApplyEffect/" branch. Its key is
		/// "Segments/ApplyEffect/SmartValueSingle/SelfSigilSize", one level deeper than the keys in
		/// Segments_ApplyEffect.
		/// </summary>
		public static class Segments_ApplyEffect_SmartValueSingle 
		{
			public const string SelfSigilSize = "Segments/ApplyEffect/SmartValueSingle/SelfSigilSize";
		}

		/// <summary>
		/// Two leaves under "Segments/Burn/TargetedSingle/": Any and NonHostile. "Segments/Burn"
		/// itself has no constant here.
		/// </summary>
		public static class Segments_Burn_TargetedSingle 
		{
			public const string Any = "Segments/Burn/TargetedSingle/Any";
			public const string NonHostile = "Segments/Burn/TargetedSingle/NonHostile";
		}

		/// <summary>
		/// Four separate keys under "Segments/ChangeShape/". BoardToHand, HandToHand and SelfToHand
		/// name their source and destination in the leaf, while SelfGrowSpiral does not.
		/// </summary>
		public static class Segments_ChangeShape 
		{
			public const string BoardToHand = "Segments/ChangeShape/BoardToHand";
			public const string HandToHand = "Segments/ChangeShape/HandToHand";
			public const string SelfGrowSpiral = "Segments/ChangeShape/SelfGrowSpiral";
			public const string SelfToHand = "Segments/ChangeShape/SelfToHand";
		}

		public static class Segments_ConvertAttributesOnBoard 
		{
			public const string Universal = "Segments/ConvertAttributesOnBoard/Universal";
		}

		/// <summary>
		/// Eight leaf keys under "Segments/DealDamage/". The ShieldAmount, SmartValue and
		/// SmartValueUniversal branches sit deeper, in their own classes further down.
		/// BossTargetRemovalSpecial is a key of its own, distinct from BossTarget.
		/// </summary>
		public static class Segments_DealDamage 
		{
			public const string BossTarget = "Segments/DealDamage/BossTarget";
			public const string BossTargetRemovalSpecial = "Segments/DealDamage/BossTargetRemovalSpecial";
			public const string EachEnemyNotAttackingOrBlocked = "Segments/DealDamage/EachEnemyNotAttackingOrBlocked";
			public const string HighHealthTarget = "Segments/DealDamage/HighHealthTarget";
			public const string LowHealthTarget = "Segments/DealDamage/LowHealthTarget";
			public const string NotAttacking = "Segments/DealDamage/NotAttacking";
			public const string SingleTarget = "Segments/DealDamage/SingleTarget";
			public const string UniversalTarget = "Segments/DealDamage/UniversalTarget";
		}

		public static class Segments_DealDamageApplyStatus 
		{
			public const string SingleTarget = "Segments/DealDamageApplyStatus/SingleTarget";
			public const string UniversalTarget = "Segments/DealDamageApplyStatus/UniversalTarget";
		}

		public static class Segments_DealDamageApplyStatusSingle 
		{
			public const string SingleTarget = "Segments/DealDamageApplyStatusSingle/SingleTarget";
			public const string UniversalTarget = "Segments/DealDamageApplyStatusSingle/UniversalTarget";
		}

		public static class Segments_DealDamageConditionalExtra 
		{
			public const string SingleTarget = "Segments/DealDamageConditionalExtra/SingleTarget";
			public const string UniversalTarget = "Segments/DealDamageConditionalExtra/UniversalTarget";
		}

		/// <summary>
		/// Only a SingleTarget key exists on this branch. Segments_DealDamageConditionalExtra
		/// itself also has a UniversalTarget key, but this branch does not.
		/// </summary>
		public static class Segments_DealDamageConditionalExtra_CardsInPile 
		{
			public const string SingleTarget = "Segments/DealDamageConditionalExtra/CardsInPile/SingleTarget";
		}

		public static class Segments_DealDamageRemoveStatus 
		{
			public const string Multiple = "Segments/DealDamageRemoveStatus/Multiple";
		}

		/// <summary>
		/// Only a Universal leaf exists under "Segments/DealDamage/ShieldAmount/".
		/// </summary>
		public static class Segments_DealDamage_ShieldAmount 
		{
			public const string Universal = "Segments/DealDamage/ShieldAmount/Universal";
		}

		/// <summary>
		/// Eleven keys under "Segments/DealDamage/SmartValue/". CardsInPile here and CardsInPile in
		/// Segments_DealDamage_SmartValueUniversal differ only in the SmartValue versus
		/// SmartValueUniversal segment, so the class named at the call site decides which term is
		/// read.
		/// </summary>
		public static class Segments_DealDamage_SmartValue 
		{
			public const string CardsCreatedEncounter = "Segments/DealDamage/SmartValue/CardsCreatedEncounter";
			public const string CardsDrawnTurn = "Segments/DealDamage/SmartValue/CardsDrawnTurn";
			public const string CardsDrawnTurnExtra = "Segments/DealDamage/SmartValue/CardsDrawnTurnExtra";
			public const string CardsInPile = "Segments/DealDamage/SmartValue/CardsInPile";
			/// <summary>
			/// CardsInPiles differs from CardsInPile by a trailing s only. Both are valid members,
			/// so picking the wrong one compiles without complaint and reads the other term.
			/// </summary>
			public const string CardsInPiles = "Segments/DealDamage/SmartValue/CardsInPiles";
			public const string CardsTrashedEncounter = "Segments/DealDamage/SmartValue/CardsTrashedEncounter";
			public const string GemCount = "Segments/DealDamage/SmartValue/GemCount";
			public const string KeywordCardsInAllZones = "Segments/DealDamage/SmartValue/KeywordCardsInAllZones";
			public const string RunesInAllCards = "Segments/DealDamage/SmartValue/RunesInAllCards";
			public const string SelfSigilSize = "Segments/DealDamage/SmartValue/SelfSigilSize";
			public const string SigilsPlayedTurn = "Segments/DealDamage/SmartValue/SigilsPlayedTurn";
		}

		/// <summary>
		/// Four keys under "Segments/DealDamage/SmartValueUniversal/". Only CardsInPile also
		/// appears as a leaf in the SmartValue branch above.
		/// </summary>
		public static class Segments_DealDamage_SmartValueUniversal 
		{
			public const string AshTilesInPlay = "Segments/DealDamage/SmartValueUniversal/AshTilesInPlay";
			public const string CardsInPile = "Segments/DealDamage/SmartValueUniversal/CardsInPile";
			public const string RememberedSigilSize = "Segments/DealDamage/SmartValueUniversal/RememberedSigilSize";
			public const string TriggerTypeInPlay = "Segments/DealDamage/SmartValueUniversal/TriggerTypeInPlay";
		}

		/// <summary>
		/// The Diminish keys branch first by scope (All, Other, Self) and then into Single or
		/// Multiple. All also has a WithoutKeyword branch, which offers Single only.
		/// </summary>
		public static class Segments_Diminish_All 
		{
			public const string Multiple = "Segments/Diminish/All/Multiple";
			public const string Single = "Segments/Diminish/All/Single";
		}

		public static class Segments_Diminish_All_WithoutKeyword 
		{
			public const string Single = "Segments/Diminish/All/WithoutKeyword/Single";
		}

		public static class Segments_Diminish_Other 
		{
			public const string Multiple = "Segments/Diminish/Other/Multiple";
			public const string Single = "Segments/Diminish/Other/Single";
		}

		public static class Segments_Diminish_Self 
		{
			public const string Multiple = "Segments/Diminish/Self/Multiple";
			public const string Single = "Segments/Diminish/Self/Single";
		}

		/// <summary>
		/// Dynamic and Fixed are the two keys under "Segments/DiscardAllCardsAndDraw/".
		/// </summary>
		public static class Segments_DiscardAllCardsAndDraw 
		{
			public const string Dynamic = "Segments/DiscardAllCardsAndDraw/Dynamic";
			public const string Fixed = "Segments/DiscardAllCardsAndDraw/Fixed";
		}

		public static class Segments_DiscardCard 
		{
			public const string Many = "Segments/DiscardCard/Many";
			public const string Single = "Segments/DiscardCard/Single";
		}

		/// <summary>
		/// DiscardToPile keeps the same Many/Single split as DiscardCard above, but under its own
		/// path, so the two families never share a key.
		/// </summary>
		public static class Segments_DiscardToPile 
		{
			public const string Many = "Segments/DiscardToPile/Many";
			public const string Single = "Segments/DiscardToPile/Single";
		}

		/// <summary>
		/// The four DrawAndDrawConditionally classes cover every pairing of SingleCard and
		/// MultipleCards across the two levels after DrawAndDrawConditionally, and each holds only
		/// a SingleKeyword leaf. The full key here is
		/// "Segments/DrawAndDrawConditionally/MultipleCards/MultipleCards/SingleKeyword".
		/// </summary>
		public static class Segments_DrawAndDrawConditionally_MultipleCards_MultipleCards 
		{
			public const string SingleKeyword = "Segments/DrawAndDrawConditionally/MultipleCards/MultipleCards/SingleKeyword";
		}

		public static class Segments_DrawAndDrawConditionally_MultipleCards_SingleCard 
		{
			public const string SingleKeyword = "Segments/DrawAndDrawConditionally/MultipleCards/SingleCard/SingleKeyword";
		}

		public static class Segments_DrawAndDrawConditionally_SingleCard_MultipleCards 
		{
			public const string SingleKeyword = "Segments/DrawAndDrawConditionally/SingleCard/MultipleCards/SingleKeyword";
		}

		public static class Segments_DrawAndDrawConditionally_SingleCard_SingleCard 
		{
			public const string SingleKeyword = "Segments/DrawAndDrawConditionally/SingleCard/SingleCard/SingleKeyword";
		}

		/// <summary>
		/// Here the card count and the keyword count are folded into one leaf name,
		/// MultipleCardsSingleKeyword or SingleCardSingleKeyword. DrawAndDrawConditionally uses
		/// separate path levels for the same split.
		/// </summary>
		public static class Segments_DrawAndInfuseDrawnCards 
		{
			public const string MultipleCardsSingleKeyword = "Segments/DrawAndInfuseDrawnCards/MultipleCardsSingleKeyword";
			public const string SingleCardSingleKeyword = "Segments/DrawAndInfuseDrawnCards/SingleCardSingleKeyword";
		}

		/// <summary>
		/// Many, Single and UntilThreshold sit directly under "Segments/DrawCard/". Single is also
		/// the parent level for the AndActivateEffects key below only by name: that key is
		/// "Segments/DrawCard/AndActivateEffects/Single", not a child of
		/// "Segments/DrawCard/Single".
		/// </summary>
		public static class Segments_DrawCard 
		{
			public const string Many = "Segments/DrawCard/Many";
			public const string Single = "Segments/DrawCard/Single";
			public const string UntilThreshold = "Segments/DrawCard/UntilThreshold";
		}

		/// <summary>
		/// Only Single exists under "Segments/DrawCard/AndActivateEffects/". There is no Many
		/// counterpart of the kind Segments_DrawCard has.
		/// </summary>
		public static class Segments_DrawCard_AndActivateEffects 
		{
			public const string Single = "Segments/DrawCard/AndActivateEffects/Single";
		}
	}
}
