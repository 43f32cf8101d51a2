using UnityEngine;

namespace InfiniteRunner.Game
{
	/// <summary>
	/// The pizza shop's two bars: shopMenuBarSwap 0 shows bar 0's panel, 1 shows bar 1's, applied
	/// every frame.
	/// </summary>
	public class ShopMgr : MonoBehaviour
	{
		public static ShopMgr instance;
		public int shopMenuBarSwap;

		public GameObject shopMenuBar1Panel;
		public GameObject shopMenuBar2Panel;

		public void Awake()
		{
			instance = this;
		}

		void Update()
		{
			shopMenuBar1Panel.SetActive(shopMenuBarSwap == 0);
			shopMenuBar2Panel.SetActive(shopMenuBarSwap == 1);
		}
	}
}
