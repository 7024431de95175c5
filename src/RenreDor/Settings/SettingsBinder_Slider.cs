/*
 * Connects a float setting to a GenericSlider: the stored value initializes the slider, its
 * ValueUpdated events go to dataEdited, and sliderValue is read back as the current state.
 */
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Settings
{
	[RequireComponent(typeof(GenericSlider))]
	public class SettingsBinder_Slider : SettingsBinder<float>
	{
		[SerializeField] GenericSlider slider;

		public override void Initialize()
		{
			slider.Initialize(data);
			slider.ValueUpdated.AddListener(dataEdited);
		}

		public override void DeregisterListners()
		{
			if (dataEdited == null || slider.SafeIsUnityNull())
			{
				return;
			}
			slider.ValueUpdated?.RemoveListener(dataEdited);
		}

		public override float GetCurrentState()
		{
			return slider.sliderValue;
		}

		public override void BindComponent()
		{
			slider = GetComponent<GenericSlider>();
		}
	}
}
