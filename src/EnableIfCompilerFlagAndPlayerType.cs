/*
 * Sets objectToEnable active or inactive once at Start, first by player class and then by a flag
 * and a reversed switch.
 */
using UnityEngine;
using RenreDor.Combat;
using RenreDor.Shared;
using static RenreDor.Shared.PlayerClass;

public class EnableIfCompilerFlagAndPlayerType : MonoBehaviour
{

    [SerializeField] private GameObject objectToEnable;
    [SerializeField] private CompilerFlag flag;
    [SerializeField] private bool allCharacters;
    [SerializeField] private PlayerClassType playerClassToEnable;
    [SerializeField] private bool reversed;

    // Start is called before the first frame update
    void Start()
    {
        //If player class doesn't match
        if (!allCharacters && SaveUtility.currentPlayerClass.playerType != playerClassToEnable)
        {
            // A class mismatch always disables the object, and reversed is not applied on this
            // path.
            objectToEnable.SetActive(false);
            return;
        }

        bool shouldEnable = true;
        
        // Both flag values set shouldEnable to false, so past the class check the object ends up
        // active exactly when reversed is true.
        if (flag == CompilerFlag.PressBuild)
        {
            shouldEnable = false;
        }
        else if (flag == CompilerFlag.DemoContent)
        {
            shouldEnable = false;
        }

        // XOR with reversed inverts the result: false ^ true = true.
        objectToEnable.SetActive(shouldEnable ^ reversed);
        
    }

    public enum CompilerFlag
    {
        PressBuild,
        DemoContent
    }

    // Update is called once per frame
    void Update()
    {

    }
}
