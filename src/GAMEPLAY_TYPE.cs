/// <summary>
/// Three gameplay kinds: infinite play, levels or daily play.
/// </summary>
public enum GAMEPLAY_TYPE
{
    INFINITE,
    LEVEL,
    DAILY
}
