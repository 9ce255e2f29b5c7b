// Stand-in for the UI kit's UIManager: only the multi-touch switch is used.
using UnityEngine;

public class UIManager : MonoBehaviour
{
	public bool disableMultiTouch;
}
