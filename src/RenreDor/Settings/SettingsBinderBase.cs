/*
 * Non-generic base that lets SettingsManager find every binder among its children and have each
 * one load its value.
 */
using UnityEngine;

namespace RenreDor.Settings
{
	public abstract class SettingsBinderBase : MonoBehaviour
	{
		public abstract void LoadSetting();
	}
}
