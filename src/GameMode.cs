/// <summary>
/// Picks test or production ad setup; TEST enables AppLovin test ads.
/// </summary>
public enum GameMode {
	PRODUCTION,
	TEST
}
