/*
 * Hides the map's nodes and lines, or redraws them at once with selectable nodes included; neither
 * call does anything without a map generator.
 */
using RenreDor.Map;
using UnityEngine;

public class RewardCanvasAnimationCallback : MonoBehaviour
{
    public void HideMapNodesAndLines()
    {
        MapGenerator.Instance?.HideNodesAndLines();
    }

    public void ShowMapNodesAndLines()
    {
        MapGenerator.Instance?.UpdateMapVisualsInstant(includeSelectable: true);
    }
}
