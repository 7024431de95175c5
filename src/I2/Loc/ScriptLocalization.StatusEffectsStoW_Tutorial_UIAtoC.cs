/*
 * Exposes localized text as static string properties, grouped into nested static classes inside
 * the partial class ScriptLocalization. Each getter passes one fixed key to
 * LocalizationManager.GetTranslation and returns whatever that call gives back. None of these
 * classes cache values or hold state, and they need no call order. Keys follow the class and
 * property names: each underscore in a class name becomes a slash, and the property name is added
 * as the last segment. For example, StatusEffects_Stun.Name reads "StatusEffects/Stun/Name".
 */
using UnityEngine;

namespace I2.Loc
{
public static partial class ScriptLocalization
{



/// <summary>
/// Holds the Description and Name terms for one status effect. The class name, with its underscore
/// turned into a slash, gives the key prefix "StatusEffects/ShapeRandomization/".
/// </summary>
public static class StatusEffects_ShapeRandomization
{


	/// <summary>
	/// The text is looked up on every read and never stored. A caller that keeps the returned
	/// string holds the text of the language active at the moment it read it. To get text for a
	/// language selected later, read the property again.
	/// </summary>
	public static string Description
	{
	    // The key is a plain string literal, not built from the property name. Renaming the
	    // property leaves the lookup unchanged. Editing the literal changes which term is fetched,
	    // and the compiler cannot check it.
	    get {return LocalizationManager.GetTranslation ("StatusEffects/ShapeRandomization/Description");}
	  
	}

	/// <summary>
	/// Pairs with Description under the same prefix. The two keys differ only in their last
	/// segment, "Name" versus "Description".
	/// </summary>
	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/ShapeRandomization/Name");}
	  
	}
}


/// <summary>
/// Follows the same two-property layout as the neighbouring StatusEffects_ classes. A new effect
/// needs this shape with its own segment written into both literals, because nothing derives the
/// key from the class name at run time.
/// </summary>
public static class StatusEffects_ShieldApplied
{


	public static string Description
	{
	    // Traced: StatusEffects_ShieldApplied becomes "StatusEffects/ShieldApplied", and
	    // "/Description" is added, giving the exact string passed here.
	    get {return LocalizationManager.GetTranslation ("StatusEffects/ShieldApplied/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/ShieldApplied/Name");}
	  
	}
}


/// <summary>
/// Each StatusEffects_ class stands alone and reads no other class's properties, so their order in
/// this file has no effect on any lookup.
/// </summary>
public static class StatusEffects_SlimeSplit
{


	public static string Description
	{
	    // Resolves to GetTranslation("StatusEffects/SlimeSplit/Description"), the class name with
	    // "_" replaced by "/" followed by the property name.
	    get {return LocalizationManager.GetTranslation ("StatusEffects/SlimeSplit/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/SlimeSplit/Name");}
	  
	}
}


/// <summary>
/// StatusEffects_StolenCard and StatusEffects_TrackedStolenCard read different keys. Text changed
/// for one term does not carry over to the other.
/// </summary>
public static class StatusEffects_StolenCard
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/StolenCard/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/StolenCard/Name");}
	  
	}
}


/// <summary>
/// The getters take no arguments. Any number a displayed description needs must be supplied by the
/// caller after reading.
/// </summary>
public static class StatusEffects_StolenMaxHealth
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/StolenMaxHealth/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/StolenMaxHealth/Name");}
	  
	}
}


/// <summary>
/// Same pattern again: both getters differ from their neighbours only in the "StrengthOverTime"
/// segment of the literal.
/// </summary>
public static class StatusEffects_StrengthOverTime
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/StrengthOverTime/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/StrengthOverTime/Name");}
	  
	}
}


/// <summary>
/// Both getters run a fresh lookup on each access. Reading the properties in a loop repeats the
/// lookup every time instead of reusing one result.
/// </summary>
public static class StatusEffects_Stun
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/Stun/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/Stun/Name");}
	  
	}
}


/// <summary>
/// Keys here read "StatusEffects/SummonedMoon/Description" and "StatusEffects/SummonedMoon/Name".
/// </summary>
public static class StatusEffects_SummonedMoon
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/SummonedMoon/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/SummonedMoon/Name");}
	  
	}
}


/// <summary>
/// A typo in either literal would still compile and simply ask GetTranslation for a different key.
/// Keep the segment identical in both getters.
/// </summary>
public static class StatusEffects_TakeDoubleDamage
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TakeDoubleDamage/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TakeDoubleDamage/Name");}
	  
	}
}


public static class StatusEffects_TempAttackBuff
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TempAttackBuff/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TempAttackBuff/Name");}
	  
	}
}


/// <summary>
/// The segment is "TempDebuffDefense", while the class after it uses "TempDefenseBuff". Each
/// literal must match its own term exactly, including word order.
/// </summary>
public static class StatusEffects_TempDebuffDefense
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TempDebuffDefense/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TempDebuffDefense/Name");}
	  
	}
}


/// <summary>
/// Reads "StatusEffects/TempDefenseBuff/..." and is a separate lookup from the similarly named
/// TempDebuffDefense and TempAttackBuff classes.
/// </summary>
public static class StatusEffects_TempDefenseBuff
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TempDefenseBuff/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TempDefenseBuff/Name");}
	  
	}
}


/// <summary>
/// TempWeak, Weakness and WeakOnDamage are three classes with three distinct key segments. They
/// share no text unless the term source maps them to the same words.
/// </summary>
public static class StatusEffects_TempWeak
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TempWeak/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TempWeak/Name");}
	  
	}
}


/// <summary>
/// Its keys add the "Tracked" prefix to the segment, for example
/// "StatusEffects/TrackedStolenCard/Name", keeping them apart from StatusEffects_StolenCard.
/// </summary>
public static class StatusEffects_TrackedStolenCard
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TrackedStolenCard/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/TrackedStolenCard/Name");}
	  
	}
}


/// <summary>
/// Like every other StatusEffects_ class in this file, it exposes exactly a Description and a Name
/// getter.
/// </summary>
public static class StatusEffects_Undying
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/Undying/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/Undying/Name");}
	  
	}
}


public static class StatusEffects_Weakness
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/Weakness/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/Weakness/Name");}
	  
	}
}


public static class StatusEffects_WeakOnDamage
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/WeakOnDamage/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/WeakOnDamage/Name");}
	  
	}
}


/// <summary>
/// Last of the StatusEffects_ classes. Its keys are "StatusEffects/Wound/Description" and
/// "StatusEffects/Wound/Name".
/// </summary>
public static class StatusEffects_Wound
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/Wound/Description");}
	  
	}

	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("StatusEffects/Wound/Name");}
	  
	}
}


/// <summary>
/// Eight terms under "Subsegments/SmartValueResult/". Unlike the status-effect classes, the
/// properties are named for kinds of value, such as Cards, Damage and Stacks, rather than forming a
/// Name and Description pair.
/// </summary>
public static class Subsegments_SmartValueResult
{


	public static string Cards
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/SmartValueResult/Cards");}
	  
	}

	public static string Container
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/SmartValueResult/Container");}
	  
	}

	public static string Copies
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/SmartValueResult/Copies");}
	  
	}

	public static string Damage
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/SmartValueResult/Damage");}
	  
	}

	public static string Sigils
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/SmartValueResult/Sigils");}
	  
	}

	/// <summary>
	/// SingleCard and Cards are separate keys. Nothing here chooses between them by count, so the
	/// caller must pick the one that fits the number it shows.
	/// </summary>
	public static string SingleCard
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/SmartValueResult/SingleCard");}
	  
	}

	public static string Stacks
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/SmartValueResult/Stacks");}
	  
	}

	public static string StatusEffect
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/SmartValueResult/StatusEffect");}
	  
	}
}


/// <summary>
/// Holds a single term, read with the key "Subsegments/StatusEffectNotice/DamageReduction".
/// </summary>
public static class Subsegments_StatusEffectNotice
{


	public static string DamageReduction
	{
	    get {return LocalizationManager.GetTranslation ("Subsegments/StatusEffectNotice/DamageReduction");}
	  
	}
}


/// <summary>
/// The class name has no underscore, so its keys have only two segments. For example, Adjacency
/// reads "Triggers/Adjacency".
/// </summary>
public static class Triggers
{


	public static string Adjacency
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/Adjacency");}
	  
	}

	/// <summary>
	/// Adjacency, AdjacencyAlternate and AdjacencyBonus are three independent lookups that share no
	/// code, and a caller decides which one to show. Overlap, OverlapAlternate and OverlapBonus
	/// below follow the same layout.
	/// </summary>
	public static string AdjacencyAlternate
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/AdjacencyAlternate");}
	  
	}

	public static string AdjacencyBonus
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/AdjacencyBonus");}
	  
	}

	public static string Ashen
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/Ashen");}
	  
	}

	public static string AttackRune
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/AttackRune");}
	  
	}

	public static string BoardFill
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/BoardFill");}
	  
	}

	/// <summary>
	/// Reads the term keyed "Triggers/None" through the same lookup as the rest. It is ordinary
	/// text returned by GetTranslation, not a null or empty value produced by this code.
	/// </summary>
	public static string None
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/None");}
	  
	}

	public static string OnBoard
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/OnBoard");}
	  
	}

	public static string OnCardDiscarded
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/OnCardDiscarded");}
	  
	}

	public static string OnExpire
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/OnExpire");}
	  
	}

	public static string OnPlay
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/OnPlay");}
	  
	}

	public static string OnSpread
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/OnSpread");}
	  
	}

	/// <summary>
	/// The key segment is written exactly as "OngoingInPileEffect", and the literal must keep that
	/// spelling and casing to name the same term.
	/// </summary>
	public static string OngoingInPileEffect
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/OngoingInPileEffect");}
	  
	}

	public static string Overlap
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/Overlap");}
	  
	}

	public static string OverlapAlternate
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/OverlapAlternate");}
	  
	}

	public static string OverlapBonus
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/OverlapBonus");}
	  
	}

	/// <summary>
	/// The PlayerTakeDamage, PlayerTurnEnd and PlayerTurnStart keys sit directly under "Triggers/",
	/// with no deeper grouping.
	/// </summary>
	public static string PlayerTakeDamage
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/PlayerTakeDamage");}
	  
	}

	public static string PlayerTurnEnd
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/PlayerTurnEnd");}
	  
	}

	public static string PlayerTurnStart
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/PlayerTurnStart");}
	  
	}

	public static string ShieldRune
	{
	    get {return LocalizationManager.GetTranslation ("Triggers/ShieldRune");}
	  
	}
}


/// <summary>
/// This class holds only the top-level term "Tutorial/RuneNotInRegionWarning". The Tutorial_
/// classes below use keys that share the "Tutorial/" prefix, but they are separate C# classes, not
/// nested inside this one.
/// </summary>
public static class Tutorial
{


	public static string RuneNotInRegionWarning
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/RuneNotInRegionWarning");}
	  
	}
}


/// <summary>
/// Each Tutorial_ step class pairs a Label with a Description. For example, Label here reads
/// "Tutorial/BlockingDamage/Label".
/// </summary>
public static class Tutorial_BlockingDamage
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/BlockingDamage/Description");}
	  
	}

	public static string Label
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/BlockingDamage/Label");}
	  
	}
}


public static class Tutorial_DiscardPile
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/DiscardPile/Description");}
	  
	}

	public static string Label
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/DiscardPile/Label");}
	  
	}
}


public static class Tutorial_DrawPile
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/DrawPile/Description");}
	  
	}

	public static string Label
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/DrawPile/Label");}
	  
	}
}


/// <summary>
/// Unlike the other step classes, it has four terms rather than two.
/// </summary>
public static class Tutorial_PlayingCards
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/PlayingCards/Description");}
	  
	}

	public static string Label
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/PlayingCards/Label");}
	  
	}

	/// <summary>
	/// Description, UpdatedDescription and UpdatedDescriptionController are independent terms.
	/// Nothing here selects among them, so calling code must choose which to display.
	/// </summary>
	public static string UpdatedDescription
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/PlayingCards/UpdatedDescription");}
	  
	}

	public static string UpdatedDescriptionController
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/PlayingCards/UpdatedDescriptionController");}
	  
	}
}


public static class Tutorial_TutorialComplete
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialComplete/Description");}
	  
	}

	public static string Label
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialComplete/Label");}
	  
	}
}


/// <summary>
/// Two underscores become two slashes, so Body here reads "Tutorial/TutorialToast/Blocking/Body".
/// </summary>
public static class Tutorial_TutorialToast_Blocking
{


	public static string Body
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Blocking/Body");}
	  
	}

	public static string Title
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Blocking/Title");}
	  
	}
}


/// <summary>
/// Keys are "Tutorial/TutorialToast/EndTurn/Body" and ".../Title". Both are looked up again on each
/// read.
/// </summary>
public static class Tutorial_TutorialToast_EndTurn
{


	public static string Body
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/EndTurn/Body");}
	  
	}

	public static string Title
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/EndTurn/Title");}
	  
	}
}


public static class Tutorial_TutorialToast_Removing
{


	public static string Body
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Removing/Body");}
	  
	}

	public static string Title
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Removing/Title");}
	  
	}
}


/// <summary>
/// Only the Rotating toast has a BodyController term alongside Body. The Blocking, EndTurn,
/// Removing and Shuffling toasts expose just Body and Title.
/// </summary>
public static class Tutorial_TutorialToast_Rotating
{


	public static string Body
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Rotating/Body");}
	  
	}

	/// <summary>
	/// A caller that shows this instead of Body must make that choice itself, because the two
	/// getters are unrelated lookups.
	/// </summary>
	public static string BodyController
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Rotating/BodyController");}
	  
	}

	public static string Title
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Rotating/Title");}
	  
	}
}


public static class Tutorial_TutorialToast_Shuffling
{


	public static string Body
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Shuffling/Body");}
	  
	}

	public static string Title
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/TutorialToast/Shuffling/Title");}
	  
	}
}


/// <summary>
/// The key prefix is "Tutorial/UsingRunes/". The separate Tutorial_UsingRunes_Misc class extends it
/// by one more segment.
/// </summary>
public static class Tutorial_UsingRunes
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/UsingRunes/Description");}
	  
	}

	public static string Label
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/UsingRunes/Label");}
	  
	}
}


/// <summary>
/// Three underscores become three slashes, so InsideRegionLabel reads
/// "Tutorial/UsingRunes/Misc/InsideRegionLabel".
/// </summary>
public static class Tutorial_UsingRunes_Misc
{


	public static string EnemyRegionLabel
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/UsingRunes/Misc/EnemyRegionLabel");}
	  
	}

	public static string InsideRegionDescription
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/UsingRunes/Misc/InsideRegionDescription");}
	  
	}

	public static string InsideRegionLabel
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/UsingRunes/Misc/InsideRegionLabel");}
	  
	}

	public static string OutsideRegionLabel
	{
	    get {return LocalizationManager.GetTranslation ("Tutorial/UsingRunes/Misc/OutsideRegionLabel");}
	  
	}
}


/// <summary>
/// Cancel here reads "UI/Cancel", distinct from UI_AscensionSelect.Cancel, which reads
/// "UI/AscensionSelect/Cancel". The two can carry different text even though the properties share a
/// name.
/// </summary>
public static class UI
{


	public static string AvailableInFullGame
	{
	    get {return LocalizationManager.GetTranslation ("UI/AvailableInFullGame");}
	  
	}

	public static string Cancel
	{
	    get {return LocalizationManager.GetTranslation ("UI/Cancel");}
	  
	}

	public static string CardDemoLocked
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardDemoLocked");}
	  
	}

	public static string DemoLocked
	{
	    get {return LocalizationManager.GetTranslation ("UI/DemoLocked");}
	  
	}

	public static string EclipseXPBonusNotice
	{
	    get {return LocalizationManager.GetTranslation ("UI/EclipseXPBonusNotice");}
	  
	}

	public static string EclipseXPBonusTooltip
	{
	    get {return LocalizationManager.GetTranslation ("UI/EclipseXPBonusTooltip");}
	  
	}

	public static string EndTurnButton
	{
	    get {return LocalizationManager.GetTranslation ("UI/EndTurnButton");}
	  
	}

	public static string HandSizeReached
	{
	    get {return LocalizationManager.GetTranslation ("UI/HandSizeReached");}
	  
	}

	public static string ReplayTutorial
	{
	    get {return LocalizationManager.GetTranslation ("UI/ReplayTutorial");}
	  
	}

	public static string SeeOriginalCard
	{
	    get {return LocalizationManager.GetTranslation ("UI/SeeOriginalCard");}
	  
	}
}


/// <summary>
/// Abbreviated property names such as FPS, MSAA and VSync appear in their keys exactly as written,
/// for example "UI/AdvancedGraphics/MSAA".
/// </summary>
public static class UI_AdvancedGraphics
{


	public static string BackgroundRenderScale
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/BackgroundRenderScale");}
	  
	}

	public static string FPS
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/FPS");}
	  
	}

	public static string GraphicsPreset
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/GraphicsPreset");}
	  
	}

	public static string MSAA
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/MSAA");}
	  
	}

	public static string RenderScale
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/RenderScale");}
	  
	}

	public static string ShaderQuality
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/ShaderQuality");}
	  
	}

	public static string Title
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/Title");}
	  
	}

	public static string UIRenderScale
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/UIRenderScale");}
	  
	}

	public static string VSync
	{
	    get {return LocalizationManager.GetTranslation ("UI/AdvancedGraphics/VSync");}
	  
	}
}


/// <summary>
/// Holds three terms under "UI/AnalyticsNotice/": FullGameText, MainText and Title.
/// </summary>
public static class UI_AnalyticsNotice
{


	public static string FullGameText
	{
	    get {return LocalizationManager.GetTranslation ("UI/AnalyticsNotice/FullGameText");}
	  
	}

	public static string MainText
	{
	    get {return LocalizationManager.GetTranslation ("UI/AnalyticsNotice/MainText");}
	  
	}

	public static string Title
	{
	    get {return LocalizationManager.GetTranslation ("UI/AnalyticsNotice/Title");}
	  
	}
}


/// <summary>
/// Fifteen terms under "UI/AscensionSelect/". Several are near-variants, such as LevelLocked,
/// LevelDemoLocked and LevelPlaytestLocked. Each is a separate key, and the code leaves the choice
/// among them to the caller.
/// </summary>
public static class UI_AscensionSelect
{


	public static string Apply
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/Apply");}
	  
	}

	public static string AscensionDescription
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/AscensionDescription");}
	  
	}

	public static string AscensionLevel
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/AscensionLevel");}
	  
	}

	public static string Cancel
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/Cancel");}
	  
	}

	public static string LevelDemoLocked
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/LevelDemoLocked");}
	  
	}

	public static string LevelLocked
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/LevelLocked");}
	  
	}

	public static string LevelPlaytestLocked
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/LevelPlaytestLocked");}
	  
	}

	public static string NoAscension
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/NoAscension");}
	  
	}

	public static string NoAscensionButton
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/NoAscensionButton");}
	  
	}

	public static string OptionLocked
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/OptionLocked");}
	  
	}

	public static string OptionLockedTooltip
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/OptionLockedTooltip");}
	  
	}

	/// <summary>
	/// OptionLockedTooltip and OptionLockedTooltipDemo are separate keys, so editing one term's
	/// text leaves the other unchanged.
	/// </summary>
	public static string OptionLockedTooltipDemo
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/OptionLockedTooltipDemo");}
	  
	}

	public static string OptionNotInDemo
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/OptionNotInDemo");}
	  
	}

	public static string OptionNotInDemoTooltip
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/OptionNotInDemoTooltip");}
	  
	}

	public static string PointReader
	{
	    get {return LocalizationManager.GetTranslation ("UI/AscensionSelect/PointReader");}
	  
	}
}


/// <summary>
/// The getters pass only a key. If the translated text expects values substituted into it, the
/// caller must do that after reading.
/// </summary>
public static class UI_AttributeMod
{


	public static string GeneralFormatting
	{
	    get {return LocalizationManager.GetTranslation ("UI/AttributeMod/GeneralFormatting");}
	  
	}

	public static string GeneralFormattingDisplay
	{
	    get {return LocalizationManager.GetTranslation ("UI/AttributeMod/GeneralFormattingDisplay");}
	  
	}

	public static string GeneralFormattingTop
	{
	    get {return LocalizationManager.GetTranslation ("UI/AttributeMod/GeneralFormattingTop");}
	  
	}
}


/// <summary>
/// Keys sit directly under "UI/CardBrowser/". The pile-specific classes that follow add one more
/// segment.
/// </summary>
public static class UI_CardBrowser
{


	public static string BackButton
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardBrowser/BackButton");}
	  
	}

	public static string PileEmpty
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardBrowser/PileEmpty");}
	  
	}
}


/// <summary>
/// This is the only card-browser pile class with both Title and Description. The DiscardPile,
/// DrawPile and ExhaustPile classes expose only Description.
/// </summary>
public static class UI_CardBrowser_Deck
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardBrowser/Deck/Description");}
	  
	}

	public static string Title
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardBrowser/Deck/Title");}
	  
	}
}


public static class UI_CardBrowser_DiscardPile
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardBrowser/DiscardPile/Description");}
	  
	}
}


public static class UI_CardBrowser_DrawPile
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardBrowser/DrawPile/Description");}
	  
	}
}


public static class UI_CardBrowser_ExhaustPile
{


	public static string Description
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardBrowser/ExhaustPile/Description");}
	  
	}
}


/// <summary>
/// DuplicateCard, SwapShapes and TrashCard each come as a trio of plain, Display and Text terms.
/// AddUpgradeSlots instead has Display, Many and ManyText, with no plain term.
/// </summary>
public static class UI_CardMod
{


	public static string AddUpgradeSlotsDisplay
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/AddUpgradeSlotsDisplay");}
	  
	}

	public static string AddUpgradeSlotsMany
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/AddUpgradeSlotsMany");}
	  
	}

	public static string AddUpgradeSlotsManyText
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/AddUpgradeSlotsManyText");}
	  
	}

	public static string DuplicateCard
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/DuplicateCard");}
	  
	}

	public static string DuplicateCardDisplay
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/DuplicateCardDisplay");}
	  
	}

	public static string DuplicateCardText
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/DuplicateCardText");}
	  
	}

	public static string SwapShapes
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/SwapShapes");}
	  
	}

	public static string SwapShapesDisplay
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/SwapShapesDisplay");}
	  
	}

	public static string SwapShapesText
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/SwapShapesText");}
	  
	}

	public static string TrashCard
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/TrashCard");}
	  
	}

	public static string TrashCardDisplay
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/TrashCardDisplay");}
	  
	}

	public static string TrashCardText
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardMod/TrashCardText");}
	  
	}
}


/// <summary>
/// Holds one term, keyed "UI/CardReward/ViewOriginal". It is separate from UI.SeeOriginalCard,
/// which reads "UI/SeeOriginalCard".
/// </summary>
public static class UI_CardReward
{


	public static string ViewOriginal
	{
	    get {return LocalizationManager.GetTranslation ("UI/CardReward/ViewOriginal");}
	  
	}
}


/// <summary>
/// Reward kinds come as a pair of title and Text terms, such as NewCard and NewCardText. OrbGained
/// also has an OrbGainedPickup variant.
/// </summary>
public static class UI_CombatReward
{


	public static string NewCard
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/NewCard");}
	  
	}

	public static string NewCardPack
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/NewCardPack");}
	  
	}

	public static string NewCardPackText
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/NewCardPackText");}
	  
	}

	public static string NewCardText
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/NewCardText");}
	  
	}

	public static string NewItem
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/NewItem");}
	  
	}

	public static string NewItemText
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/NewItemText");}
	  
	}

	public static string OrbGained
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/OrbGained");}
	  
	}

	public static string OrbGainedPickup
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/OrbGainedPickup");}
	  
	}

	public static string OrbGainedText
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/OrbGainedText");}
	  
	}

	public static string SkipRewardButton
	{
	    get {return LocalizationManager.GetTranslation ("UI/CombatReward/SkipRewardButton");}
	  
	}
}


/// <summary>
/// Holds one term, keyed "UI/Compendium/Name". The mode terms are in the separate
/// UI_Compendium_Mode class.
/// </summary>
public static class UI_Compendium
{


	public static string Name
	{
	    get {return LocalizationManager.GetTranslation ("UI/Compendium/Name");}
	  
	}
}


public static partial class UI_Compendium_Mode
{


	/// <summary>
	/// The key "UI/Compendium/Mode/Artifact" comes from the enclosing class name
	/// UI_Compendium_Mode, with both underscores turned into slashes.
	/// </summary>
	public static string Artifact
	{
	    get {return LocalizationManager.GetTranslation ("UI/Compendium/Mode/Artifact");}
	  
	}

	/// <summary>
	/// Reads "UI/Compendium/Mode/Forbidden" in the same way, with a fresh lookup on each access.
	/// </summary>
	public static string Forbidden
	{
	    get {return LocalizationManager.GetTranslation ("UI/Compendium/Mode/Forbidden");}
	  
	}
}

}
}
