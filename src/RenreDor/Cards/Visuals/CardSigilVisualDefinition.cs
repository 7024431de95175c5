/*
 * Asset holding one settings object that maps each tile type to its tile icon, for drawing tiles
 * on card sigils.
 */
using System.Collections.Generic;
using static RenreDor.Geometry.Tile;
using UnityEngine;

using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System;
using RenreDor.Sigils;

namespace RenreDor.Cards.Visuals {
	[CreateAssetMenu(fileName = "CardSigilVisualDefinition", menuName = "Visual Definitions/Card Sigil", order = 3)] 
	public class CardSigilVisualDefinition : SerializedScriptableObject
	{


		[Serializable]
		public class CardSigilVisualSettings  {

			[OdinSerialize]
			public Dictionary<TileTypes, TileIcon> tileIconsByType;

		}




		/// <summary>
		/// NonSerialized keeps Unity's serializer off this field, while OdinSerialize has Odin
		/// store it instead.
		/// </summary>
		[NonSerialized]
		[OdinSerialize]
		public CardSigilVisualSettings visuals;
	}
}
