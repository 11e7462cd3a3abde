/// <summary>
/// Receives callback actions, taking their parameters as one JSON string.
/// </summary>
public interface IAidCallback {
	void CallbackAction (string iJsonParameters);
}
