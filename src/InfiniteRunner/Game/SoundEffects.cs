namespace InfiniteRunner.Game
{
	/// <summary>
	/// The effects that the scripts play through AudioManager.PlaySoundEffect; AudioManager holds a
	/// clip for each, in this order.
	/// </summary>
	public enum SoundEffects
	{
		GUITapSoundEffect,
		collectedGiftSounddEffect,
		defaultBulletToObstaclesSounddEffect,
		afterEffectMachineGunObstacleShootenSoundEffect,
		afterEffectElecticalShockWaveSoundEffect,
		afterEffectLandExplosionSoundEffect,
		hoveryCrashExplodedSounddEffect
	}
}
