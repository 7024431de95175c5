/*
 * Connects an int setting to a GenericCarousel. Initialize pushes the stored value into the
 * carousel and forwards its ValueUpdated events to dataEdited. GetCurrentState reads the selected
 * index back, and BindComponent takes the carousel from the same object.
 */
using Cysharp.Threading.Tasks;
using Sirenix.Utilities;
using UnityEngine;

namespace RenreDor.Settings
{
	[RequireComponent(typeof(GenericCarousel))]
	public class SettingsBinder_Carousel : SettingsBinder<int>
	{
		[SerializeField] GenericCarousel carousel;

		public override void Initialize()
		{
			carousel.Initialize(data);
			carousel.ValueUpdated.AddListener(dataEdited);
			RedrawAfterStartup().Forget();
		}

		/// <summary>
		/// Waits two frames after Initialize before redrawing the carousel.
		/// </summary>
		async UniTask RedrawAfterStartup()
		{
			await UniTask.NextFrame();
			await UniTask.NextFrame();
			carousel.Redraw();
		}

		public override void DeregisterListners()
		{
			// Returns quietly when there is no listener to remove or the carousel has been
			// destroyed.
			if (dataEdited == null || carousel.SafeIsUnityNull())
			{
				return;
			}
			carousel.ValueUpdated?.RemoveListener(dataEdited);
		}

		public override int GetCurrentState()
		{
			return carousel.selectedState;
		}

		public override void BindComponent()
		{
			carousel = GetComponent<GenericCarousel>();
		}
	}
}
