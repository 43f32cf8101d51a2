using System.Collections.Generic;
using UnityEngine;

namespace InfiniteRunner.Game
{
	/// <summary>
	/// Plays the effects and the background music. soundFXSwitch and musicSwitch mean off when
	/// true; "soundFXEnabled" and "musicEnabled" keep them, 1 for off.
	/// </summary>
	public class AudioManager : MonoBehaviour
	{
		public static AudioManager instance;

		// One clip for each SoundEffects value, in its order.
		public AudioClip[] soundEffects;
		public AudioClip[] backgroundMusic;
		public AudioClip highscoreFireworksSoundEffectPass;

		public float soundEffectsVolume = 0.8f;
		public float backgroundMusicVolume = 0.2f;
		public bool soundFXSwitch;
		public bool musicSwitch;
		/// <summary>
		/// 1 while effects are on; HighscoreAnim plays its fireworks only then.
		/// </summary>
		public int forPassVolume = 1;

		// A source for each effect, so that effects asked for together play together.
		private AudioSource[] soundEffectsSources;
		private AudioSource musicSource;
		private List<AudioSource> pausedSources = new List<AudioSource>();

		public void Awake()
		{
			instance = this;
			soundEffectsSources = new AudioSource[soundEffects.Length];
			for (int i = 0; i < soundEffects.Length; i++)
			{
				soundEffectsSources[i] = gameObject.AddComponent<AudioSource>();
			}
			musicSource = gameObject.AddComponent<AudioSource>();
			musicSource.loop = true;
		}

		void Start()
		{
			soundFXSwitch = PlayerPrefs.GetInt("soundFXEnabled") == 1;
			musicSwitch = PlayerPrefs.GetInt("musicEnabled") == 1;
			soundEffectsVolume = soundFXSwitch ? 0 : 0.8f;
			backgroundMusicVolume = musicSwitch ? 0 : 0.2f;
			MuteAllAudioListenerForSoundFx(soundEffectsVolume, soundFXSwitch ? 0 : 1);
			PlayBackgroundMusic(!musicSwitch, 2);
		}

		public void PlaySoundEffect(SoundEffects soundEffect)
		{
			AudioSource source = soundEffectsSources[(int)soundEffect];
			source.clip = soundEffects[(int)soundEffect];
			source.volume = soundEffectsVolume;
			source.Play();
		}

		public void PlayBackgroundMusic(bool play, int track)
		{
			musicSource.clip = backgroundMusic[track];
			musicSource.volume = backgroundMusicVolume;
			if (play)
			{
				musicSource.Play();
			}
			else
			{
				musicSource.Stop();
			}
		}

		/// <summary>
		/// Pauses the effects that play; the music goes on.
		/// </summary>
		public void stopAllAudio()
		{
			foreach (AudioSource source in soundEffectsSources)
			{
				if (source.isPlaying)
				{
					source.Pause();
					pausedSources.Add(source);
				}
			}
		}

		public void replayAllAudio()
		{
			foreach (AudioSource source in pausedSources)
			{
				source.Play();
			}
			pausedSources.Clear();
		}

		public void MuteAllAudioListenerForSoundFx(float volume, int pass)
		{
			soundEffectsVolume = volume;
			foreach (AudioSource source in soundEffectsSources)
			{
				source.volume = volume;
			}
			forPassVolume = pass;
		}
	}
}
