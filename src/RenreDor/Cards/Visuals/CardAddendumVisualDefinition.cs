/*
 * Asset created from the Visual Definitions/Card Addendum menu that maps each sigil archetype to a
 * main colour and five sprites. The dictionary is stored through the Odin-serialized base class,
 * since Unity's own serializer does not store dictionaries.
 */
using System.Collections.Generic;
using UnityEngine;

using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;

namespace RenreDor.Cards.Visuals {
	[CreateAssetMenu(fileName = "CardAddendumVisualDefinition", menuName = "Visual Definitions/Card Addendum", order = 201)] 
	public class CardAddendumVisualDefinition : SerializedScriptableObject
	{


		[Serializable]
		class CardAddendumVisualSettings {
			public Color mainColor;
			
			public Sprite placeholder1;

			public Sprite placeholder2;
			public Sprite placeholder3;
			public Sprite placeholder4;
			public Sprite placeholder5;

		}

		[SerializeField] Dictionary<Sigils.Definitions.SigilArchetype, CardAddendumVisualSettings> visualsByArchetype;

	}
}
