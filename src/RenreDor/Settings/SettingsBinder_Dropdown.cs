/*
 * Connects an int setting to a GenericDropdown. The stored value becomes the initial selection and
 * changes are forwarded to dataEdited. The current selection index is read back as the setting.
 * DeregisterListners does nothing when there is no listener or the dropdown is gone.
 */
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Settings
{
	[RequireComponent(typeof(GenericDropdown))]
	public class SettingsBinder_Dropdown : SettingsBinder<int>
	{
		[SerializeField] GenericDropdown dropdown;

		public override void Initialize()
		{
			dropdown.Initialize(data);
			dropdown.ValueUpdated.AddListener(dataEdited);
		}

		public override void DeregisterListners()
		{
			if (dataEdited == null || dropdown.SafeIsUnityNull())
			{
				return;
			}
			dropdown.ValueUpdated?.RemoveListener(dataEdited);
		}

		public override int GetCurrentState()
		{
			return dropdown.selectedState;
		}

		public override void BindComponent()
		{
			dropdown = GetComponent<GenericDropdown>();
		}
	}
}
