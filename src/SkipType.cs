/// <summary>
/// Three skip kinds: none, video skip and token skip.
/// </summary>
public enum SkipType
{
    None,
    VideoSkip,
    TokenSkip,
}
