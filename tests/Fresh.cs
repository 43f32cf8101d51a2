using UnityEngine;
using InfiniteRunner.Player;
using Xunit;

// The engine's state is static: tests run one after another, each from a fresh launch.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fresh
{
	protected Fresh() { Host.Reset(); }

	/// <summary>
	/// The runner hits an obstacle; a frame passes.
	/// </summary>
	protected static void Crash()
	{
		GameObject rock = new GameObject("Rock");
		rock.tag = "Obstacle";
		PlayerController.instance.SendMessage("OnTriggerEnter", rock.AddComponent<BoxCollider>());
		Host.Frame(0.125f);
	}

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}
}
