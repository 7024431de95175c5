/*
 * On start, writes the keyboard display string of one binding of an input action, then a dash and
 * a localized suffix, into whichever text components are set.
 */
using I2.Loc;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;

public class MKBControlLabel : MonoBehaviour
{
    public InputActionReference referencedGlyphInput;
    public int index = 1;
    public TextMeshPro text;
    public TextMeshProUGUI text_UI;
    public string additionalTextLocKey = string.Empty;

    private void Start()
    {
        var kboard = Keyboard.current;
        // index selects the binding from the action's binding list. The local variable named text
        // hides the field, which is why this.text is used below.
        var text = referencedGlyphInput.action.bindings[index].ToDisplayString(options: InputBinding.DisplayStringOptions.DontIncludeInteractions, control: kboard);

        var locMessage = "[loc error]";
        LocalizationManager.TryGetTranslation(additionalTextLocKey, out locMessage);
        
        text += $" - {locMessage} ";

        if (this.text != null)
        {
            this.text.text = text;
        }

        if (text_UI != null)
        {
            text_UI.text = text;
        }
    }
}
