/// <summary>
/// Holds a single string constant, KEY_PREFIX_NEWS, shared as a key.
/// </summary>
public class GameKeys
{
	public const string KEY_PREFIX_NEWS = "key_prefix_news";
}
