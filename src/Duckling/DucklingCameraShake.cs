namespace Duckling
{
	/// <summary>
	/// The game camera's shake on a hit; the same shake as the global CameraShake.
	/// </summary>
	public class DucklingCameraShake : CameraShake {
	}
}
