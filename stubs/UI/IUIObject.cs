// Stand-in for the UI kit's IUIObject: what a control hands to its delegate.
using UnityEngine;

public interface IUIObject
{
	Transform transform { get; }
	GameObject gameObject { get; }
}
