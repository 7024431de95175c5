/*
 * Each frame, if the tracked canvas has no world camera and the camera rig has a main camera,
 * assigns Camera.main and the configured plane distance to the canvas.
 */
using RenreDor.Rendering;
using Sirenix.Utilities;
using UnityEngine;

public class AutoCameraReseralizer : MonoBehaviour
{
    [SerializeField]
    private Canvas trackedCanvas;

    [SerializeField]
    private float planeDistance;

    private void Update()
    {
        if (trackedCanvas.worldCamera.SafeIsUnityNull() && CameraRig.Instance.mainCamera != null)
        {
            trackedCanvas.worldCamera = Camera.main;
            trackedCanvas.planeDistance = planeDistance;
        }
    }
}
