using UnityEngine;
using InfiniteRunner.Game;
using InfiniteRunner.Player;
using Xunit;

// The engine's state is static: tests run one after another, each from a fresh launch.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fresh
{
	protected Fresh()
	{
		Host.Reset();
		// As in a new process, the game's static counters start from zero.
		DataManager.skillBarReload = 0;
		PowerUpManager.hoveryActive = PowerUpManager.speedBoostActive = PowerUpManager.powerUpPickupCount = 0;
		GUIManager.powerUpinProgress = 0;
	}

	/// <summary>
	/// The runner hits an obstacle; a frame passes.
	/// </summary>
	protected static void Crash()
	{
		Scene.Touch("Obstacle");
		Host.Frame(0.125f);
	}

	/// <summary>
	/// Whether one of AudioManager's sources plays the clip.
	/// </summary>
	protected static bool Plays(AudioClip clip)
	{
		foreach (AudioSource source in AudioManager.instance.GetComponents<AudioSource>())
		{
			if (source.isPlaying && source.clip == clip) return true;
		}
		return false;
	}

	protected static bool Plays(SoundEffects effect)
	{
		return Plays(AudioManager.instance.soundEffects[(int)effect]);
	}

	protected static bool MusicPlays()
	{
		return Plays(AudioManager.instance.backgroundMusic[2]);
	}

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}
}
