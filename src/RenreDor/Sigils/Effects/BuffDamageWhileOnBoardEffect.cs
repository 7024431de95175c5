/*
 * Holds bonus damage, bonus hits and an enemy-damage flag. Only the two SmartValues are rebound to
 * the owning sigil when it changes.
 */
using RenreDor.Sigils.Definitions;

#pragma warning disable CS0618 // Type or member is obsolete

namespace RenreDor.Sigils.Effects
{
	[System.Serializable]
	public class BuffDamageWhileOnBoardEffect : SigilEffect
	{

		public SmartValue bonusDamage;

		public SmartValue bonusHits;
		public bool affectEnemyDamage;

		public override void SourceSigilUpdated()
		{
			bonusDamage.SetSelfSigil(this.Sigil);
			bonusHits.SetSelfSigil(this.Sigil);
		}
	}
}
