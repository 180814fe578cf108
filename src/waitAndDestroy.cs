using UnityEngine;

public class waitAndDestroy : MonoBehaviour
{
	public float waitTime = 5;
	// Start is called before the first frame update
	void Start()
	{
		// Object removes itself waitTime seconds after Start, five by default.
		Destroy(gameObject,waitTime);
	}
}
