using UnityEngine;

/// <summary>
/// The plane that carries packages; a package sets explodedChild to 1 when a skill destroys it.
/// </summary>
public class AirplaneTurn : MonoBehaviour
{
	public int explodedChild;
}
