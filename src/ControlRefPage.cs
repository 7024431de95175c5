/*
 * Switches between the controller panel and the keyboard-and-mouse panel, so exactly one of them
 * is active.
 */
using UnityEngine;

public class ControlRefPage : MonoBehaviour
{
    public GameObject controller;
    public GameObject kmb;

    public void SetControllerActive()
    {
        controller.SetActive(true);
        kmb.SetActive(false);
    }

    public void SetMouseActive()
    {
        controller.SetActive(false);
        kmb.SetActive(true);
    }
}
