/*
 * Lists background scenes by explicit value, with the world scenes first and Menu set far apart at
 * 1000.
 */
namespace RenreDor.Environments
{
    [System.Serializable]
    public enum BackgroundType
    {
        AstralPlane = 0,
        RuinedWorld = 1,
        CrystalWorld = 2,
        LavaWorld = 3,
        FinalBossZone = 10,
        AstralPrison = 20,
        Menu = 1000,
    }
}
