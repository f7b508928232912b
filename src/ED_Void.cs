/// <summary>
/// A callback with no arguments, such as a dialog's shown or hidden callback.
/// </summary>
public delegate void ED_Void();
