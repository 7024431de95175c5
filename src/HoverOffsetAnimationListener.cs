using RenreDor.Shared;
using UnityEngine;
using RenreDor.Audio;
using MoreMountains.Feedbacks;

/// <summary>
/// All members are empty, so placement triggers no behaviour.
/// </summary>
public class HoverOffsetAnimationListener : MonoBehaviour
{
    private bool hasBeenPlaced;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OnPlacement()
    {
     
    }
}
