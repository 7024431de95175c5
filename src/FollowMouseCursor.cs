/*
 * Shifts this object's local position with the mouse pointer unless reduceMotion is on. That flag
 * is updated through the shared bool settings event, filtered by its key. Update places the object
 * at a scaled world point under the cursor.
 */
using RenreDor.Settings;
using UnityEngine;

public class FollowMouseCursor : MonoBehaviour
{
    #region Parameters

    [SerializeField] private Camera mainCamera;
    [SerializeField] private float movementFactor = 0.1f;
    public bool reduceMotion;

    #endregion

    #region Core Methods

    private void Start()
    {
        // Falls back to the camera tagged MainCamera when none is assigned.
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
    }

    private void Awake()
    {
        // Every bool setting write reaches OnSettingUpdated, but only the reduceMotion key is
        // acted on.
        SettingsBinder<bool>.dataWrittenGlobal.AddListener(key => OnSettingUpdated(key));
    }

    private void OnSettingUpdated(string editedSetting)
    {
        if (editedSetting == "reduceMotion")
        {
            reduceMotion = SettingsBinder<bool>.LoadFromKey(editedSetting);
        }
    }

    private void Update()
    {
        // With reduce motion on, the object stays where it last was rather than resetting.
        if (!Input.mousePresent || reduceMotion)
        {
            return;
        }

        Vector3 mousePos = Input.mousePosition;
        // Pointer positions outside the window leave the object where it is.
        if (mousePos.x < 0f || mousePos.y < 0f || mousePos.x > Screen.width || mousePos.y > Screen.height)
        {
            // Mouse not over game screen
            return;
        }

        mousePos.z = 20; // distance of the plane from the camera
        // The world point is scaled toward the origin; with movementFactor 0.1, a point 5 units to
        // the right becomes a local offset of 0.5.
        transform.localPosition = mainCamera.ScreenToWorldPoint(mousePos) * movementFactor;
    }

    #endregion
}
