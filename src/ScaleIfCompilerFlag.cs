/*
 * On Start, sets objectToScale to targetScale or fallbackScale. The choice depends on whether the
 * chosen flag is DemoContent and on invert.
 */
using UnityEngine;

public class ScaleIfCompilerFlag : MonoBehaviour
{
    [SerializeField] private GameObject objectToScale;
    [SerializeField] private EnableIfCompilerFlagAndPlayerType.CompilerFlag flag;
    [SerializeField] private Vector3 fallbackScale = Vector3.one;
    [SerializeField] private Vector3 targetScale;
    [SerializeField] private bool invert;

    void Start()
    {
        var compilerFlag = true;

        if (flag == EnableIfCompilerFlagAndPlayerType.CompilerFlag.DemoContent)
            compilerFlag = false;

        bool option = compilerFlag;

        // DemoContent gives false: it uses fallbackScale unless invert is set, and then it uses
        // targetScale. Any other flag gives true, and the outcome is the reverse.
        if (option ^ invert)
        {
            objectToScale.transform.localScale = targetScale;
        }
        else
        {
            objectToScale.transform.localScale = fallbackScale;
        }
    }
}
