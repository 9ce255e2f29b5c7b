// Stand-in for the UI kit's SpriteRoot: a sprite with a colour; nothing is drawn.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public Color color = Color.white;

	public Color Color
	{
		get { return color; }
	}

	public void SetColor(Color c)
	{
		color = c;
	}
}
