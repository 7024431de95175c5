/*
 * Asset describing how cards look. It holds, per archetype, a colour, backplates and a sprite set
 * for each rarity, plus icons by special attribute and by effect trigger, slot element prefabs,
 * shared sprites and extended visual options per archetype. The dictionaries rely on the Odin
 * serialization of SerializedScriptableObject. The lookup methods treat missing keys differently:
 * GetIconByTrigger indexes the dictionary directly and throws KeyNotFoundException for an unmapped
 * trigger, while GetIconByAttribute returns null.
 */
using System.Collections.Generic;
using RenreDor.Sigils.Definitions;
using UnityEngine;

using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;

namespace RenreDor.Cards.Visuals {
	[CreateAssetMenu(fileName = "CardVisualDefinition", menuName = "Visual Definitions/Card", order = 200)]
	public class CardVisualDefinition : SerializedScriptableObject
	{

		[Serializable]
		public class CardVisualSettings {

			public Color mainColor;
			public Sprite mainBackplate;

			public Sprite actionBackplate;
			public Sprite actionBackplate_NoFG;

			/// <summary>
			/// Starts empty, so a rarity with no entry added in the asset has no sprite set.
			/// </summary>
			public Dictionary<SigilDefinition.Rarity, CardSpriteSet> cardElementsByRarity = new Dictionary<SigilDefinition.Rarity, CardSpriteSet>();
		}


		[Serializable]

		public class CardSpriteSet {
			public Sprite titleBarBackplate;
			public Sprite artFrameBackplate;
			public Sprite artFrameOverlay;
			public Sprite artFrameMask;
			public Sprite artFrameEdges;
			public Sprite textBox;
			public Sprite textBox_NoFG;
			public Sprite attributeBackplate;
			public Sprite attributeAddedBackplate;
			public Sprite attributeBannerBackplate;
			public Sprite upgradePip_Full;
			public Sprite upgradePip_Empty;
			public Sprite fullCardOverlay;
			
		}



		public Dictionary<SigilArchetype, CardVisualSettings> visualsByArchetype;

		[Serializable]
		public class SpecialAttributeVisualSettings {
			public Sprite icon;
		}

		[SerializeField] Dictionary<SpecialAttribute.attributeType, SpecialAttributeVisualSettings> iconsByAttribute;

		[Serializable]
		public class CardTriggerVisualSettings {
			public Sprite icon;
			public Sprite altIcon;
		}


		[SerializeField] Dictionary<SigilEffectType, CardTriggerVisualSettings> iconsByTrigger;



		[Space]
		public ActionSlotElement actionSlotElementPrefab;
		public AddendumSlotElement addendumSlotElementPrefab;
		public AttributeSlotElement attributeSlotElementPrefab;

		public Sprite addemdumBackplate;
		public Sprite fallbackFullOverlay;
		public Sprite addedAttributeBackplate;

		public Sprite artDefault;
		public Sprite artGlass;


		public Sprite GetIconByTrigger(SigilEffectType effectType, bool isGhost = false)
		{

			var setting = iconsByTrigger[effectType];

			// The alternate icon is used only for a ghost OnAdjacency trigger; every other
			// trigger, ghost or not, gets the main icon.
			if (isGhost && effectType == SigilEffectType.OnAdjacency)
			{
				return setting.altIcon;
			}
			else
			{
				return setting.icon;
			}
		}

		public Sprite GetIconByAttribute(SpecialAttribute.attributeType attributeType)
		{
			// Returns null both when the map is unset and when the attribute has no entry.
			if (iconsByAttribute == null || !iconsByAttribute.TryGetValue(attributeType, out SpecialAttributeVisualSettings visualSetting))
				return null;

			return visualSetting.icon;
		}
		
		/// <summary>
		/// Convenience overload that looks up by the attribute's type.
		/// </summary>
		public Sprite GetIconByAttribute(SpecialAttribute attribute)
		{
			return GetIconByAttribute(attribute.type);
		}

		/// <summary>
		/// Two-level lookup: the archetype first, then the visual group type, to reach the extended
		/// options.
		/// </summary>
		public Dictionary<SigilArchetype, Dictionary<SigilVisualGroupType, SigilExtendedVisualOptions>> visualGroups = new Dictionary<SigilArchetype, Dictionary<SigilVisualGroupType, SigilExtendedVisualOptions>>();
		
	}
}
