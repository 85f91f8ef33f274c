/// <summary>
/// Callback with no arguments and no result; listeners learn only that it fired.
/// </summary>
public delegate void onResourceGroupLoadFinish();
