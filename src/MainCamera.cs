/*
 * Fits a 720×1280 portrait layout to any screen by setting the orthographic size and letterboxing
 * or pillarboxing the camera rect.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour 
{
	public const float PixelToUnits = 100f;
	public const int BaseScreenWidth = 720;
	public const int BaseScreenHeight = 1280;
		
	void Awake()
	{
		Camera camera = gameObject.GetComponent<Camera>();

		// 1280 / 100 / 2 = 6.4 world units of half-height.
		camera.orthographicSize = ((float)BaseScreenHeight / PixelToUnits) / 2f;

		float baseAspect = (float)BaseScreenHeight / BaseScreenWidth;
		float currentAspect = (float)Screen.height / (float)Screen.width;

		// A screen wider than 9:16 gets a centered narrower rect; a taller one gets a centered
		// shorter rect.
		if (baseAspect > currentAspect)
		{
			float newRectWidth = currentAspect / baseAspect;
			camera.rect = new Rect(0.5f - newRectWidth * 0.5f, 0f, newRectWidth, 1f);
		}
		else
		{
			float newRectHeight = baseAspect / currentAspect;
			camera.rect = new Rect(0f, 0.5f- newRectHeight * 0.5f, 1f, newRectHeight);
		}
	}
}
