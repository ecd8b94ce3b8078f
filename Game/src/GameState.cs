/// <summary>
/// The moment of the game an ad is asked for.
/// </summary>
public enum GameState {
	LEVEL_FAIL
}
