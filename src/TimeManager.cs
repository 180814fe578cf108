using UnityEngine;

/// <summary>
/// Slow motion for the bullet camera, on "Manager": time runs slow while this component is
/// enabled and normal again once it is disabled. It starts disabled.
/// </summary>
public class TimeManager : MonoBehaviour {

	public float SlowMotionScale = 0.1f;

	void OnEnable () {
		Time.timeScale = SlowMotionScale;
		// Physics steps shrink with the time scale, so the slowed bullet still moves smoothly.
		Time.fixedDeltaTime = 0.02f * SlowMotionScale;
	}

	void OnDisable () {
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
	}
}
