/*
 * Holds popup event keys and an unscaled pre-popup delay defaulting to 0.6, and reports an intent
 * width of 0.
 */
using System.Collections.Generic;
using RenreDor.Combat.Enemies;
using RenreDor.Combat.Parameters;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyPopupEffect : EnemyEffect
	{
		public List<FullScreenPopupManager.PopupEventKey> popupKeys;
		public float prePopupDelay_Unscaled = 0.6f;

		public override int IntentWidth(Enemy selfEnemy) => 0;
	}
}
