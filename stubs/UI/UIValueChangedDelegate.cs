// Stand-in for the UI kit's value-changed delegate, called when a control is tapped.
public delegate void UIValueChangedDelegate(IUIObject obj);
