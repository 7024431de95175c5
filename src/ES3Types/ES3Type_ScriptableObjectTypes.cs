// Necessary using directives
using UnityEngine;
using System.Collections.Generic;
using ES3Internal;
using RenreDor.Sigils.Definitions;
using System.Linq;
using Sirenix.Utilities;
using RenreDor.GameState;

namespace ES3Types
{
	/// <summary>
	/// Easy Save type for SigilDefinition assets. It writes compact keyed properties, not the
	/// member names in the attribute above. A sigil whose wasEdited flag is false is stored as just
	/// that flag and its internal name. On load, such a sigil is rebuilt from the card set's copy,
	/// while an edited sigil is loaded field by field from the saved data.
	/// </summary>
	[UnityEngine.Scripting.Preserve]
	[ES3PropertiesAttribute("sigilArchetype", "rarity", "_defaultSpecialAttributes", "onPlayEffects", "onBoardEffects", "onPlayerTurnStartEffects", "onPlayerTurnEndEffects", "onPlayerTakeDamageEffects", "onCardDiscardedEffects", "onExpireEffects", "inPileEffects", "adjacencyAddendum", "_defaultShape", "wasEdited", "serializationData",
 "_internalName")]
    public class ES3UserType_SigilDefinition : ES3ScriptableObjectType
    {
        /// <summary>
        /// Every key below is the literal property name in the save data. Renaming one means data
        /// saved under the old name reaches reader.Skip on load and is dropped, so the field keeps
        /// whatever value it already had.
        /// </summary>
        const string wasEdited_Key = "edited";
        
        /// <summary>
        /// The archetype and rarity are written with the ES3 types for their own classes, and read
        /// back by their generic type.
        /// </summary>
        const string sigilArchetype_Key = "type";
        const string rarity_Key = "rare";
        
        /// <summary>
        /// Written only when the attribute list has entries, so an empty or null list leaves no key
        /// in the save.
        /// </summary>
        const string defaultAttributes_Key = "d_att";
        /// <summary>
        /// The upgrade-slot values are written with no explicit ES3 type, so the writer picks one
        /// from the runtime value, and they are read back as int and bool.
        /// </summary>
        const string expendedSlots_Key = "usedSlots";
        const string useOverrideSlots_Key = "overrideSlots";
        const string overrideSlotsCount_Key = "overrideSlotsCount";
        
        /// <summary>
        /// These two keys are public, unlike the others, so code outside this class can refer to
        /// them.
        /// </summary>
        public const string useOverrideName_Key = "useOverrideName";
        public const string overrideInternalName_Key = "overrideName";
        
        /// <summary>
        /// Each effect-chain key is written only when its chain passes IsValid, so any subset of
        /// these keys may appear in a given save.
        /// </summary>
        const string onPlayEffects_Key = "onPlay";
        const string onBoardEffects_Key = "onBoard";
        const string turnStartEffects_Key = "turnStart";
        const string turnEndEffects_Key = "turnEnd";
        const string takeDamageEffects_Key = "takeDamage";
        const string onExpireEffects_Key = "onExpire";
        const string cardDiscardEffects_Key = "cardDiscard";
        const string onSpreadEffects_Key = "onSpread";
        const string ashenEffects_Key = "ashen";
        const string inPileEffects_Key = "inPile";

        /// <summary>
        /// Written only when the addendum is not null.
        /// </summary>
        const string adjacencyAddendum_Key = "addendum";
        
        /// <summary>
        /// The shape is always written for edited sigils, whatever its value.
        /// </summary>
        const string defaultShape_Key = "shape";

        const string boardFillEffects_Key = "boardFill";
        /// <summary>
        /// Set by the constructor. The array type below reads it while it is being built, so this
        /// type must be constructed first or the array gets a null element type.
        /// </summary>
        public static ES3Type Instance = null;

        public ES3UserType_SigilDefinition() : base(typeof(SigilDefinition))
        { 
            // Registers this instance as the shared one and sets a priority of 1 on the registered
            // type.
            Instance = this; priority = 1; 
        }

        /// <summary>
        /// The write order matters: the edited flag goes first, then the internal name. The reader
        /// needs the flag before it reaches the name to choose between copying from the card set
        /// and loading the full data.
        /// </summary>
        protected override void WriteScriptableObject(object obj, ES3Writer writer)
        {
            //always save wasEdited! this will determine how we load it.
            SigilDefinition instance = (SigilDefinition)obj;
            // Written even for unedited sigils, because it is the flag that tells the reader which
            // load path to take.
            writer.WriteProperty(wasEdited_Key, instance.wasEdited, ES3Type_bool.Instance);
            // Writes the private field named "_internalName" under that same name. The reader
            // matches this literal string, not a constant.
            writer.WritePrivateProperty("_internalName", instance);
            // An unedited sigil stops here, so its save holds only the edited flag and the
            // internal name.
            if (instance.wasEdited)
            {
                writer.WriteProperty(sigilArchetype_Key, instance.sigilArchetype, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilArchetype)));
                writer.WriteProperty(rarity_Key, instance.rarity, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilDefinition.Rarity)));
                
                writer.WriteProperty(expendedSlots_Key, instance.expendedUpgradeSlots);
                writer.WriteProperty(useOverrideSlots_Key, instance.overrideUpgradeSlots);
                writer.WriteProperty(overrideSlotsCount_Key, instance.overrideUpgradeSlots_Value);
                
                writer.WriteProperty(useOverrideName_Key, instance.useOverrideName);
                // The override name is skipped when it is null or whitespace. On load its field
                // then keeps its existing value.
                if (!instance._localizeOverrideName.IsNullOrWhitespace())
                {
                    writer.WriteProperty(overrideInternalName_Key, instance._localizeOverrideName);
                }
                if (!instance._defaultSpecialAttributes.IsNullOrEmpty())
                {
                    writer.WriteProperty(defaultAttributes_Key, instance._defaultSpecialAttributes, ES3TypeMgr.GetOrCreateES3Type(typeof(List<SpecialAttribute>)));
                }
                // Same pattern for every chain that follows: invalid chains are left out, and on
                // load a missing key leaves that field untouched.
                if (instance.onPlayEffects.IsValid())
                {
                    writer.WriteProperty(onPlayEffects_Key, instance.onPlayEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.onBoardEffects.IsValid())
                {
                    writer.WriteProperty(onBoardEffects_Key, instance.onBoardEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.onPlayerTurnStartEffects.IsValid())
                {
                    writer.WriteProperty(turnStartEffects_Key, instance.onPlayerTurnStartEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.onPlayerTurnEndEffects.IsValid())
                {
                    writer.WriteProperty(turnEndEffects_Key, instance.onPlayerTurnEndEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.onPlayerTakeDamageEffects.IsValid())
                {
                    writer.WriteProperty(takeDamageEffects_Key, instance.onPlayerTakeDamageEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.onCardDiscardedEffects.IsValid())
                {
                    writer.WriteProperty(cardDiscardEffects_Key, instance.onCardDiscardedEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.onExpireEffects.IsValid())
                {
                    writer.WriteProperty(onExpireEffects_Key, instance.onExpireEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.inPileEffects.IsValid())
                {
                    writer.WriteProperty(inPileEffects_Key, instance.inPileEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.onSpreadEffects.IsValid())
                {
                    writer.WriteProperty(onSpreadEffects_Key, instance.onSpreadEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.ashenEffects.IsValid())
                {
                    writer.WriteProperty(ashenEffects_Key, instance.ashenEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.boardFillEffects.IsValid())
                {
                    writer.WriteProperty(boardFillEffects_Key, instance.boardFillEffects, ES3TypeMgr.GetOrCreateES3Type(typeof(SigilEffectChain)));
                }
                if (instance.adjacencyAddendum != null)
                {
                    writer.WriteProperty(adjacencyAddendum_Key, instance.adjacencyAddendum, ES3TypeMgr.GetOrCreateES3Type(typeof(Addendum)));
                }
                // Uses the fully qualified shape type for both writing and reading.
                writer.WriteProperty(defaultShape_Key, instance._defaultShape, ES3TypeMgr.GetOrCreateES3Type(typeof(RenreDor.Combat.Parameters.ShapeInstance)));
            }
        }
        /// <summary>
        /// Reads properties in the order they appear in the save and assigns each one it
        /// recognises. For an edited sigil it then restores the name, marks the sigil edited and
        /// runs the import cleanup.
        /// </summary>
        protected override void ReadScriptableObject<T>(ES3Reader reader, object obj)
        {
            //always load wasEdited! this will determine how we load it.
            SigilDefinition instance = (SigilDefinition)obj;
            // Defaults to true. If the edited key is missing, or comes after "_internalName", the
            // unedited shortcut is never taken and the full data is loaded instead.
            bool wasEdited = true;
            // Used as the name when the save has no "_internalName" key.
            string internalName = "s_error";
            foreach (var key in reader.Properties)
            {
                //first open each of these so we can get a reference to whether it was edited
                if (key == wasEdited_Key)
                {
                    // Reads with the ES3 bool type, matching how the writer saved it.
                    wasEdited = reader.Read<bool>(ES3Type_bool.Instance);
                }

                //then internal name - so we can know if we need to load the base card or not.
                else if (key == "_internalName")
                {
                    // Seeing the name while wasEdited is false triggers the shortcut. Example: a
                    // save holding {edited:false, _internalName:"x"} makes the instance a copy of
                    // the card set's sigil "x".
                    internalName = reader.Read<string>();
                    if (!wasEdited)
                    {
                        CardSetManager.Instance.GetUnsafeSigilByRef( new SigilDefinition.SigilReference(internalName) ).CopyInto(instance, true);
                        instance.wasEdited = false; //now we were not edited as we swapped to our current
                        // Returning here skips every remaining property and the final three steps,
                        // so SetInternalName_Unsafe and CleanupFromSaveImport never run on this
                        // path.
                        return;
                    }
                }

                else if (key == useOverrideName_Key)
                {
                    instance.useOverrideName = reader.Read<bool>();
                }
                
                else if (key == overrideInternalName_Key)
                {
                    instance._localizeOverrideName = reader.Read<string>();
                }
                
                //else the sigil DNE, so we load our current data.
                else if (key == sigilArchetype_Key)
                {
                    // Everything from here down loads the saved values directly onto the instance,
                    // overwriting whatever the asset held before.
                    instance.sigilArchetype = reader.Read<SigilArchetype>();
                }
                else if (key == rarity_Key)
                {
                    instance.rarity = reader.Read<SigilDefinition.Rarity>();
                }
                
                else if (key == expendedSlots_Key)
                {
                    instance.expendedUpgradeSlots = reader.Read<int>();
                }
                
                else if (key == useOverrideSlots_Key)
                {
                    instance.overrideUpgradeSlots = reader.Read<bool>();
                }
                
                else if (key == overrideSlotsCount_Key)
                {
                    instance.overrideUpgradeSlots_Value = reader.Read<int>();
                }
                
                
                else if (key == defaultAttributes_Key)
                {
                    // Reads the whole list from the save and assigns it to the field.
                    instance._defaultSpecialAttributes = reader.Read<List<SpecialAttribute>>();
                }
                
                else if (key == onPlayEffects_Key)
                {
                    instance.onPlayEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == onBoardEffects_Key)
                {
                    instance.onBoardEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == turnStartEffects_Key)
                {
                    instance.onPlayerTurnStartEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == turnEndEffects_Key)
                {
                    instance.onPlayerTurnEndEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == takeDamageEffects_Key)
                {
                    instance.onPlayerTakeDamageEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == cardDiscardEffects_Key)
                {
                    instance.onCardDiscardedEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == onSpreadEffects_Key)
                {
                    instance.onSpreadEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == ashenEffects_Key)
                {
                    instance.ashenEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == boardFillEffects_Key)
                {
                    // The spread, ashen and board-fill chains are read by key here even though the
                    // properties attribute does not list them.
                    instance.boardFillEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == onExpireEffects_Key)
                {
                    instance.onExpireEffects = reader.Read<SigilEffectChain>();
                }
                else  if (key == inPileEffects_Key)
                {
                    instance.inPileEffects = reader.Read<SigilEffectChain>();
                }
                else if (key == adjacencyAddendum_Key)
                {
                    instance.adjacencyAddendum = reader.Read<Addendum>();
                }
                
                else  if (key == defaultShape_Key)
                {
                    // Read with the same fully qualified shape type the writer used.
                    instance._defaultShape = reader.Read<RenreDor.Combat.Parameters.ShapeInstance>();
                }
                else
                {
                    // Consumes the value of an unrecognised key so the reader stays lined up with
                    // the next property.
                    reader.Skip();
                }
            }
            // Assigned once after the loop, so the name is set whatever order the keys came in.
            instance.SetInternalName_Unsafe(internalName);
            // Forced to true. A save with edited:false but no "_internalName" key also ends up
            // here and is marked edited.
            instance.wasEdited = true;
            // Runs only after every saved field has been assigned, on the full-load path alone.
            instance.CleanupFromSaveImport();
        }
    }
    
    
    /// <summary>
    /// Easy Save type for arrays of sigil definitions. Each element is delegated to the
    /// single-sigil type above.
    /// </summary>
    public class ES3UserType_SigilDefinitionArray : ES3ArrayType
    {
        public static ES3Type Instance;

        /// <summary>
        /// Reads the element type from the single-sigil type's static Instance at construction
        /// time, not when data is serialized.
        /// </summary>
        public ES3UserType_SigilDefinitionArray() : base(typeof(SigilDefinition[]), ES3UserType_SigilDefinition.Instance)
        {
            Instance = this;
        }
    }
}
