// Stand-in for the NGUI widgets that the game's windows use: a label's text, a sprite's name, a panel;
// each is shown while enabled. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UISlicedSprite : UISprite
{
}

public class UIPanel : MonoBehaviour
{
}
