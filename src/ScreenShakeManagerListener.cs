/*
 * Applies the manager's combined shake to this object's local transform on each LateUpdate, scaled
 * by two magnitudes, and passes the rotation's angle on as a rumble value.
 */
using UnityEngine;

public class ScreenShakeManagerListener : MonoBehaviour
{
	public float positionMagnitude = 1f;
	public float rotationMangnitude = 1f;

	private void LateUpdate()
	{
		if (ScreenShakeManager.Instance == null)
		{
			return;
		}
		ScreenShakeManager.ScreenShakeInfo shakeInfo = ScreenShakeManager.Instance.GetTotalShake();
		transform.localPosition = shakeInfo.position * positionMagnitude;
		// LerpUnclamped lets a magnitude above 1 push the rotation past the summed shake.
		transform.localRotation = Quaternion.LerpUnclamped(Quaternion.identity, shakeInfo.rotation, rotationMangnitude);
		ControllerGlyphMap.Instance?.SetRumbleVal(Quaternion.Angle(Quaternion.identity, shakeInfo.rotation) * 1f);
	}
}
