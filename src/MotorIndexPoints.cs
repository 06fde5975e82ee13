using UnityEngine;

/// <summary>
/// One dot per motor of MotorShowController.Motors; the dot of the shown motor is highlighted.
/// </summary>
public class MotorIndexPoints : MonoBehaviour {
	public static MotorIndexPoints instance;

	public MotorShowController showController;

	public GameObject[] points;

	public GameObject[] selectedPoints;

	/// <summary>
	/// -1 forces the next Update to draw the dots.
	/// </summary>
	private int showIndex = -1;

	void Awake() {
		instance = this;
	}

	void Update() {
		if (showIndex != showController.showIndex) {
			showIndex = showController.showIndex;
			for (int i = 0; i < selectedPoints.Length; i++) {
				selectedPoints[i].SetActive(i == showIndex);
			}
		}
	}

	/// <summary>
	/// Shows as many dots as Motors holds, then redraws the highlight.
	/// </summary>
	public void updateSelectedPoints() {
		for (int i = 0; i < points.Length; i++) {
			points[i].SetActive(i < showController.Motors.Length);
		}
		showIndex = -1;
		Update();
	}
}
