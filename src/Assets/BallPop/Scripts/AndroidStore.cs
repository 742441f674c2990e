/// <summary>
/// Chooses the store, Google Play or Amazon, that GSSdk's rate-us and more-fun links point to.
/// </summary>
public enum AndroidStore {
	Google,
	Amazon
}
