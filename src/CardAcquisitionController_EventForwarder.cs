/*
 * Passes both animation-event cleanup callbacks through to the serialized controller from this
 * GameObject.
 */
using RenreDor.Audio;
using UnityEngine;

public class CardAcquisitionController_EventForwarder : MonoBehaviour
{
  [SerializeField]
  private CardAcquisitionController controller;

  public void AnimCallback_CleanUpCard() => this.controller.AnimCallback_CleanUpCard();

  public void AnimCallback_CleanUpTrail() => this.controller.AnimCallback_CleanUpTrail();
}
