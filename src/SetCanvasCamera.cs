/*
 * Switches every listed canvas to screen-space-camera rendering with Camera.main as its camera, on
 * Start and again after each scene load, because the main camera can be a different object in the
 * new scene.
 */
using UnityEngine;

public class SetCanvasCamera : MonoBehaviour
{
	private void Start()
	{
		this.AssignCamera();
	}

	private void OnLevelWasLoaded(int level)
	{
		this.AssignCamera();
	}

	private void AssignCamera()
	{
		// Camera.main returns null when no camera is tagged MainCamera, and that null is then
		// assigned to each canvas.
		this.mainCamera = Camera.main;
		for (int i = 0; i < this.canvas.Length; i++)
		{
			this.canvas[i].renderMode = RenderMode.ScreenSpaceCamera;
			this.canvas[i].pixelPerfect = false;
			this.canvas[i].worldCamera = this.mainCamera;
		}
	}

	[HideInInspector]
	public Camera mainCamera;

	public Canvas[] canvas;
}
