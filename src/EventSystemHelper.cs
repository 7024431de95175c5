/*
 * Debug helper that logs, every frame, the full hierarchy path of the object the UI event system
 * has selected. Any exception, such as when nothing is selected, is swallowed silently.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class EventSystemHelper : MonoBehaviour
{
    void Start()
    {
    }

    private void Update()
    {
        try
        {
            Debug.Log("Event Selected: " + TransformStructureToString_Debug(EventSystem.current.currentSelectedGameObject));
        }
        catch
        {
        }
    }

    private void OnGUI()
    {
        try
        {
            Gizmos.DrawIcon(EventSystem.current.currentSelectedGameObject.transform.position, "Current Selected", false);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Walks up the parent chain, putting each ancestor's name in front, so a button under Panel
    /// under Canvas gives "Canvas/Panel/Button".
    /// </summary>
    private string TransformStructureToString_Debug(GameObject gameObject)
    {
        string name = gameObject.name;
        GameObject com = gameObject;
        while (com.transform.parent != null)
        {
            com = com.transform.parent.gameObject;
            name = com.name + "/" + name;
        }

        return name;
    }
}
