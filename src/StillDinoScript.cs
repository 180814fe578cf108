using UnityEngine;
using Greyman;

/// <summary>
/// Standing prey: the stego that level 1 places still. It takes Damage and LastShotType, and on
/// death counts the kill against Stegokill like a walking prey does.
/// </summary>
public class StillDinoScript : MonoBehaviour
{
	public float Health;
	int ShotType;
	bool DeathOnce;
	Animator MyAnimator;
	OffScreenIndicator OffScreenIndicator;
	DinoSpawnManager dinoSpawnManager;

	void Start()
	{
		MyAnimator = GetComponent<Animator>();
		OffScreenIndicator = GameObject.Find("IndicatorCanvas").GetComponent<OffScreenIndicator>();
		dinoSpawnManager = GameObject.Find("Manager").GetComponent<DinoSpawnManager>();
	}

	void Update()
	{
		// DeathOnce lets the death run only once; the body stays 4 seconds for the animation.
		if (Health <= 0 && !DeathOnce)
		{
			MyAnimator.SetTrigger("Death");
			Destroy(gameObject, 4f);
			transform.tag = "Dead";
			OffScreenIndicator.RemoveIndicator(transform);
			foreach (ApplyDemage item in GetComponentsInChildren<ApplyDemage>())
			{
				item.gameObject.GetComponent<Collider>().enabled = false;
			}
			// Counts toward the level goal only while the stego quota is above zero.
			if (dinoSpawnManager.Stegokill != 0)
			{
				dinoSpawnManager.Stegokill--;
				GameManager.DinoKilled++;
			}
			dinoSpawnManager.KillTextSettingMainFnc();
			DeathOnce = true;
		}
	}

	public void Damage(float damage)
	{
		Health -= damage;
	}

	public void LastShotType(int shottype)
	{
		ShotType = shottype;
	}
}
