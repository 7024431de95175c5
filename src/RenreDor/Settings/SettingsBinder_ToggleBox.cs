/*
 * Connects a bool setting to a toggle button. The stored value sets its initial toggle state, its
 * Selected event is forwarded to dataEdited, and isToggledOn is read back as the setting's current
 * state.
 */
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace RenreDor.Settings
{
	[RequireComponent(typeof(GenericButtonManager))]
	public class SettingsBinder_ToggleBox : SettingsBinder<bool>
	{
		[SerializeField] GenericButtonManager toggleButton;

		public override void Initialize()
		{
			toggleButton.InitializeToggleButton(data);
			toggleButton.Selected.AddListener(dataEdited);
		}

		public override void DeregisterListners()
		{
			if (dataEdited == null || toggleButton.SafeIsUnityNull())
			{
				return;
			}
			toggleButton.Selected?.RemoveListener(dataEdited);
		}

		public override bool GetCurrentState()
		{
			return toggleButton.isToggledOn;
		}

		public override void BindComponent()
		{
			toggleButton = GetComponent<GenericButtonManager>();
		}
	}
}
