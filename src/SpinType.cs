/// <summary>
/// Spin kinds: none, a free spin or a token spin.
/// </summary>
public enum SpinType
{
    None,
    FreeSpin,
    TokenSpin
}
