/// <summary>
/// Returns the win text for the key "win" and the lose text for any other key.
/// </summary>
public static class Localization {
	public static string getText(string key)
	{
		return key == "win" ? "You win!" : "You lose";
	}
}
