using UnityEngine;

namespace InfiniteRunner.Player
{
	/// <summary>
	/// The runner's animation flags that the buttons and obstacles reset.
	/// </summary>
	public class PlayerAnimation : MonoBehaviour
	{
		public static PlayerAnimation instance;

		public int allowedChg;
		public int skillNormal;
		public int skillAdvance;
		public int skillExpert;

		public void Awake()
		{
			instance = this;
		}
	}
}
