/// <summary>
/// Four resource status steps; RS_INIT is zero and the default.
/// </summary>
public enum ResourceStatus
{
	RS_INIT,
	RS_LOADING,
	RS_LOADED,
	RS_FINI
}
