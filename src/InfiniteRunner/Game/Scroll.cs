using UnityEngine;

namespace InfiniteRunner.Game
{
	/// <summary>
	/// The missions screen's bypass menus, one of which shows at a time.
	/// </summary>
	public class Scroll : MonoBehaviour
	{
		public static Scroll instance;

		public GameObject missionBypassOverallMenu;
		public GameObject customPurchaseMoreMissionBypase;
		public GameObject customShopMenuforMissionBypass;

		public void Awake()
		{
			instance = this;
		}
	}
}
