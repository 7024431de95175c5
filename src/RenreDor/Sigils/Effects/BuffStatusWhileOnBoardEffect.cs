/*
 * Holds a status bonus plus which statuses it covers: all by default, or a listed set of types,
 * with a separate flag for positive statuses. Only bonusStatus is rebound to the owning sigil.
 */
using System.Collections.Generic;
using RenreDor.Combat;
using RenreDor.Sigils.Definitions;

#pragma warning disable CS0618 // Type or member is obsolete

namespace RenreDor.Sigils.Effects
{
	[System.Serializable]
	public class BuffStatusWhileOnBoardEffect : SigilEffect
	{
		public SmartValue bonusStatus;
		public bool affectAllStatus = true;
		public List<StatusEffect.Status> affectedTypes = new ();
		public bool affectPositiveStatus;

		public override void SourceSigilUpdated()
		{
			bonusStatus.SetSelfSigil(this.Sigil);
		}
	}
}
