/// <summary>
/// Callback handed a name string and a Unity object; it returns nothing.
/// </summary>
public delegate void onLoaded(string name, UnityEngine.Object res);
