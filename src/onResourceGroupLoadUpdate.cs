/// <summary>
/// Callback taking offset and total integers plus a current string; returns nothing.
/// </summary>
public delegate void onResourceGroupLoadUpdate(int offset, int total, string current);
