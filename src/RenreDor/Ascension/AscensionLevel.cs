/*
 * Holds the point total needed to reach one ascension level.
 */
namespace RenreDor.Ascension
{
    [System.Serializable]
    public struct AscensionLevel
    {
        public int requiredPoints;
    }
}
