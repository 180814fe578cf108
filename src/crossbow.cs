/*
 * Crossbow weapon controller. Each frame it eases the main and weapon camera FOVs toward targets
 * and places the weapon for a retracted, running, aimed or normal state. It also handles firing,
 * reloading, grenades and melee, which mostly wait for the Animation component to be idle, so clip
 * lengths pace the weapon. The loaded count is copied to the player's weaponselector every frame,
 * and the reserve after each reload. The grenade and melee coroutines set retract, which overrides
 * aiming and running until their helper's animation ends.
 */
using UnityEngine;
using System.Collections;
using ControlFreak2;

public class crossbow : MonoBehaviour {
	public float aimFOV = 45;
	public float normalFOV = 65;
	public float weaponnormalFOV = 32;
	public float weaponaimFOV = 20;
	
	public float speed = 1;
	public int ammoToReload = 1;
	public float smoothdamping =  2;
	
	public Vector3 normalposition;
	public Vector3 aimposition;
	public Vector3 retractPos;
	
	public AudioSource myAudioSource;
	public AudioSource fireAudioSource;
	
	public AudioClip emptySound;
	public AudioClip fireSound;
	public AudioClip readySound;
	public AudioClip reloadSound;
	
	public Transform arrow;
	public Transform projectile;
	public Transform projectilePos;
	
	
	public AnimationClip fireAnim;
	public AnimationClip reloadAnim;
	public AnimationClip readyAnim;
	public AnimationClip hideAnim;
	
	public float recoil = 5f;
	public float fireAnimSpeed = 1.1f;
	
	public Camera weaponcamera;
	public Transform recoilCamera;
	
	public int ammo = 200;
	public int currentammo = 20;
	public int clipSize = 20;
	
	float nextField;
	float weaponnextfield;
	
	public float runXrotation = 20;
	public float runYrotation;
	public Vector3 runposition = Vector3.zero;
	
	Vector3 wantedrotation;
	bool retract;
	
	bool canaim = true;
	bool canfire = true;
	bool canreload = true;
	
		/// <summary>
		/// True from the start of a reload until its coroutine ends; it blocks firing and stops
		/// reload from starting again.
		/// </summary>
		bool isreloading;
	
	public Transform grenadethrower;
	public Transform meleeweapon;
	
	public Transform player;
	playercontroller playercontrol;
	weaponselector inventory;
	
	camerarotate cameracontroller;
	
	Animation myanimation;
	
	void Awake (){
		playercontrol =player.GetComponent<playercontroller>();
		myanimation = GetComponent<Animation>();
		cameracontroller = recoilCamera.GetComponent<camerarotate>();
	}
	// Use this for initialization
	void Start () {
		// The starting loaded count overrides clipSize, so the inspector's currentammo defines the
		// clip.
		clipSize = currentammo;
		nextField = normalFOV;
		weaponnextfield = weaponnormalFOV;
		
		myanimation.Stop();
		
		onstart();
	}
	
	// Update is called once per frame
	void Update () {
		
		float step = speed * Time.deltaTime;
		
		// A factor of deltaTime*2 closes about 2% of the remaining gap per frame at 100 fps, which
		// gives an eased zoom.
		float nextfield =Mathf.Lerp(Camera.main.fieldOfView,nextField,Time.deltaTime *2f);
		float weaponnextfield2 =Mathf.Lerp(weaponcamera.fieldOfView,weaponnextfield,Time.deltaTime *2f);
		
		Camera.main.fieldOfView = nextfield;
		weaponcamera.fieldOfView = weaponnextfield2;
		
		// Keeps the inventory's display of loaded ammo in step every frame.
		inventory.currentammo = currentammo;
		
		// A grenade needs an idle animation, grenades left, firing allowed, and at least one
		// second since the last throw, whose time is kept on the inventory.
		if (CF2Input.GetButton("ThrowGrenade") && !myanimation.isPlaying && inventory.grenade >0 && canfire && Time.timeSinceLevelLoad > (inventory.lastGrenade + 1.0f)){
			inventory.lastGrenade = Time.timeSinceLevelLoad;
			StartCoroutine (setThrowGrenade());
		}
		
		if (CF2Input.GetButton("Melee") && !myanimation.isPlaying && canfire){
			StartCoroutine(setMelee());
		}
		
		// Priority order is retract, then running, then aiming; only the last branch re-enables
		// firing.
		if (retract){
			canfire = false;
			canaim = false;
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, retractPos, 5 * Time.deltaTime);
            weaponnextfield = weaponnormalFOV;
			nextField = normalFOV;

        }
		else if (playercontrol.running){
			canfire = false;
			transform.localPosition = Vector3.MoveTowards(transform.localPosition, runposition, step);
			wantedrotation = new Vector3(runXrotation,runYrotation,0);
				weaponnextfield = weaponnormalFOV;
			nextField = normalFOV;
        }
		else {
			canfire = true;
			wantedrotation = Vector3.zero;
			
			// Aim works from either a button or an analog axis past 0.1.
			if (CF2Input.GetButton("Aim") || CF2Input.GetAxis("Aim") > 0.1){
				if (canaim && !playercontrol.running){
					transform.localPosition = Vector3.MoveTowards(transform.localPosition, aimposition, step);
					weaponnextfield = weaponaimFOV;
					nextField = aimFOV;
				}else {
					transform.localPosition = Vector3.MoveTowards(transform.localPosition, normalposition, step);
					weaponnextfield = weaponnormalFOV;
					nextField = normalFOV;
				}
			}else {
				transform.localPosition = Vector3.MoveTowards(transform.localPosition, normalposition, step);
				weaponnextfield = weaponnormalFOV;
				nextField = normalFOV;
			}
        }
		
		// The rotation target is the run tilt or zero, eased by a factor of step*3.
		transform.localRotation = Quaternion.Lerp(transform.localRotation,Quaternion.Euler(wantedrotation),step *3);
		
		// With both clip and reserve empty, reload is blocked on frames where the empty click
		// starts on a held trigger and allowed on other frames. If reserve ammo is left, a reload
		// starts automatically.
		if (currentammo == 0 ||  currentammo <= 0){
			if (ammo <= 0){
				canfire = false;
				canreload = false;
				bool playedEmpty = false;
				
				if (CF2Input.GetButton("Fire1") || CF2Input.GetAxis("Fire1") > 0.1){
					
					if (!myAudioSource.isPlaying){
						myAudioSource.PlayOneShot(emptySound);
						playedEmpty = true;
					}
				}
				
				if (!playedEmpty){
					canreload = true;
				}
			}else {
				reload ();
			}
		}
		
		if (!isreloading && canfire){
			
			// The crosshair shows only while not zoomed, and it is hidden during reload or
			// whenever firing is blocked.
			if (weaponnextfield == weaponaimFOV){
				inventory.showAIM(false);
			}else {
				inventory.showAIM(true);
			}
			
			if (CF2Input.GetButton("Fire1") || CF2Input.GetAxis("Fire1") > 0.1){
				
				fire ();
			}
		}else {
			inventory.showAIM(false);
		}
	}
	
	void doRetract(){
		myanimation.Play(hideAnim.name);
	}
	
	void onstart(){
		myAudioSource.Stop();
		fireAudioSource.Stop();
		// The inventory is looked up and given the starting reserve only once; later calls through
		// doNormal reuse it.
		if (inventory == null){
			inventory = player.GetComponent<weaponselector>();
			inventory.InitCurrentWeaponAmmo (ammo);
		}
		
		inventory.showAIM(false);
		
		myanimation.Stop();
		
		// If the weapon comes back mid-reload, this hands over to reload and skips the ready
		// sequence.
		if (isreloading){
			reload();
			return;
		}
		
		arrow.gameObject.SetActive(true);
		myAudioSource.clip = readySound;
		myAudioSource.loop = false;
		myAudioSource.volume = 1;
		myAudioSource.Play();
		myanimation.Play(readyAnim.name);
		canaim = true;
		canfire = true;
	}
	
	void fire (){
		// The fire clip must finish before the next shot, so fireAnimSpeed sets the rate of fire.
		if (!myanimation.isPlaying){
			
			// Nudges the weapon back 0.01 to 0.05 units on z; the MoveTowards calls in Update pull
			// it back to position.
			float zrecoil = Random.Range(-0.05f,-0.01f);
			
			transform.localPosition = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z + zrecoil);
			
			cameracontroller.dorecoil(recoil);
			
			// The loaded arrow stays hidden until setreload shows it again.
			arrow.gameObject.SetActive(false);
			Instantiate (projectile, projectilePos.transform.position, projectilePos.transform.rotation);
			
			fireAudioSource.clip = fireSound;
			// Pitch varies between 0.9 and 1.0 on each shot.
			fireAudioSource.pitch = 0.9f + 0.1f * (Random.value);
			fireAudioSource.Play();
			myanimation[fireAnim.name].speed = fireAnimSpeed;
			myanimation.Play(fireAnim.name);
			currentammo--;
			if (currentammo <= 0){
				reload();
			}
		}
	}
	void reload(){
		
		if (!myanimation.isPlaying && canreload && !isreloading){
			// The coroutine is timed by the reload clip's length.
			StartCoroutine(setreload(myanimation[reloadAnim.name].length));
			myAudioSource.clip = reloadSound;
			myAudioSource.loop = false;
			myAudioSource.volume = 1;
			myAudioSource.Play();
			myanimation.Play(reloadAnim.name);
		}
	}
	
	void doNormal(){
		onstart();
	}
	
	IEnumerator setreload(float waitTime){
		// Climbing and weapon switching are locked for the whole reload.
		playercontrol.canclimb = false;
		inventory.canswitch = false;
		int oldammo = currentammo;
		isreloading = true;
		canaim = false;
		// Ammo arrives at 60% of the clip and control returns at the end. With a 2 s clip, ammo is
		// loaded at 1.2 s and aiming resumes at 2 s.
		yield return new WaitForSeconds (waitTime * 0.6f);
		// With clipSize 20, oldammo 0 and ammo 200, currentammo becomes 20 and the next line takes
		// the reserve down to 180.
		currentammo = Mathf.Clamp(clipSize,clipSize - oldammo,ammo);
		
		ammo -= Mathf.Clamp(clipSize,clipSize,ammo);
		arrow.gameObject.SetActive(true);
		inventory.UpdateCurrentWeaponAmmo(ammo);
		yield return new WaitForSeconds (waitTime * 0.4f);
		isreloading = false;
		canaim = true;
		inventory.canswitch = true;
		playercontrol.canclimb = true;
	}
	
	IEnumerator setThrowGrenade(){
		canfire = false;
		retract = true;
		grenadethrower.gameObject.SetActive(true);
		grenadethrower.gameObject.BroadcastMessage("throwstuff");
		Animation myAnimation = grenadethrower.GetComponent<Animation>();
		// Waits for the length of the helper's default clip, then restores the weapon.
		yield return new WaitForSeconds (myAnimation.clip.length);
		retract = false;
		canaim = true;
		canfire = true;
		grenadethrower.gameObject.SetActive(false);
		
	}
	
	/// <summary>
	/// Replaces the reserve with the inventory's count rather than adding to it.
	/// </summary>
	void pickAmmo(int inventoryAmmo){
		ammo = inventoryAmmo;	
	}
	
	IEnumerator setMelee(){
		// Presses while the melee object is already active are ignored.
		if (!meleeweapon.gameObject.activeInHierarchy){
			retract = true;
			canfire = false;
			meleeweapon.gameObject.SetActive(true);
			meleeweapon.gameObject.BroadcastMessage("melee");
			Animation myAnimation = meleeweapon.GetComponent<Animation>();
			yield return new WaitForSeconds (myAnimation.clip.length);
			retract = false;
			canaim = true;
			canfire = true;
			meleeweapon.gameObject.SetActive(false);
		}
	}
}
