/*
 * Holds a percentage defense boost for the boss and binds its SmartValue to the owning sigil
 * whenever that sigil changes.
 */
using RenreDor.Sigils.Definitions;

#pragma warning disable CS0618 // Type or member is obsolete

namespace RenreDor.Sigils.Effects
{
	[System.Serializable]
	public class BuffBossDefenseWhileOnBoardEffect : SigilEffect
	{
		[UnityEngine.Tooltip("100 is damage immunity")]
		public SmartValue precentDefenseBoost;

		public override void SourceSigilUpdated()
		{
			precentDefenseBoost.SetSelfSigil(this.Sigil);
		}
	}
}
