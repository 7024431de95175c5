/*
 * Names the settings menu categories and the individual options, with volume options below 100.
 */
namespace RenreDor.Settings
{
    public enum SettingsCategory
    {
        Gameplay,
        Graphics,
        Audio,
        Controls,
    }

    public enum SettingsOption
    {
        masterVolume = 0,
        sfxVolume = 1,
        musicVolume = 2,
        resolution = 100,
    }
}
