using UnityEngine;
using Xunit;

// The engine's state is static: tests run one after another, each from a fresh launch.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Fresh
{
	protected Fresh() { Host.Reset(); }

	protected static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}
}
