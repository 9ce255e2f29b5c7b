// Stand-in for the UI kit's UIButton: a tap from the host calls its delegate while the button is
// enabled and active. Its texture is its renderer's.
using UnityEngine;

public class UIButton : SpriteRoot, IUIObject
{
	private UIValueChangedDelegate m_delegate;

	public bool controlIsEnabled = true;

	public void SetValueChangedDelegate(UIValueChangedDelegate del)
	{
		m_delegate = del;
	}

	public void SetTexture(Texture2D tex)
	{
		GetComponent<Renderer>().material.mainTexture = tex;
	}

	/// <summary>Host side: a touch on the button; false when it does not react.</summary>
	public bool Tap()
	{
		if (!controlIsEnabled || !gameObject.activeInHierarchy || m_delegate == null)
			return false;
		m_delegate(this);
		return true;
	}
}
