/*
 * Dims part of the screen behind a selection by enabling one of two shade sprites, setting the
 * canvas sorting order and driving the animator's Show flag. Show picks the shade from the mask
 * shape, and Hide clears the flag unless a card pack is being positioned. PerformActionAfterHide
 * runs a callback once the board shade's alpha has faded to zero.
 */
using System;
using System.Collections;
using UnityEngine;

namespace RenreDor.Combat.Selection
{
	public class SelectionDynamicBackplate : MonoBehaviour
	{
		[SerializeField] private Animator animator;

		[SerializeField] private SpriteRenderer blackShade;

		[SerializeField] private SpriteRenderer blackShadeEnemy;

		[SerializeField] private Canvas canvas;

		private bool showing = false;

		public enum SortingDepth
		{
			ShowCards = 225,
			HideAll = 300,
		}

		public enum MaskShape
		{
			BoardOnly = 1,
			EnemiesOnly
		}

		public void Show(SortingDepth sortingDepth, MaskShape maskShape = MaskShape.BoardOnly) {
			switch (maskShape) {
				case MaskShape.BoardOnly:
					blackShade.enabled = true;
					blackShadeEnemy.enabled = false;
					break;

				case MaskShape.EnemiesOnly:
					blackShade.enabled = false;
					blackShadeEnemy.enabled = true;
					break;
			}

			// The enum value becomes the sorting order directly, so ShowCards gives 225 and
			// HideAll gives 300.
			canvas.sortingOrder = (int)sortingDepth;
			showing = true;
			animator.SetBool("Show", true);
		}

		public void Hide() {
			if (CardPackOpeningController.IsPositioningPack()) {
				return;
			}

			showing = false;
			animator.SetBool("Show", false);
		}

		public void PerformActionAfterHide(Action callback) {
			StartCoroutine(PerformActionAfterHide_Coroutine(callback));
		}

		public IEnumerator PerformActionAfterHide_Coroutine(Action callback) {
			while (blackShade.color.a > 0) {
				yield return null;
			}

			callback();
		}
	}
}
