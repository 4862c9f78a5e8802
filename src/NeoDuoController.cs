using UnityEngine;

/// <summary>
/// Applies the volume settings that SettingsWindow saves.
/// </summary>
public class NeoDuoController : Singleton<NeoDuoController>
{
    protected NeoDuoController() { }

    /// <summary>
    /// A volume that was never saved is full, 1.
    /// </summary>
    public void UpdateVolume()
    {
        Singleton<AudioManager>.Instance.SetVolumes(PlayerPrefs.GetFloat(Constants.musicVolumePrefName, 1),
            PlayerPrefs.GetFloat(Constants.effectsVolumePrefName, 1));
    }
}
