/*
 * Provides localized Name and Description text for a set of interface elements and defined terms,
 * each as a static property that passes a fixed key to LocalizationManager.GetTranslation. Nothing
 * is stored or cached here, so every read asks the manager again and a language switch shows up on
 * the next read without any reset. Each key joins a category, a term and a field with slashes.
 * Each nested static class groups the keys of one term, so callers write
 * ScriptLocalization.DefinedTerm_Burn.Name instead of repeating a raw key string.
 */
using UnityEngine;
using I2.Loc;

namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Each nested class name comes from its key by joining the category and the term with an
		/// underscore, so the key prefix DefinedInterfaceElement/AstralDust becomes
		/// DefinedInterfaceElement_AstralDust. ScriptLocalization is partial, so these nested names
		/// must stay unique across every part of the class, or the build fails with a duplicate
		/// type definition.
		/// </summary>
		public static class DefinedInterfaceElement_AstralDust
		{
			/// <summary>
			/// This is a getter, not a field initialised once, so the string is fetched on every
			/// access and cannot hold text from an earlier language. The key is an ordinary string
			/// literal, so a mistyped key still compiles and only shows up at runtime as a lookup
			/// that finds no matching term.
			/// </summary>
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/AstralDust/Description");}}
			/// <summary>
			/// The Name and Description keys of one term share their category and term segments and
			/// differ only in the last segment. Renaming a term in the localization source
			/// therefore means editing both literals together, or one property will keep reading
			/// the old key.
			/// </summary>
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/AstralDust/Name");}}
		}
		/// <summary>
		/// Static classes cannot be instantiated or passed as values, so callers reach these
		/// strings only through the type name. Code that needs to choose an element at runtime has
		/// to map its choice to a property in its own code, because nothing here accepts a term as
		/// a parameter.
		/// </summary>
		public static class DefinedInterfaceElement_CostsGem
		{
			/// <summary>
			/// Each read calls GetTranslation afresh. A caller that shows this text every frame can
			/// store the result and read it again after a language change, keeping the per-frame
			/// path free of repeated lookups.
			/// </summary>
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/CostsGem/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/CostsGem/Name");}}
		}
		public static class DefinedInterfaceElement_DiscardPile
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/DiscardPile/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/DiscardPile/Name");}}
		}
		public static class DefinedInterfaceElement_DrawPile
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/DrawPile/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/DrawPile/Name");}}
		}
		/// <summary>
		/// The EndTurn keys follow the same three-segment layout,
		/// DefinedInterfaceElement/EndTurn/Name and DefinedInterfaceElement/EndTurn/Description, so
		/// the pair can be found in the localization source by the shared prefix.
		/// </summary>
		public static class DefinedInterfaceElement_EndTurn
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/EndTurn/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/EndTurn/Name");}}
		}
		public static class DefinedInterfaceElement_GameplayAnalytics
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/GameplayAnalytics/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/GameplayAnalytics/Name");}}
		}
		/// <summary>
		/// LargeTextMode has only a Description key and no Name property. Code that expects every
		/// nested class to expose Name will not compile against this one. ReplayTutorial further
		/// down has the same shape.
		/// </summary>
		public static class DefinedInterfaceElement_LargeTextMode
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/LargeTextMode/Description");}}
		}
		/// <summary>
		/// Map is a full term segment, not a prefix shared with the MapXxx entries below.
		/// DefinedInterfaceElement/Map/Name and DefinedInterfaceElement/MapHeal/Name are unrelated
		/// keys, each looked up on its own.
		/// </summary>
		public static class DefinedInterfaceElement_Map
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/Map/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/Map/Name");}}
		}
		public static class DefinedInterfaceElement_MapAddUpgradeSlots
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapAddUpgradeSlots/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapAddUpgradeSlots/Name");}}
		}
		/// <summary>
		/// MapAstral, MapAstralCard and MapAstralItem read three separate keys. Editing the
		/// MapAstral text changes nothing for the Card or Item variants, which each need their own
		/// entries in the localization source.
		/// </summary>
		public static class DefinedInterfaceElement_MapAstral
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapAstral/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapAstral/Name");}}
		}
		public static class DefinedInterfaceElement_MapAstralCard
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapAstralCard/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapAstralCard/Name");}}
		}
		public static class DefinedInterfaceElement_MapAstralItem
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapAstralItem/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapAstralItem/Name");}}
		}
		/// <summary>
		/// Boss, elite and plain combat encounters each have their own class and their own key
		/// pair. A caller picking text by encounter kind must choose the matching class itself,
		/// because no shared lookup covers them.
		/// </summary>
		public static class DefinedInterfaceElement_MapBossCombatEncounter
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapBossCombatEncounter/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapBossCombatEncounter/Name");}}
		}
		public static class DefinedInterfaceElement_MapCardDuplicate
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardDuplicate/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardDuplicate/Name");}}
		}
		public static class DefinedInterfaceElement_MapCardRemoval
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardRemoval/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardRemoval/Name");}}
		}
		public static class DefinedInterfaceElement_MapCardReward
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardReward/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardReward/Name");}}
		}
		/// <summary>
		/// The BoardViewer key has four slash-separated segments,
		/// DefinedInterfaceElement/MapCardReward/BoardViewer/Description, yet the class name joins
		/// all of them with underscores. Class names therefore cannot be turned back into keys by
		/// swapping underscores for slashes. Always copy the key from the literal when adding or
		/// moving a term.
		/// </summary>
		public static class DefinedInterfaceElement_MapCardReward_BoardViewer
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardReward/BoardViewer/Description");}}
			/// <summary>
			/// Traced through the pattern: DefinedInterfaceElement_MapCardReward_BoardViewer.Name
			/// looks up DefinedInterfaceElement/MapCardReward/BoardViewer/Name, one level deeper
			/// than the key read by DefinedInterfaceElement_MapCardReward.Name.
			/// </summary>
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardReward/BoardViewer/Name");}}
		}
		/// <summary>
		/// Here the underscore belongs to the term itself, so the key segment is
		/// MapCardReward_Multichar and not a nested MapCardReward/Multichar path. This is the
		/// opposite of the class just above, even though both class names look the same.
		/// </summary>
		public static class DefinedInterfaceElement_MapCardReward_Multichar
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardReward_Multichar/Description");}}
			/// <summary>
			/// Worked through: DefinedInterfaceElement_MapCardReward_Multichar.Name reads
			/// DefinedInterfaceElement/MapCardReward_Multichar/Name. Moving this term under a slash
			/// path would need both literals in this class edited, as well as the entry in the
			/// localization source.
			/// </summary>
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCardReward_Multichar/Name");}}
		}
		public static class DefinedInterfaceElement_MapCombatEncounter
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCombatEncounter/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCombatEncounter/Name");}}
		}
		public static class DefinedInterfaceElement_MapCombatRewardOnlyEncounter
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCombatRewardOnlyEncounter/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCombatRewardOnlyEncounter/Name");}}
		}
		public static class DefinedInterfaceElement_MapCrossroads
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCrossroads/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapCrossroads/Name");}}
		}
		public static class DefinedInterfaceElement_MapEliteCombatEncounter
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapEliteCombatEncounter/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapEliteCombatEncounter/Name");}}
		}
		public static class DefinedInterfaceElement_MapHeal
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapHeal/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapHeal/Name");}}
		}
		/// <summary>
		/// The MapInfuse classes from here through MapInfuseStatusFocus all sit under the
		/// DefinedInterfaceElement category. They are separate keys from the DefinedTerm entries
		/// with similar words further down, such as DefinedTerm/Ashen and DefinedTerm/Infuse, so
		/// changing one text leaves the other untouched.
		/// </summary>
		public static class DefinedInterfaceElement_MapInfuseAshen
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseAshen/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseAshen/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseBolster
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseBolster/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseBolster/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseEager
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseEager/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseEager/Name");}}
		}
		/// <summary>
		/// The term segment here is MapInfuseExalted, spelled exactly as the class name, and the
		/// key is matched character for character. Any spelling change has to be made in the
		/// localization source and in both literals at the same time.
		/// </summary>
		public static class DefinedInterfaceElement_MapInfuseExalted
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseExalted/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseExalted/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseFocus
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseFocus/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseFocus/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseFragile
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseFragile/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseFragile/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseInherent
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseInherent/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseInherent/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseMultistrike
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseMultistrike/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseMultistrike/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseMutating
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseMutating/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseMutating/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseResonate
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseResonate/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseResonate/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseRetain
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseRetain/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseRetain/Name");}}
		}
		public static class DefinedInterfaceElement_MapInfuseRunestorm
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseRunestorm/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseRunestorm/Name");}}
		}
		/// <summary>
		/// MapInfuseStatusFocus and MapInfuseFocus are distinct keys. Neither falls back to the
		/// other, so each needs its own Name and Description entries.
		/// </summary>
		public static class DefinedInterfaceElement_MapInfuseStatusFocus
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseStatusFocus/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapInfuseStatusFocus/Name");}}
		}
		public static class DefinedInterfaceElement_MapMoonCard
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapMoonCard/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapMoonCard/Name");}}
		}
		public static class DefinedInterfaceElement_MapShapeSwap
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapShapeSwap/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapShapeSwap/Name");}}
		}
		/// <summary>
		/// MapTileAttack, MapTileRemove and MapTileShield each read their own pair of keys. Adding
		/// another tile entry means adding a new nested class with both literals, placed at its
		/// alphabetical position.
		/// </summary>
		public static class DefinedInterfaceElement_MapTileAttack
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapTileAttack/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapTileAttack/Name");}}
		}
		public static class DefinedInterfaceElement_MapTileRemove
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapTileRemove/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapTileRemove/Name");}}
		}
		public static class DefinedInterfaceElement_MapTileShield
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapTileShield/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapTileShield/Name");}}
		}
		public static class DefinedInterfaceElement_MapUnknownEncounter
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapUnknownEncounter/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/MapUnknownEncounter/Name");}}
		}
		public static class DefinedInterfaceElement_Orb
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/Orb/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/Orb/Name");}}
		}
		public static class DefinedInterfaceElement_PlayerDeck
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/PlayerDeck/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/PlayerDeck/Name");}}
		}
		/// <summary>
		/// Like LargeTextMode, ReplayTutorial exposes only Description. Reading Name here is a
		/// compile error rather than a missing-text result at runtime.
		/// </summary>
		public static class DefinedInterfaceElement_ReplayTutorial
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/ReplayTutorial/Description");}}
		}
		public static class DefinedInterfaceElement_SettingsMenu
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/SettingsMenu/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/SettingsMenu/Name");}}
		}
		/// <summary>
		/// ShieldRegion lives under the interface element category. A DefinedTerm entry with a
		/// similar word would read a different key.
		/// </summary>
		public static class DefinedInterfaceElement_ShieldRegion
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/ShieldRegion/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/ShieldRegion/Name");}}
		}
		public static class DefinedInterfaceElement_TrashPile
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/TrashPile/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/TrashPile/Name");}}
		}
		public static class DefinedInterfaceElement_UpgradePip
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/UpgradePip/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedInterfaceElement/UpgradePip/Name");}}
		}
		/// <summary>
		/// From here on the keys use the DefinedTerm category but keep the same class-per-term
		/// layout. As in the interface element block, classes run in alphabetical order of the
		/// term, and new entries belong at their place in that order.
		/// </summary>
		public static class DefinedTerm_AdjacencyAlternate
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/AdjacencyAlternate/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/AdjacencyAlternate/Name");}}
		}
		public static class DefinedTerm_AdjacencyBonus
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/AdjacencyBonus/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/AdjacencyBonus/Name");}}
		}
		public static class DefinedTerm_Adjacent
		{
			/// <summary>
			/// Adjacent, AdjacencyBonus and AdjacencyAlternate are three independent key pairs. A
			/// change to the Adjacent text does not carry over to the two Adjacency terms.
			/// </summary>
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Adjacent/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Adjacent/Name");}}
		}
		public static class DefinedTerm_Ashen
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Ashen/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Ashen/Name");}}
		}
		/// <summary>
		/// AshenTrigger is a separate term from Ashen. DefinedTerm_AshenTrigger.Description reads
		/// DefinedTerm/AshenTrigger/Description and never the plain Ashen key.
		/// </summary>
		public static class DefinedTerm_AshenTrigger
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/AshenTrigger/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/AshenTrigger/Name");}}
		}
		/// <summary>
		/// The keys follow the same pattern, DefinedTerm/AvailableInFullGame/Name and /Description.
		/// Any condition on when this text is shown is decided by the caller, not here.
		/// </summary>
		public static class DefinedTerm_AvailableInFullGame
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/AvailableInFullGame/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/AvailableInFullGame/Name");}}
		}
		public static class DefinedTerm_BoardFilledTrigger
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/BoardFilledTrigger/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/BoardFilledTrigger/Name");}}
		}
		public static class DefinedTerm_Burn
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Burn/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Burn/Name");}}
		}
		public static class DefinedTerm_Create
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Create/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Create/Name");}}
		}
		public static class DefinedTerm_Cursed
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Cursed/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Cursed/Name");}}
		}
		public static class DefinedTerm_DamageTile
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/DamageTile/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/DamageTile/Name");}}
		}
		public static class DefinedTerm_Decay
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Decay/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Decay/Name");}}
		}
		/// <summary>
		/// Like every property here, Depleted's getters have no branches. Whatever GetTranslation
		/// returns for the key is passed straight back to the caller, unchanged.
		/// </summary>
		public static class DefinedTerm_Depleted
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Depleted/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Depleted/Name");}}
		}
		public static class DefinedTerm_Eager
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Eager/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Eager/Name");}}
		}
		public static class DefinedTerm_Eclipse
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Eclipse/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Eclipse/Name");}}
		}
		public static class DefinedTerm_Eternal
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Eternal/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Eternal/Name");}}
		}
		public static class DefinedTerm_Everbound
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Everbound/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Everbound/Name");}}
		}
		/// <summary>
		/// The key segment is Exhalted, spelled exactly as in the class name, which differs from
		/// the Exalted segment used by MapInfuseExalted. The two are distinct keys, so copying one
		/// spelling into the other literal would point at a different entry.
		/// </summary>
		public static class DefinedTerm_Exhalted
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Exhalted/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Exhalted/Name");}}
		}
		/// <summary>
		/// Exhaust sorts after Exhalted because, after the shared Exha prefix, l comes before u.
		/// This keeps the alphabetical order of the DefinedTerm block.
		/// </summary>
		public static class DefinedTerm_Exhaust
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Exhaust/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Exhaust/Name");}}
		}
		public static class DefinedTerm_Fragile
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Fragile/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Fragile/Name");}}
		}
		public static class DefinedTerm_Ghost
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Ghost/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Ghost/Name");}}
		}
		public static class DefinedTerm_Hostile
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Hostile/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Hostile/Name");}}
		}
		public static class DefinedTerm_Immutable
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Immutable/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Immutable/Name");}}
		}
		/// <summary>
		/// DefinedTerm/Infuse is a general term entry and is independent of the
		/// DefinedInterfaceElement/MapInfuse keys above. Both sets must be kept in the localization
		/// source if both are read.
		/// </summary>
		public static class DefinedTerm_Infuse
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Infuse/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Infuse/Name");}}
		}
		/// <summary>
		/// Inherent has a matching MapInfuseInherent class above under the other category. Keeping
		/// their wording in step is a matter for the localization source, because neither key
		/// refers to the other.
		/// </summary>
		public static class DefinedTerm_Inherent
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Inherent/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Inherent/Name");}}
		}
		/// <summary>
		/// The key segment is the whole camel-case word, DefinedTerm/ItemDependsOnMoonPhase/Name.
		/// Any value that changes with the phase has to be filled in by the caller, because the
		/// getter passes only the fixed key.
		/// </summary>
		public static class DefinedTerm_ItemDependsOnMoonPhase
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/ItemDependsOnMoonPhase/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/ItemDependsOnMoonPhase/Name");}}
		}
		public static class DefinedTerm_Locked
		{
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Locked/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Locked/Name");}}
		}
		/// <summary>
		/// Multistrike is the last entry in this part of the class. Terms that sort later can be
		/// added as further nested classes, in this part or in another part of ScriptLocalization,
		/// as long as no class name is repeated.
		/// </summary>
		public static class DefinedTerm_Multistrike
		{
			/// <summary>
			/// DefinedTerm_Multistrike.Description reads DefinedTerm/Multistrike/Description. This
			/// is a different key from DefinedInterfaceElement/MapInfuseMultistrike/Description
			/// above, so the two texts can be edited independently.
			/// </summary>
			public static string Description {get{return LocalizationManager.GetTranslation ("DefinedTerm/Multistrike/Description");}}
			public static string Name {get{return LocalizationManager.GetTranslation ("DefinedTerm/Multistrike/Name");}}
		}
	}
}
