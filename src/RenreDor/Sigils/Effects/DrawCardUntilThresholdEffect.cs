/*
 * Holds a scaling threshold, 5 by default, for drawing cards; the effect reports itself as not
 * reversible and sorts in the draw-until group.
 */
using RenreDor.Combat;
using RenreDor.Interface;
using RenreDor.Sigils;
using RenreDor.Sigils.Definitions;
using I2.Loc;
using UnityEngine;

namespace RenreDor.Sigils.Effects {
	[System.Serializable]
	public class DrawCardUntilThresholdEffect : SigilEffect {
		public SmartValue threshold = new SmartValue(5);

		public override bool GetReversibility() {
			return false;
		}

		public override int GetPriorityOrder() {
			return PriorityGroups.Setup_DrawUntil;
		}
	}
}
