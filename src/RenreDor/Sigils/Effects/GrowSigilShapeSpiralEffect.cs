/*
 * Holds how many tiles to add to a sigil's shape, one by default, and lists the ShapeInfuse term
 * in every description.
 */
using System.Collections.Generic;
using RenreDor.Cards;
using RenreDor.Geometry;
using RenreDor.Interface;
using RenreDor.Sigils.Definitions;
using Sirenix.OdinInspector;
using UnityEngine;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class GrowSigilShapeSpiralEffect : SigilEffect {
		public int additionalTiles = 1;

		public override List<DefinedTerm> GetDefinedTerms(SigilDefinition sourceSigil) {
			return new List<DefinedTerm>() {
				new DefinedTerm(DefinedTerm.Term.ShapeInfuse)
			};
		}
	}
}
