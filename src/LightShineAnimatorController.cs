/*
 * Sweeps a light-shine rect rightward across two areas, then waits about five seconds before the
 * next pass. During a pass the per-frame step grows by 1.5 × deltaTime. The rect moves under
 * upperArea once its x passes 20, and returns under lowerArea at the start position when it
 * reaches endPosition.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LightShineAnimatorController : MonoBehaviour {

	public RectTransform lowerArea;
	public RectTransform upperArea;
	public RectTransform lightShine;

	float startPosition;
	float endPosition;
	float minspeed = 20f;
	float maxspeed = 40f;
	float currentSpeed;
	float startTime;
	float maxTime = 5f;
	/// <summary>
	/// Starting above maxTime makes the first sweep begin at once instead of after the wait.
	/// </summary>
	float currentTime = 6f;

	void Start () {
		startPosition = -lightShine.rect.width - lowerArea.transform.position.x/2;
		lightShine.anchoredPosition = new Vector2(startPosition, lightShine.anchoredPosition.y);
		endPosition = lightShine.rect.width + upperArea.transform.position.x/2;
		currentSpeed = minspeed * Time.deltaTime;
		startTime = Time.time;
	}
	
	void Update () {
		if (currentTime > maxTime) {
			if (currentSpeed > maxspeed) {
				currentSpeed = maxspeed * Time.deltaTime;
			} else {
				currentSpeed += 1.5f * Time.deltaTime;
			}
			lightShine.transform.Translate (Vector3.right * currentSpeed);

			if (lightShine.anchoredPosition.x > 20f) {
				lightShine.transform.SetParent (upperArea.transform);
			}

			if (lightShine.anchoredPosition.x >= endPosition) {
				lightShine.transform.SetParent (lowerArea.transform);
				lightShine.anchoredPosition = new Vector2 (startPosition, lightShine.anchoredPosition.y);
				currentSpeed = minspeed * Time.deltaTime;
				currentTime = 0;
				startTime = Time.time;
			}
		} else {
			currentTime = Time.time - startTime;
		}

	}
}
