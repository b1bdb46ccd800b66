/// <summary>
/// Menu state; RotationScript stays still while Loading.
/// </summary>
public enum GameState
{
    Loading,
    Ready
}
