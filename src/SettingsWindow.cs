using UnityEngine;
using UnityEngine.UI;

public class SettingsWindow : MonoBehaviour
{
    public delegate void SimpleDelegate();
    /// <summary>
    /// Raised after all saves are deleted, so listeners such as ZoneSelect can refresh from the
    /// reset data.
    /// </summary>
    public static event SimpleDelegate OnResetGame;

    public Slider musicVolumeSlider;
    public Slider effectsVolumeSlider;

    void OnEnable()
    {
        // Volume
        musicVolumeSlider.value = PlayerPrefs.GetFloat(Constants.musicVolumePrefName, 1);
        effectsVolumeSlider.value = PlayerPrefs.GetFloat(Constants.effectsVolumePrefName, 1);
    }

    public void OnMusicVolumeValueChanged(float value)
    {
        PlayerPrefs.SetFloat(Constants.musicVolumePrefName, value);
        // The value is saved first, so UpdateVolume reads the new setting.
        Singleton<NeoDuoController>.Instance.UpdateVolume();
    }

    public void OnEffectsVolumeValueChanged(float value)
    {
        PlayerPrefs.SetFloat(Constants.effectsVolumePrefName, value);
        Singleton<NeoDuoController>.Instance.UpdateVolume();
    }

    public void OnResetGameButtonPressed()
    {
        // Deletes the player, statistics and goal saves before notifying listeners, so listeners
        // see the cleared state. Statistics go before goals, which are set up from them.
        Singleton<Player>.Instance.DeleteSave();
        Singleton<Statistics>.Instance.DeleteSave();
        Singleton<Goals>.Instance.DeleteSave();

        if (OnResetGame != null)
            OnResetGame.Invoke();
    }
}
