public enum GameState
{
    PLAY,
    LEVEL_COMPLETE,
    LEVEL_FAIL,
    EXIT
}
