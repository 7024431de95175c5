/*
 * Connects a width/height setting to a dropdown whose entries are indices into
 * GraphicsQualityManager's list of valid resolutions.
 */
using Sirenix.Utilities;
using Unity.Mathematics;
using UnityEngine;

namespace RenreDor.Settings
{
	[RequireComponent(typeof(GenericDropdown))]
	public class SettingsBinder_Dropdown_ScreenRes : SettingsBinder<int2>
	{
		[SerializeField] GenericDropdown dropdown;

		public override void Initialize()
		{
			ForceSafety();
			dropdown.ValueUpdated.AddListener(dataEdited);
		}

		/// <summary>
		/// Looks for the entry matching both the stored width and height. If none matches, index 0
		/// is selected, so a saved resolution that is no longer offered falls back to the first
		/// entry.
		/// </summary>
		public void ForceSafety()
		{
			int index = 0;
			for (int i = 0; i < GraphicsQualityManager.GetValidResolutions().Count; i++)
			{
				if (GraphicsQualityManager.GetValidResolutions()[i].height == data.y)
				{
					if (GraphicsQualityManager.GetValidResolutions()[i].width == data.x)
					{
						index = i;
						break;
					}
				}
			}
			dropdown.Initialize(index);
		}

		public override void DeregisterListners()
		{
			if (dataEdited == null || dropdown.SafeIsUnityNull())
			{
				return;
			}
			dropdown.ValueUpdated?.RemoveListener(dataEdited);
		}

		public override int2 GetCurrentState()
		{
			// The selected index is clamped into the list's range before lookup; for example,
			// index 7 with 5 resolutions reads entry 4.
			Resolution res = GraphicsQualityManager.GetValidResolutions()[math.clamp(dropdown.selectedState, 0, GraphicsQualityManager.GetValidResolutions().Count - 1)];
			return new int2(res.width, res.height);
		}

		public override void BindComponent()
		{
			dropdown = GetComponent<GenericDropdown>();
		}
	}

}
