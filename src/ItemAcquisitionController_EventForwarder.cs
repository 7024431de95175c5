/*
 * Relays the two cleanup animation callbacks to the serialized acquisition controller, so Animator
 * events raised on this object reach it.
 */
using UnityEngine;

public class ItemAcquisitionController_EventForwarder : MonoBehaviour
{
    [SerializeField] private ItemAcquisitionController controller;

    public void AnimCallback_CleanUpCard()
    {
        controller.AnimCallback_CleanUpCard();
    }

    public void AnimCallback_CleanUpTrail()
    {
        controller.AnimCallback_CleanUpTrail();
    }
}
