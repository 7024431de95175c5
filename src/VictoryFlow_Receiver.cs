/*
 * Forwards an animation callback to the linked victory flow's Proceed.
 */
using UnityEngine;

public class VictoryFlow_Receiver : MonoBehaviour
{
    [SerializeField]
    private VictoryFlow flow;

    public void Proceed_AnimCallback()
    {
        flow.Proceed();
    }
}
