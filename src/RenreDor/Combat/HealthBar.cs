/*
 * Shows a combatant's name and health on a bar. Health goes into a text label, while the health,
 * bleed and threshold fill fractions are written as floats on the inner sprite's material for its
 * shader. Each setter reads the material, sets one float and assigns it back.
 */
using UnityEngine;
using TMPro;
namespace RenreDor.Combat {
	public class HealthBar : MonoBehaviour {

		[SerializeField] private TextMeshPro nameDisplay;
		[SerializeField] private TextMeshPro healthDisplay;
		[SerializeField] private SpriteRenderer healthInnerSprite;
		[SerializeField] private SpriteRenderer healthOuterSprite;
		[SerializeField] private bool showMaxHealth = true;

		public void SetNameText (string combatantName) {
			nameDisplay.text = combatantName;
		}

		public void SetThreshold (int thresholdStacks, int maxHealth, int curHealth) {
			// Unity's overloaded null check also holds for destroyed objects, so a call that
			// arrives after destruction returns without touching anything.
			if (this == null || gameObject == null || healthDisplay == null || healthInnerSprite == null) return;
			// Threshold stacks are taken off current health, then the result is clamped to 0..1:
			// 30 health, 10 stacks and 100 max give 0.2.
			float percentFull = (float) curHealth / (float) maxHealth - (float) thresholdStacks / (float) maxHealth;
			if (percentFull > 1f) percentFull = 1f;
			if (percentFull < 0f) percentFull = 0f;
			Material mat = healthInnerSprite.material;
			mat.SetFloat("_ThresholdWidth", percentFull);
			healthInnerSprite.material = mat;
		}
		
		public void SetBleed (int bleedStacks, int maxHealth) {
			if (this == null || gameObject == null || healthDisplay == null || healthInnerSprite == null) return;
			Material mat = healthInnerSprite.material;
			mat.SetFloat("_BleedWidth", (float)bleedStacks / (float)maxHealth);
			healthInnerSprite.material = mat;
		}

		public void SetHealth (int curHealth, int maxHealth, bool animate = true) {
			if (this == null || gameObject == null || healthDisplay == null || healthInnerSprite == null) return;
			// Above one million max health, both values show as infinity icons.
			if (maxHealth > 1000000) {
				healthDisplay.text = I2.Loc.ScriptLocalization.Sprites.IconInfinity + "/" + I2.Loc.ScriptLocalization.Sprites.IconInfinity;
			} else if (showMaxHealth) {
				healthDisplay.text = string.Format("{0} / {1}", curHealth, maxHealth);
			} else {
				healthDisplay.text = string.Format("{0}", curHealth);
			}
			healthInnerSprite.transform.localPosition = Vector3.right * -(healthOuterSprite.size.x - healthInnerSprite.size.x) / 2f;
			Material mat = healthInnerSprite.material;
			mat.SetFloat("_PercentFull", (float) curHealth / (float) maxHealth);
			healthInnerSprite.material = mat;
		}

	}

}
