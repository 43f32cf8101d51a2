// Stand-ins for the Facebook sign-in and posts, Google In-App Billing and local notifications:
// they record what they were asked. No network; nothing is ever bought.
using System.Collections.Generic;
using UnityEngine;

namespace Toolbox
{
	public class FacebookSNS
	{
		static FacebookSNS shared;
		public int loginsAsked;
		public readonly List<string> posts = new List<string>();

		public static FacebookSNS Instance() { return shared ?? (shared = new FacebookSNS()); }

		public void Login() { loginsAsked++; }
		public void PostStoryWithFeedDialog(string to, string message, string caption, string name, string link, string picture, string source) { posts.Add(message); }
		public void PostScreenShot(string message) { posts.Add(message); }
		public void PostMessage(string message, string link, string name, string picture, string caption) { posts.Add(message); }
	}

	/// <summary>Answers unpaid: a purchase is asked for and never made.</summary>
	public class GoogleIAB
	{
		static GoogleIAB shared;
		public readonly List<string> purchasesAsked = new List<string>();

		public static GoogleIAB Instance() { return shared ?? (shared = new GoogleIAB()); }

		public void Purchase(string productId) { purchasesAsked.Add(productId); }
	}
}

public class NotificationsExample : MonoBehaviour
{
	public static NotificationsExample instance;
	public int localNotificationsAsked;

	void Awake() { instance = this; }

	public void Local() { localNotificationsAsked++; }
}
