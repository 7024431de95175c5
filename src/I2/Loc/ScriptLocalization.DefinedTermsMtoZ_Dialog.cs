/*
 * Exposes localized text as static read-only properties, each of which passes a fixed term key to
 * LocalizationManager.GetTranslation and returns the result unchanged. The partial class
 * ScriptLocalization holds two kinds of nested static classes. Each defined-term class pairs a
 * Description and a Name key under "DefinedTerm/<term>/", and the single Dialog class uses keys of
 * the form "Dialog/<property name>". No state is stored and no call order is needed. Every read
 * does a fresh lookup with the same argument list, and only the key string differs from one getter
 * to the next.
 */
namespace I2.Loc
{
	public static partial class ScriptLocalization
	{
		/// <summary>
		/// Groups the two strings for one defined term. The underscore in the class name stands for
		/// the slash in the key, so DefinedTerm_Mutating reads keys under "DefinedTerm/Mutating/".
		/// The link holds only by convention: the keys are string literals, so renaming the class
		/// leaves them unchanged.
		/// </summary>
		public static class DefinedTerm_Mutating
		{
			/// <summary>
			/// Computed on every read, since there is no backing field. Two reads call
			/// GetTranslation twice, and a caller that keeps the returned string keeps the text
			/// exactly as that one call produced it.
			/// </summary>
			public static string Description
			{
				get
				{
					// The key has three slash-separated segments: category, term and field.
					// Editing the literal points this property at a different entry, and nothing
					// at compile time checks that the entry exists, so the string has to stay in
					// step with the localization data.
					return LocalizationManager.GetTranslation("DefinedTerm/Mutating/Description", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Differs from Description only in its last key segment, "Name" instead of
			/// "Description". The same pairing repeats in every DefinedTerm class in this file.
			/// </summary>
			public static string Name
			{
				get
				{
					// The arguments after the key are the same literals in every getter here
					// (true, 0, true, true, null, null, true). Keeping them equal keeps every
					// entry looked up with identical settings, so a change to one getter should be
					// copied to the rest.
					return LocalizationManager.GetTranslation("DefinedTerm/Mutating/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Same shape as the other DefinedTerm classes. Its keys sit under
		/// "DefinedTerm/NoRemoval/", which matches the class name after the underscore.
		/// </summary>
		public static class DefinedTerm_NoRemoval
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/NoRemoval/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/NoRemoval/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Has no fields and no static constructor, so first use of the class runs nothing beyond
		/// the getter being read.
		/// </summary>
		public static class DefinedTerm_Obliterate
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Obliterate/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Obliterate/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// The key segment keeps the term's capitalization exactly as written, "OnBoard", and the
		/// property name and key literal are kept identical by hand.
		/// </summary>
		public static class DefinedTerm_OnBoard
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OnBoard/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OnBoard/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Like its neighbours, this class only forwards two fixed keys. Any logic tied to the term
		/// lives outside these getters.
		/// </summary>
		public static class DefinedTerm_OnExpire
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OnExpire/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OnExpire/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// DefinedTerm_OnSpread and DefinedTerm_Spread are separate classes with separate keys.
		/// Nothing here derives one from the other, so each pair must exist in the localization
		/// data on its own.
		/// </summary>
		public static class DefinedTerm_OnSpread
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OnSpread/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OnSpread/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Overeager
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Overeager/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Overeager/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// The term segment is the whole term name, so "Overlap" is looked up independently of
		/// "OverlapAlternate" and "OverlapBonus". The three Overlap classes read three unrelated
		/// pairs of keys.
		/// </summary>
		public static class DefinedTerm_Overlap
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Overlap/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Overlap/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// The key is "DefinedTerm/OverlapAlternate/…", not a suffix added to Overlap's key. If the
		/// Overlap entry is missing, this class still does its own lookup.
		/// </summary>
		public static class DefinedTerm_OverlapAlternate
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OverlapAlternate/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OverlapAlternate/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Another self-contained pair. The shared prefix with DefinedTerm_Overlap exists in the
		/// names only; no code connects them.
		/// </summary>
		public static class DefinedTerm_OverlapBonus
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OverlapBonus/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/OverlapBonus/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Overprepared
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Overprepared/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Overprepared/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Each getter in this class returns the lookup result directly, with no trimming, caching
		/// or default text added here.
		/// </summary>
		public static class DefinedTerm_Persist
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Persist/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Persist/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_PlayerTakeDamage
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/PlayerTakeDamage/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/PlayerTakeDamage/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Worked example: reading ScriptLocalization.DefinedTerm_Power.Name passes
		/// "DefinedTerm/Power/Name" to GetTranslation. Reading
		/// ScriptLocalization.DefinedTerm_Power.Description passes "DefinedTerm/Power/Description".
		/// </summary>
		public static class DefinedTerm_Power
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Power/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Power/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Priority
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Priority/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Priority/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Resonate
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Resonate/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Resonate/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Retain
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Retain/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Retain/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// "Runefade" keeps a lowercase "f" in both the class name and the key, whereas RuneInfuse
		/// and Runestorm differ in casing. The literal must match the data key character for
		/// character.
		/// </summary>
		public static class DefinedTerm_Runefade
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Runefade/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Runefade/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// RuneInfuse and ShapeInfuse are parallel classes with their own keys. They share only the
		/// "Infuse" ending in their names.
		/// </summary>
		public static class DefinedTerm_RuneInfuse
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/RuneInfuse/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/RuneInfuse/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Runestorm
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Runestorm/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Runestorm/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_ShapeInfuse
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/ShapeInfuse/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/ShapeInfuse/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// DefinedTerm_Shield and DefinedTerm_ShieldBoost look up separate pairs. Adding or
		/// removing one does not affect the other.
		/// </summary>
		public static class DefinedTerm_Shield
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Shield/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Shield/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_ShieldBoost
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/ShieldBoost/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/ShieldBoost/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Follows the same two-getter pattern. The term segment "SigilRemove" is the class name
		/// with its "DefinedTerm_" prefix dropped.
		/// </summary>
		public static class DefinedTerm_SigilRemove
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/SigilRemove/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/SigilRemove/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Small
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Small/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Small/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Spread
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Spread/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Spread/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_StatusFocus
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/StatusFocus/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/StatusFocus/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Steadfast
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Steadfast/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Steadfast/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		public static class DefinedTerm_Transform
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Transform/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/Transform/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// TurnEnd and TurnStart are independent pairs, despite the shared "Turn" prefix, and each
		/// getter calls GetTranslation separately.
		/// </summary>
		public static class DefinedTerm_TurnEnd
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/TurnEnd/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/TurnEnd/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Last of the DefinedTerm classes in this file. The Dialog class that follows uses a
		/// different key shape.
		/// </summary>
		public static class DefinedTerm_TurnStart
		{
			public static string Description
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/TurnStart/Description", true, 0, true, true, null, null, true);
				}
			}

			public static string Name
			{
				get
				{
					return LocalizationManager.GetTranslation("DefinedTerm/TurnStart/Name", true, 0, true, true, null, null, true);
				}
			}
		}

		/// <summary>
		/// Collects dialog lines in one flat class. Each key is "Dialog/" followed by exactly the
		/// property name: two segments, not the three used by DefinedTerm keys. Numbered suffixes
		/// are part of each name, so every line in a numbered run is its own property, and no
		/// getter takes an index.
		/// </summary>
		public static class Dialog
		{
			/// <summary>
			/// The "_multichar" variant just below is a separate key. Nothing here chooses between
			/// the two, so the caller decides which one to read.
			/// </summary>
			public static string addCard_only
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/addCard_only", true, 0, true, true, null, null, true);
				}
			}

			public static string addCard_only_multichar
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/addCard_only_multichar", true, 0, true, true, null, null, true);
				}
			}

			public static string addItem_Standard
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/addItem_Standard", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// allSoulsGiven has two lines, _1 and _2, and is a separate run from the allSouls_1_x
			/// keys that follow.
			/// </summary>
			public static string allSoulsGiven_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/allSoulsGiven_1", true, 0, true, true, null, null, true);
				}
			}

			public static string allSoulsGiven_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/allSoulsGiven_2", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The allSouls run starts at _1_0, not _1_1, so a caller stepping through it by number
			/// must begin at zero. By contrast, the astralMan_Intro run begins at 1.
			/// </summary>
			public static string allSouls_1_0
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/allSouls_1_0", true, 0, true, true, null, null, true);
				}
			}

			public static string allSouls_1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/allSouls_1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string allSouls_1_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/allSouls_1_2", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// A single "_Standard" line with no numbered variants, like the other "_Standard"
			/// entries in this class.
			/// </summary>
			public static string astralCard_Standard
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralCard_Standard", true, 0, true, true, null, null, true);
				}
			}

			public static string astralEncounter_alternate
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralEncounter_alternate", true, 0, true, true, null, null, true);
				}
			}

			public static string astralLand_Generic
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralLand_Generic", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The ActVictory keys carry three numbers. The runs shown are 1_1_1, 1_2_1 and 1_3_1;
			/// then 2_1_1 and 2_2_1; then 3_1_1 and 3_1_2. The numbering is not a full grid, so
			/// callers cannot assume every combination exists as a property.
			/// </summary>
			public static string astralMan_ActVictory1_1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_ActVictory1_1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_ActVictory1_2_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_ActVictory1_2_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_ActVictory1_3_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_ActVictory1_3_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_ActVictory2_1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_ActVictory2_1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_ActVictory2_2_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_ActVictory2_2_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_ActVictory3_1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_ActVictory3_1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_ActVictory3_1_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_ActVictory3_1_2", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// FinalBossDefeated has only _1, while FinalBossStart just below runs from _1 to _4.
			/// </summary>
			public static string astralMan_FinalBossDefeated_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FinalBossDefeated_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_FinalBossStart_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FinalBossStart_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_FinalBossStart_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FinalBossStart_2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_FinalBossStart_3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FinalBossStart_3", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_FinalBossStart_4
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FinalBossStart_4", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Here the number is appended without an underscore (FirstDeath1, FirstDeath2,
			/// FirstWin1 to FirstWin3), unlike the "_1" style used elsewhere. Each property must be
			/// referenced by its exact name.
			/// </summary>
			public static string astralMan_FirstDeath1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FirstDeath1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_FirstDeath2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FirstDeath2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_FirstWin1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FirstWin1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_FirstWin2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FirstWin2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_FirstWin3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_FirstWin3", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Four Intro lines, numbered 1 to 4 with no gaps, each a separate getter and key.
			/// </summary>
			public static string astralMan_Intro1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_Intro1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_Intro2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_Intro2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_Intro3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_Intro3", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_Intro4
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_Intro4", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// PlaytestEnd runs from 1 to 3. Like every property here, each one returns a fixed
			/// key's translation and carries no flag or condition.
			/// </summary>
			public static string astralMan_PlaytestEnd1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_PlaytestEnd1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_PlaytestEnd2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_PlaytestEnd2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_PlaytestEnd3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_PlaytestEnd3", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// RepeatWin uses two numbers (1_1, 1_2), while RepeatWinEnd uses one (_1, _2). These
			/// are two runs with different numbering shapes.
			/// </summary>
			public static string astralMan_RepeatWin1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_RepeatWin1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_RepeatWin1_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_RepeatWin1_2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_RepeatWinEnd_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_RepeatWinEnd_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_RepeatWinEnd_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_RepeatWinEnd_2", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Eight StartGame properties, numbered 1 through 8 without gaps. A caller that walks
			/// them in order must list all eight explicitly, because none is reachable through a
			/// counter.
			/// </summary>
			public static string astralMan_StartGame1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_StartGame1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_StartGame2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_StartGame2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_StartGame3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_StartGame3", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_StartGame4
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_StartGame4", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_StartGame5
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_StartGame5", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_StartGame6
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_StartGame6", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_StartGame7
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_StartGame7", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_StartGame8
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_StartGame8", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// This run uses a lowercase "act" prefix (act2Enter2_1_1 to _1_3), unlike the
			/// capitalized "ActVictory" keys above. Key casing must be kept exactly as written.
			/// </summary>
			public static string astralMan_act2Enter2_1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_act2Enter2_1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_act2Enter2_1_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_act2Enter2_1_2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_act2Enter2_1_3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_act2Enter2_1_3", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Mirrors the act2Enter run with three lines, act3Enter3_1_1 to _1_3.
			/// </summary>
			public static string astralMan_act3Enter3_1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_act3Enter3_1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_act3Enter3_1_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_act3Enter3_1_2", true, 0, true, true, null, null, true);
				}
			}

			public static string astralMan_act3Enter3_1_3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/astralMan_act3Enter3_1_3", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// A single unnumbered line. Its key is simply "Dialog/bypassedCombat".
			/// </summary>
			public static string bypassedCombat
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/bypassedCombat", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The chainBreak keys fall into several runs: one ConfirmedRefuse line, one LoopFirst
			/// line, three each of Random, RandomNoOrb, RefuseRandom and RefuseRandomNoOrb, and
			/// chainBreak_1_1 and _1_2.
			/// </summary>
			public static string chainBreakConfirmedRefuse_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakConfirmedRefuse_1", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakLoopFirst_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakLoopFirst_1", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRandomNoOrb_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRandomNoOrb_1", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRandomNoOrb_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRandomNoOrb_2", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRandomNoOrb_3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRandomNoOrb_3", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Despite "Random" in the name, each getter returns one fixed key. Any random choice
			/// among _1, _2 and _3 would have to be made by the caller.
			/// </summary>
			public static string chainBreakRandom_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRandom_1", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRandom_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRandom_2", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRandom_3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRandom_3", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The RefuseRandomNoOrb run has the same three-line length as RandomNoOrb, so a caller
			/// pairing them by number finds a match for each of 1 to 3.
			/// </summary>
			public static string chainBreakRefuseRandomNoOrb_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRefuseRandomNoOrb_1", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRefuseRandomNoOrb_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRefuseRandomNoOrb_2", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRefuseRandomNoOrb_3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRefuseRandomNoOrb_3", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRefuseRandom_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRefuseRandom_1", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRefuseRandom_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRefuseRandom_2", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreakRefuseRandom_3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreakRefuseRandom_3", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// chainBreak_1_1 and chainBreak_1_2 use two-level numbering, unlike the single-number
			/// Random runs above.
			/// </summary>
			public static string chainBreak_1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreak_1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string chainBreak_1_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/chainBreak_1_2", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// One fixed line, with no per-card variation expressed in the key.
			/// </summary>
			public static string duplicateCard_Standard
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/duplicateCard_Standard", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The repeat lines are uneven: Alad and Feld each have a single _1, while Tark has
			/// _1_1 and _1_2. A caller mapping each of the three to a property therefore needs an
			/// extra case for Tark.
			/// </summary>
			public static string giveSoulRepeat_Alad_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/giveSoulRepeat_Alad_1", true, 0, true, true, null, null, true);
				}
			}

			public static string giveSoulRepeat_Feld_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/giveSoulRepeat_Feld_1", true, 0, true, true, null, null, true);
				}
			}

			public static string giveSoulRepeat_Tark_1_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/giveSoulRepeat_Tark_1_1", true, 0, true, true, null, null, true);
				}
			}

			public static string giveSoulRepeat_Tark_1_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/giveSoulRepeat_Tark_1_2", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The first give lines are one per name (Alad, Feld, Tark), each with only _1.
			/// </summary>
			public static string giveSoul_Alad_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/giveSoul_Alad_1", true, 0, true, true, null, null, true);
				}
			}

			public static string giveSoul_Feld_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/giveSoul_Feld_1", true, 0, true, true, null, null, true);
				}
			}

			public static string giveSoul_Tark_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/giveSoul_Tark_1", true, 0, true, true, null, null, true);
				}
			}

			public static string heal_standardHealing
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/heal_standardHealing", true, 0, true, true, null, null, true);
				}
			}

			public static string infuse_generic
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/infuse_generic", true, 0, true, true, null, null, true);
				}
			}

			public static string moonCard_Standard
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/moonCard_Standard", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Unlike giveSoul, each name here has two lines, _1 and _2, giving six noSoul
			/// properties in all.
			/// </summary>
			public static string noSoul_Alad_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/noSoul_Alad_1", true, 0, true, true, null, null, true);
				}
			}

			public static string noSoul_Alad_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/noSoul_Alad_2", true, 0, true, true, null, null, true);
				}
			}

			public static string noSoul_Feld_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/noSoul_Feld_1", true, 0, true, true, null, null, true);
				}
			}

			public static string noSoul_Feld_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/noSoul_Feld_2", true, 0, true, true, null, null, true);
				}
			}

			public static string noSoul_Tark_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/noSoul_Tark_1", true, 0, true, true, null, null, true);
				}
			}

			public static string noSoul_Tark_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/noSoul_Tark_2", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The post lines put the name inside the word and glue the number to the end
			/// (postAladSoul1), which is yet another naming style. The key matches the property
			/// name exactly.
			/// </summary>
			public static string postAladSoul1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/postAladSoul1", true, 0, true, true, null, null, true);
				}
			}

			public static string postFeldSoul1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/postFeldSoul1", true, 0, true, true, null, null, true);
				}
			}

			public static string postTarkSoul1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/postTarkSoul1", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// preChainIntro has plain _1 and _2 lines, followed by a Soul run.
			/// </summary>
			public static string preChainIntro_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/preChainIntro_1", true, 0, true, true, null, null, true);
				}
			}

			public static string preChainIntro_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/preChainIntro_2", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The preChainIntro_Soul run starts at 2 and goes to 5 (Soul_2_1 to Soul_5_1); there
			/// is no Soul_1_1 property here.
			/// </summary>
			public static string preChainIntro_Soul_2_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/preChainIntro_Soul_2_1", true, 0, true, true, null, null, true);
				}
			}

			public static string preChainIntro_Soul_3_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/preChainIntro_Soul_3_1", true, 0, true, true, null, null, true);
				}
			}

			public static string preChainIntro_Soul_4_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/preChainIntro_Soul_4_1", true, 0, true, true, null, null, true);
				}
			}

			public static string preChainIntro_Soul_5_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/preChainIntro_Soul_5_1", true, 0, true, true, null, null, true);
				}
			}

			public static string removeCard_only
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/removeCard_only", true, 0, true, true, null, null, true);
				}
			}

			public static string rune_generic
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/rune_generic", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Three generic soulGiven lines, numbered 1 to 3.
			/// </summary>
			public static string soulGiven_Generic_1
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/soulGiven_Generic_1", true, 0, true, true, null, null, true);
				}
			}

			public static string soulGiven_Generic_2
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/soulGiven_Generic_2", true, 0, true, true, null, null, true);
				}
			}

			public static string soulGiven_Generic_3
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/soulGiven_Generic_3", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// Another single "_Standard" line, read the same way as the others, with one fixed key
			/// and no arguments from the caller.
			/// </summary>
			public static string swapShapes_Standard
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/swapShapes_Standard", true, 0, true, true, null, null, true);
				}
			}

			/// <summary>
			/// The last Dialog entry. Adding a line means writing another getter with the same
			/// two-segment key form, because nothing here lists or builds keys at runtime.
			/// </summary>
			public static string upgradeSlots_Standard
			{
				get
				{
					return LocalizationManager.GetTranslation("Dialog/upgradeSlots_Standard", true, 0, true, true, null, null, true);
				}
			}
		}
	}
}
