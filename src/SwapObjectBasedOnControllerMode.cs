/*
 * On Awake, activates the controller-only objects and deactivates the mouse-only ones in non-mouse
 * mode, and does the reverse otherwise. Later mode changes are not followed.
 */
using System.Collections.Generic;
using RenreDor.SceneManagement;
using Sirenix.Utilities;
using UnityEngine;

public class SwapObjectBasedOnControllerMode : MonoBehaviour
{
	[SerializeField]
	private List<GameObject> enableIfController = new List<GameObject>();

	[SerializeField]
	private List<GameObject> enableIfMouse = new List<GameObject>();

	private void Awake()
	{
		bool inNonMouseMode = ControllerUIInputManager.Instance.InNonMouseMode;
		enableIfController.ForEach(delegate(GameObject obj)
		{
			obj.SetActive(inNonMouseMode);
		});
		enableIfMouse.ForEach(delegate(GameObject obj)
		{
			obj.SetActive(!inNonMouseMode);
		});
	}
}
