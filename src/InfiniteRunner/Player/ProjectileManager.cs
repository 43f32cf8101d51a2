using UnityEngine;

namespace InfiniteRunner.Player
{
	/// <summary>
	/// The skills' state that the buttons reset, and the smasher colliders. Its loop sound plays
	/// on this object's AudioSource.
	/// </summary>
	public class ProjectileManager : MonoBehaviour
	{
		public static ProjectileManager instance;

		public GameObject skillOneSmasherCollider;
		public GameObject skillThreeSmasherCollider;

		public int tapNormal;
		public int tapExpert;
		public int canTapSkillOne = 1;
		public int canTapSkillTwo = 1;
		public int canTapSkillThree = 1;
		public int reloadingSkillOne;
		public int reloadingSkillTwo;
		public int reloadingSkillThree;
		public int skill1BulletTimeFrame = 100;
		public int skill2BulletTimeFrame = 90;
		public int skill3BulletTimeFrame = 100;
		public int bazookaShooten1;
		public int bazookaShooten2;
		public int bazookaShooten3;
		public int bazookaShooten4;
		public int bazookaShooten5;

		private Vector3 skillThreeStartPosition;

		public void Awake()
		{
			instance = this;
		}

		void Start()
		{
			skillThreeStartPosition = skillThreeSmasherCollider.transform.localPosition;
		}

		public void audioStoppingLoop()
		{
			audio.Stop();
		}

		public void audioReplayLoop()
		{
			audio.Play();
		}

		public void skillThreeRevertPositionPass()
		{
			skillThreeSmasherCollider.transform.localPosition = skillThreeStartPosition;
		}
	}
}
