/*
 * Describes adding a SmartValue count of tiles of one type to cards in the chosen combat piles,
 * either to all of them or at random. The count is bound to the owning sigil, and the effect lists
 * terms for tooltips.
 */
using System;
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Combat.Parameters;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using UnityEngine;

namespace RenreDor.Sigils.Effects
{
    public class CardPileAddRunesEffect : SigilEffect
	{
		public Geometry.Tile.TileTypes addedTileType = Geometry.Tile.TileTypes.Damage;
        public SmartValue addedTileCount = new SmartValue(1);

		public List<CombatPileType> affectedPiles = new List<CombatPileType>();

		public enum SelectionType
		{
			Random = 1,
			All = 2,
		}

		public SelectionType selectionType = SelectionType.All;

		public override void SourceSigilUpdated()
		{
			addedTileCount.SetSelfSigil(this.Sigil);
		}

		/// <summary>
		/// The priority sits two below the rune-infusing group value.
		/// </summary>
		public override int GetPriorityOrder()
		{
			return PriorityGroups.Buffing_InfusingRune - 2;
		}

		/// <summary>
		/// RuneInfuse is always listed. Shield and Damage tile types each add one matching term;
		/// any other tile type adds nothing further.
		/// </summary>
		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil)
		{
			var terms = new List<DefinedTerm>()
			{
				new DefinedTerm(DefinedTerm.Term.RuneInfuse)
			};
			switch (addedTileType)
			{
				case Geometry.Tile.TileTypes.Shield:
					terms.Add(new DefinedTerm(DefinedTerm.Term.Shield));
					break;
				case Geometry.Tile.TileTypes.Damage:
					terms.Add(new DefinedTerm(DefinedTerm.Term.DamageTile));
					break;
			}
			return terms;
		}
	}
}
