/// <summary>
/// Named by QubelyPlatform's using; the pool it uses is the global ObjectPool.
/// </summary>
namespace ObjectPooling
{
}
