/*
 * Drives one dinosaur over a NavMesh. Start looks up its waypoint objects by name. Each frame,
 * Update either walks the dinosaur through MovingPoints or, once Fire1 is pressed, runs it through
 * RunPoints, and destroys it at the last point. Other code lowers Health through Damage. When
 * Health reaches zero, Update runs a one-time death sequence, guarded by DeathOnce, that updates
 * DinoSpawnManager's per-type kill quotas and the global kill count.
 */
using UnityEngine;
using UnityEngine.AI;
using ControlFreak2;
using Greyman;
using UnityEngine.UI;

public class WalkingDinoScript : MonoBehaviour
{
	[HideInInspector]
	public bool DeathOnce;
	[HideInInspector]
	public bool InRun;
	[HideInInspector]
	public bool RunOnce;
	[HideInInspector]
	public bool OnceMaterial;
	[HideInInspector]
	public GameObject[] MovingPoints;
	[HideInInspector]
	public GameObject[] RunPoints;
	[HideInInspector]
	public AudioSource MyAudioSource;
	NavMeshAgent MyAgent;
	Animator MyAnimator;
	public int MovePointNo;
	public int RunPointNo;
	public int MyType;
	public int MyNum;
	public int ShotTypeToKilled;
	public int ShotType;
	public float Health;
	public float StartHealth;
	public bool IsInfraredDino;
	public Material DefaultMaterial;
	public Material OutLineMaterial;
	public Material InfaradMaterial;
	public AudioClip DeadClip;
	public GameObject LungObject;
	public GameObject Canvas;
	public Image HealthImage;
	OffScreenIndicator OffScreenIndicator;
	DinoSpawnManager dinoSpawnManager;
	#region MainFunction
	void Start()
	{
		// StartHealth keeps the starting value so the health bar in Update fills to
		// Health/StartHealth; for example, 30 of 120 gives 0.25.
		StartHealth = Health;
		MyAudioSource = GetComponent<AudioSource>();
		RunOnce = InRun = DeathOnce = false;
		MyAgent = GetComponent<NavMeshAgent>();
		MyAnimator = GetComponent<Animator>();
		MyAnimator.Play("walk");
		if (GameObject.Find("IndicatorCanvas") != null)
		{
			OffScreenIndicator = GameObject.Find("IndicatorCanvas").GetComponent<OffScreenIndicator>();
		}
		dinoSpawnManager = GameObject.Find("Manager").GetComponent<DinoSpawnManager>();
		Canvas.SetActive(false);

		// MyType picks the waypoint names: type 1 looks up P1..Pn and R1..Rn, and type 2 looks up
		// S1..Sn and K1..Kn, with n taken from each array's existing length. Any other type leaves
		// the arrays as they are.
		if (MyType == 1)
		{
			for (int i = 0; i < MovingPoints.Length; i++)
			{
				MovingPoints[i] = GameObject.Find("P" + (i + 1));
			}
			for (int i = 0; i < RunPoints.Length; i++)
			{
				RunPoints[i] = GameObject.Find("R" + (i + 1));
			}
		}

		if (MyType == 2)
		{
			for (int i = 0; i < MovingPoints.Length; i++)
			{
				MovingPoints[i] = GameObject.Find("S" + (i + 1));
			}
			for (int i = 0; i < RunPoints.Length; i++)
			{
				RunPoints[i] = GameObject.Find("K" + (i + 1));
			}
		}

		// MovePointNo stays at 0 here, so the first arrival targets MovingPoints[0] again before
		// the index advances to 1.
		MyAgent.destination = MovingPoints[0].transform.position;
		RunPointNo = MovePointNo = 0;
	}
	// Update is called once per frame
	void Update()
	{
		if (Health > 0)
		{
			HealthImage.fillAmount = (Health / StartHealth);
			if (IsInfraredDino)
			{
				if (GameManager.myinstance.Infarad)
				{
					transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = InfaradMaterial;
					LungObject.SetActive(true);
					OnceMaterial = true;
				}
				else if (OnceMaterial == true)
				{
					LungObject.SetActive(false);
					transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = DefaultMaterial;
					OnceMaterial = false;
				}
			}

			// Holding Fire1 switches the dino to running, except on level 2 or once every walk
			// point has been used. After Start, InRun is cleared only by the MovePointNo guard
			// further down.
			if (CF2Input.GetButton("Fire1") && (MovePointNo != MovingPoints.Length) && Health > 0 && PlayerPrefs.GetInt("Level")!= 2)
			{
				InRun = true;
			}
			if (InRun == false)
			{
				if (MovePointNo != MovingPoints.Length)
				{
					if ((MyAgent.remainingDistance <= 1.5f) && MovingPoints[MovePointNo] != null)
					{
						// The post-increment targets the current point and then advances. Once
						// MovePointNo equals the array length, the else branch waits for the final
						// arrival.
						MyAgent.destination = MovingPoints[MovePointNo++].transform.position;
					}
				}
				else
				{
					// The last point uses a tighter 0.25 threshold than the 1.5 used between
					// points, so the dino is removed only when it is nearly on the spot.
					if (MyAgent.remainingDistance <= 0.25f)
					{
						Destroy(gameObject);
						if (OffScreenIndicator)
						{
							OffScreenIndicator.RemoveIndicator(transform);
						}
					}
				}
			}
			else
			{
				// Running is allowed only while MovePointNo is below 9. Otherwise InRun is reset
				// and the dino goes back to walking.
				if (MovePointNo < 9)
				{
					// RunOnce makes the run setup happen once: the first run target, the Run
					// animation, and a speed of 3 on level 8 or 5 on any other level.
					if (!RunOnce)
					{
						MyAgent.destination = RunPoints[RunPointNo].transform.position;
						MyAnimator.Play("Run");
						if (PlayerPrefs.GetInt("Level") == 8)
						{
							MyAgent.speed = 3;
						}
						else
						{
							MyAgent.speed = 5;
						}
						RunOnce = true;
					}
					if (RunPointNo != RunPoints.Length)
					{
						if (MyAgent.remainingDistance <= 1.5f)
						{
							MyAgent.destination = RunPoints[RunPointNo++].transform.position;
						}
					}
					else
					{
						if (MyAgent.remainingDistance <= 0.25f)
						{
							if (OffScreenIndicator)
							{
								OffScreenIndicator.RemoveIndicator(transform);
							}
							Destroy(gameObject);
						}
					}
				}
				else
				{
					InRun = false;
				}
			}
		}
		else
		{
			// DeathOnce limits the death sequence to the first frame with Health at or below zero.
			// The object is destroyed 4 seconds later, leaving time for the Death trigger and the
			// dead clip.
			if (!DeathOnce)
			{
				MyAgent.isStopped = true;
				MyAnimator.SetTrigger("Death");
				Destroy(gameObject, 4f);
				transform.tag = "Dead";
				MyAudioSource.clip = DeadClip;
				MyAudioSource.Play();
				if (OffScreenIndicator)
				{
					OffScreenIndicator.RemoveIndicator(transform);
				}
				HealthImage.fillAmount = 0f;
				ShowCanvas(false);
				transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().material = DefaultMaterial;
				
				dinoSpawnManager.DinoSpawnList.Remove(this.gameObject);
				if (IsInfraredDino)
				{
					LungObject.SetActive(false);
				}
				// Turns off the collider on every ApplyDemage child, so the dying dino no longer
				// receives hits through them.
				foreach (ApplyDemage item in GetComponentsInChildren<ApplyDemage>())
				{
					item.gameObject.GetComponent<Collider>().enabled = false;
				}
				// A kill counts only while this type's quota is above zero. When ShotTypeToKilled
				// is non-zero, the shot type last recorded by LastShotType must also match it.
				if (CheckDinoStatus()) { 
					if (ShotTypeToKilled != 0)
					{
						if (ShotType == ShotTypeToKilled)
						{
							GameManager.DinoKilled++;
							dinokilled();
						}
					}
					else
					{
						dinokilled();
						GameManager.DinoKilled++;
					}
				}
				dinoSpawnManager.CheckGameIsFailed();
				dinoSpawnManager.KillTextSettingMainFnc();
				DeathOnce = true;
			}
		}
	}
	#endregion
	#region CallBackFunction
	/// <summary>
	/// Health can drop below zero; Update handles any value at or below zero the same way.
	/// </summary>
	public void Damage(float damage)
	{
		Health = Health - damage;
	}
	public void LastShotType(int shottype)
	{
		ShotType = shottype;
	}
	public void ShowCanvas(bool show)
	{
		Canvas.SetActive(show);
	}

	/// <summary>
	/// Reports whether the spawn manager still needs kills of this dino's kind, chosen by MyNum 1
	/// to 4. Any other MyNum returns false.
	/// </summary>
	public bool CheckDinoStatus()
	{

		switch (MyNum)
		{
			case 1:
				if (dinoSpawnManager.CompoKill != 0)
					return true;
				else
					return false;

			case 2:
				if (dinoSpawnManager.Diplokill != 0)
					return true;
				else
					return false;

			case 3:
				if (dinoSpawnManager.Parasokill != 0)
					return true;
				else
					return false;

			case 4:
				if (dinoSpawnManager.Stegokill != 0)
					return true;
				else
					return false;

			default:
				return false;
		}

	}
	#endregion
	#region PravateFunction
	/// <summary>
	/// Lowers the matching quota by one but never below zero, using the same MyNum mapping as
	/// CheckDinoStatus.
	/// </summary>
	void dinokilled()
	{
		switch (MyNum)
		{
			case 1:
				if (dinoSpawnManager.CompoKill != 0)
				{
					dinoSpawnManager.CompoKill--;
				}
				break;
			case 2:
				if (dinoSpawnManager.Diplokill != 0)
				{
					dinoSpawnManager.Diplokill--;
				}
				break;
			case 3:
				if (dinoSpawnManager.Parasokill != 0)
				{
					dinoSpawnManager.Parasokill--;
				}
				break;
			case 4:
				if (dinoSpawnManager.Stegokill != 0)
				{
					dinoSpawnManager.Stegokill--;
				}
				break;
			default:
				break;
		}
	}
	#endregion
}
