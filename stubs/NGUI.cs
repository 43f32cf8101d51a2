// Stand-in for NGUI's label and button (global namespace): the text a label shows, and the
// sprite a button shows while pressed. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";

	/// <summary>The text as shown; this stand-in shows it as it was set.</summary>
	public string processedText { get { return text; } }
}

public class UIButton : MonoBehaviour
{
	public SpriteRenderer pressingButton;
}
