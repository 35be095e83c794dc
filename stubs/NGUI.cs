// Stand-in for NGUI's button (a plug-in that is not here): only the sprite that the menu sets.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public string normalSprite;

	internal override string Seen() => "sprite " + name + ": " + normalSprite;
}
