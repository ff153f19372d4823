/*
 * Shared static readonly vectors, directions, colours, a rotation and WaitForSeconds objects,
 * built once so code can reuse them instead of constructing new ones each time. Reusing a
 * WaitForSeconds in coroutines avoids a fresh allocation on every yield. Readonly keeps these
 * shared values fixed: a write such as PV.UP.x = 2 does not compile. The class derives from
 * MonoBehaviour, but every member is static, so nothing here needs an instance.
 */
using UnityEngine;

public class PV : MonoBehaviour
{
	public static readonly Vector2 V_0_0 = new Vector2(0f, 0f);

	public static readonly Vector2 V_1_1 = new Vector2(1f, 1f);

	/// <summary>
	/// Declared Vector3 but built from a Vector2, so the implicit conversion gives (0.5, 0.5, 0).
	/// </summary>
	public static readonly Vector3 V_P5_P5 = new Vector2(0.5f, 0.5f);

	public static readonly Vector3 V_0_0_0 = new Vector3(0f, 0f, 0f);

	public static readonly Vector3 V_1_1_1 = new Vector3(1f, 1f, 1f);

	public static readonly Vector3 V_2_2_2 = new Vector3(2f, 2f, 2f);

	public static readonly Vector3 V_0P8_0_0 = new Vector3(0.8f, 0f, 0f);

	public static readonly Vector3 V_P25_P25_P25 = new Vector3(0.25f, 0.25f, 0.25f);

	public static readonly Vector3 V_P5_P5_P5 = new Vector3(0.5f, 0.5f, 0.5f);

	public static readonly Vector3 V_P75_P75_P75 = new Vector3(0.75f, 0.75f, 0.75f);

	public static readonly Vector3 FORWARD = new Vector3(0f, 0f, 1f);

	public static readonly Vector3 UP = new Vector3(0f, 1f, 0f);

	public static readonly Vector3 RIGHT = new Vector3(1f, 0f, 0f);

	public static readonly Vector3 BACK = new Vector3(0f, 0f, -1f);

	public static readonly Vector3 DOWN = new Vector3(0f, -1f, 0f);

	public static readonly Vector3 LEFT = new Vector3(-1f, 0f, 0f);

	public static readonly Vector3 V_0_1_1 = new Vector3(0f, 1f, 1f);

	public static readonly Vector3 V_1_0_1 = new Vector3(1f, 0f, 1f);

	public static readonly Vector3 V_1_1_0 = new Vector3(1f, 1f, 0f);

	public static readonly Vector3 V_0_90_0 = new Vector3(0f, 90f, 0f);

	public static readonly Vector3 V_0_M90_0 = new Vector3(0f, -90f, 0f);

	public static readonly Vector3 V_0_180_0 = new Vector3(0f, 180f, 0f);

	public static readonly Vector3 V_0_0_360 = new Vector3(0f, 0f, 360f);

	public static readonly Vector3 V_0_M55_0 = new Vector3(0f, -55f, 0f);

	public static readonly Vector3 V_0_0_10 = new Vector3(0f, 0f, 10f);

	public static readonly Vector3 V_0_0_M10 = new Vector3(0f, 0f, -10f);

	public static readonly Vector3 V_0_0_270 = new Vector3(0f, 0f, 270f);

	public static readonly Vector3 V_0_M250_0 = new Vector3(0f, -250f, 0f);

	public static readonly Vector3 V_0_50_0 = new Vector3(0f, 50f, 0f);

	public static readonly Vector3 V_1_P75_1 = new Vector3(1f, 0.75f, 1f);

	public static readonly Vector3 V_M7P5_1P1_M6P09 = new Vector3(-7.5f, 1.1f, -6.09f);

	/// <summary>
	/// Each yield on this shared object waits the full 0.01 seconds again.
	/// </summary>
	public static readonly WaitForSeconds W_P01 = new WaitForSeconds(0.01f);

	public static readonly WaitForSeconds W_P02 = new WaitForSeconds(0.02f);

	public static readonly WaitForSeconds W_P1 = new WaitForSeconds(0.1f);

	public static readonly WaitForSeconds W_P2 = new WaitForSeconds(0.2f);

	public static readonly WaitForSeconds W_P3 = new WaitForSeconds(0.3f);

	public static readonly WaitForSeconds W_P5 = new WaitForSeconds(0.5f);

	public static readonly WaitForSeconds W_1 = new WaitForSeconds(1f);

	public static readonly WaitForSeconds W_4 = new WaitForSeconds(4f);

	public static readonly WaitForSeconds W_5 = new WaitForSeconds(5f);

	public static readonly Quaternion QUATERNION_IDENTITY = Quaternion.identity;

	/// <summary>
	/// Converting a Vector4 to Vector3 drops w, so this equals V_0_0_0.
	/// </summary>
	public static readonly Vector3 V_0_0_0_0 = new Vector4(0f, 0f, 0f, 0f);

	/// <summary>
	/// Dropping w leaves (1, 1, 1), the same value as V_1_1_1.
	/// </summary>
	public static readonly Vector3 V_1_1_1_1 = new Vector4(1f, 1f, 1f, 1f);

	public static readonly Color COLOR_0_0_0_0 = new Color(0f, 0f, 0f, 0f);

	public static readonly Color COLOR_1_1_1_1 = new Color(1f, 1f, 1f, 1f);
}
