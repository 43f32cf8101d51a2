using System.Collections;
using UnityEngine;
using InfiniteRunner.Game;

namespace InfiniteRunner.Player
{
	/// <summary>
	/// The skills: the skill bar fills while a run goes on, each full bar a stage (one, two,
	/// three); the skill button starts the stage's skill, which runs for its frames and is then
	/// reverted. Its loop sound plays on this object's AudioSource.
	/// </summary>
	public class ProjectileManager : MonoBehaviour
	{
		public static ProjectileManager instance;

		public GameObject skillOneSmasherCollider;
		/// <summary>
		/// Skill two's shock wave, shown while skillAdvance is 1.
		/// </summary>
		public GameObject skillTwoSmasherCollider;
		public GameObject skillThreeSmasherCollider;
		/// <summary>
		/// Frames of the bar for each stage.
		/// </summary>
		public int skillBarFull = 300;
		public float skillThreeSmasherSpeed = 30f;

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

		void Update()
		{
			if (GameManager.instance.gamePaused == 1)
			{
				return;
			}
			// The skill in use counts its frames down; its revert waits for them.
			if (reloadingSkillOne == 1 && skill1BulletTimeFrame > 0)
			{
				skill1BulletTimeFrame--;
			}
			if (reloadingSkillTwo == 1 && skill2BulletTimeFrame > 0)
			{
				skill2BulletTimeFrame--;
			}
			if (reloadingSkillThree == 1 && skill3BulletTimeFrame > 0)
			{
				skill3BulletTimeFrame--;
			}
			skillTwoSmasherCollider.SetActive(PlayerAnimation.instance.skillAdvance == 1);
			if (tapExpert == 1)
			{
				skillThreeSmasherCollider.transform.Translate(Vector3.forward * Time.deltaTime * skillThreeSmasherSpeed);
			}
			if (GameManager.instance.gameActive == 1 && PlayerPrefs.GetInt("skillReloadBarAllowed", 1) == 1 && DataManager.skillBarReload < skillBarFull * 3)
			{
				DataManager.skillBarReload++;
				if (DataManager.skillBarReload % skillBarFull == 0)
				{
					// A new stage: the button shows with the stage's progress texture.
					int stage = DataManager.skillBarReload / skillBarFull;
					SpriteMgr.instance.startSkillNow(true);
					SpriteMgr.instance.startSkill1TextureProgress.SetActive(stage == 1);
					SpriteMgr.instance.startSkill2TextureProgress.SetActive(stage == 2);
					SpriteMgr.instance.startSkill3TextureProgress.SetActive(stage == 3);
				}
			}
		}

		/// <summary>
		/// The skill button's tap: starts the skill of the bar's stage.
		/// </summary>
		public void StartSkill()
		{
			int skill = DataManager.skillBarReload / skillBarFull;
			if (skill == 0)
			{
				return;
			}
			SpriteMgr.instance.disablestartSkillButton();
			PlayerPrefs.SetInt("skillReloadBarAllowed", 0);
			PlayerController.instance.skillBarButton = skill;
			if (skill == 1)
			{
				PlayerAnimation.instance.skillNormal = 1;
				tapNormal = 1;
				skillOneSmasherCollider.SetActive(true);
				canTapSkillOne = 0;
				reloadingSkillOne = 1;
				StartCoroutine("revertTapNormal");
			}
			else if (skill == 2)
			{
				PlayerAnimation.instance.skillAdvance = 1;
				PlayerController.instance.coinMagnetTrigger.SetActive(true);
				canTapSkillTwo = 0;
				reloadingSkillTwo = 1;
				StartCoroutine("revertTapAdvance");
			}
			else
			{
				PlayerAnimation.instance.skillExpert = 1;
				tapExpert = 1;
				skillThreeSmasherCollider.collider.enabled = true;
				canTapSkillThree = 0;
				reloadingSkillThree = 1;
				StartCoroutine("revertTapExpert");
			}
		}

		IEnumerator revertTapNormal()
		{
			while (skill1BulletTimeFrame > 0)
			{
				yield return null;
			}
			PlayerAnimation.instance.skillNormal = 0;
			tapNormal = 0;
			skillOneSmasherCollider.SetActive(false);
			StartCoroutine("nextStageRevertSkillOne");
		}

		IEnumerator revertTapAdvance()
		{
			while (skill2BulletTimeFrame > 0)
			{
				yield return null;
			}
			PlayerAnimation.instance.skillAdvance = 0;
			PlayerController.instance.coinMagnetTrigger.SetActive(false);
			StartCoroutine("nextStageRevertSkillTwo");
		}

		IEnumerator revertTapExpert()
		{
			while (skill3BulletTimeFrame > 0)
			{
				yield return null;
			}
			PlayerAnimation.instance.skillExpert = 0;
			tapExpert = 0;
			skillThreeSmasherCollider.collider.enabled = false;
			skillThreeRevertPositionPass();
			StartCoroutine("nextStageRevertSkillThree");
		}

		// The next frame after a skill, the bar starts over.
		IEnumerator nextStageRevertSkillOne()
		{
			yield return null;
			skill1BulletTimeFrame = 100;
			canTapSkillOne = 1;
			reloadingSkillOne = 0;
			SpriteMgr.instance.startSkill1TextureProgress.SetActive(false);
			ReloadSkillBar();
		}

		IEnumerator nextStageRevertSkillTwo()
		{
			yield return null;
			skill2BulletTimeFrame = 90;
			canTapSkillTwo = 1;
			reloadingSkillTwo = 0;
			SpriteMgr.instance.startSkill2TextureProgress.SetActive(false);
			ReloadSkillBar();
		}

		IEnumerator nextStageRevertSkillThree()
		{
			yield return null;
			skill3BulletTimeFrame = 100;
			canTapSkillThree = 1;
			reloadingSkillThree = 0;
			SpriteMgr.instance.startSkill3TextureProgress.SetActive(false);
			ReloadSkillBar();
		}

		void ReloadSkillBar()
		{
			PlayerController.instance.skillBarButton = 0;
			PlayerPrefs.SetInt("skillReloadBarAllowed", 1);
			DataManager.skillBarReload = 0;
			SpriteMgr.instance.startSkillNow(false);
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
