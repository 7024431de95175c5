/*
 * Numbers each binary JSON tag from Array = 1 to FloatValue = 7; default value zero matches no
 * member.
 */
namespace I2.Loc.SimpleJSON
{
    #region BinaryTags
    public enum JSONBinaryTag
    {
        Array = 1,
        Class = 2,
        Value = 3,
        IntValue = 4,
        DoubleValue = 5,
        BoolValue = 6,
        FloatValue = 7,
    }

    #endregion BinaryTags
}
