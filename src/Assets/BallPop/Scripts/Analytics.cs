/// <summary>
/// Chooses the analytics service, Google Analytics or Flurry, that receives GSSdk's screens and
/// events.
/// </summary>
public enum Analytics {
	Google,
	Flurry
}
