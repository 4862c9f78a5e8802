using UnityEngine;

/// <summary>
/// Plays the sound effects by name on the effects source and the title and game-over music on the
/// music source. Each source's volume is its saved setting.
/// </summary>
public class AudioManager : Singleton<AudioManager>
{
    public AudioSource musicSource;
    public AudioSource effectsSource;
    public AudioClip[] clips;
    public AudioClip titleMusic;
    public AudioClip gameOverMusic;

    protected AudioManager() { }

    private void Start()
    {
        Singleton<NeoDuoController>.Instance.UpdateVolume();
    }

    public void SetVolumes(float musicVolume, float effectsVolume)
    {
        musicSource.volume = musicVolume;
        effectsSource.volume = effectsVolume;
    }

    /// <summary>
    /// The clip sounds at volume times the effects volume.
    /// </summary>
    public void Play(string name, float volume = 1, float pitch = 1)
    {
        effectsSource.pitch = pitch;
        effectsSource.PlayOneShot(System.Array.Find(clips, clip => clip.name == name), volume);
    }

    public void OnGameOver()
    {
        PlayMusic(gameOverMusic);
    }

    public void OnReturnToTitlescreen()
    {
        PlayMusic(titleMusic);
    }

    private void PlayMusic(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.Play();
    }
}
