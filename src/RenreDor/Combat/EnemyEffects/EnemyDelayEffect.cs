/*
 * Holds settings for a delay: two delay amounts, a weighted pool of dialog localization paths, and
 * unscaled-time, screen-shake and boss-scream options; intent width is 0.
 */
using RenreDor.Combat.Enemies;
using RenreDor.GameState;
using RenreDor.Shared;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Serialization;

namespace RenreDor.Combat.EnemyEffects
{
	public class EnemyDelayEffect : EnemyEffect
	{
		/// <summary>
		/// FormerlySerializedAs keeps data serialized under the name specialDialogInternalNames
		/// loading into this field.
		/// </summary>
		[FormerlySerializedAs("specialDialogInternalNames")]
		public WeightedRandom<string> specialDialogLocalizationPaths = new WeightedRandom<string>();
		public float delayAmount;
		public float dialogDelayAmount;
		public bool useUnscaledTime;
		public bool doScreenShake;
		public ScreenShakeManager.ShakePresetType screenshake;
		public bool doBossScream;

		public override int IntentWidth(Enemy selfEnemy) => 0;
	}
}
