/*
 * Holds the replacement shape and sorts with shape-infusing effects.
 */
using RenreDor.Geometry;
using RenreDor.Sigils.Definitions;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class ForceCardChangeShapeEffect : SigilEffect {
		public Shape newShape;

		public override int GetPriorityOrder() {
			return PriorityGroups.Buffing_InfusingShape;
		}
	}
}
