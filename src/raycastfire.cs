/*
 * Drives this object's shooting, melee hits and aiming HUD with raycasts cast from its own
 * transform. Each frame, Update reads the player controller's Mode string and casts one ray. In
 * "Sniper" mode it marks the dinosaur under the crosshair (outline material, canvas and name
 * panel) and resets the targets cached in the three GameObject fields. In "MGMode" it fills in the
 * name, distance, health slider and face sprite of the target. fire runs firebullet once per
 * projectile, and each bullet scales damage by the part it hits. A shot that would finish the kill
 * objective freezes every "DinoE" object and starts a FireBullet action-camera sequence instead of
 * applying damage.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class raycastfire : MonoBehaviour {

	public float force = 500.0F;
	/// <summary>
	/// Base damage per bullet in firebullet, multiplied by damageMultiplayer; with 50 and a part
	/// whose Shoottype is 1 a hit counts as 100.
	/// </summary>
	public float damage = 50.0F;
	/// <summary>
	/// Maximum distance for firebullet and for the Sniper-mode aim ray; the MGMode aim ray is
	/// unlimited and melee reaches only 3 units.
	/// </summary>
	public float range = 100.0F;
	/// <summary>
	/// Layers tested by melee, firebullet and the MGMode aim ray; the Sniper-mode aim ray is cast
	/// without it and can hit any layer.
	/// </summary>
	public LayerMask mask;
	public GameObject impactnormal;
	public GameObject impactconcrete;
	public GameObject impactwood;
	/// <summary>
	/// Spawned at melee hits on colliders tagged "flesh" and at bullet hits on "DinoE" objects that
	/// do not start the action camera.
	/// </summary>
	public GameObject impactblood;
	public GameObject impactwater;
	public GameObject impactmetal;
	public GameObject impactglass;
	/// <summary>
	/// Spawned at melee hits on anything not tagged "flesh", and parented to the hit object so it
	/// moves with it.
	/// </summary>
	public GameObject impactmelee;
	public GameObject impactnodecal;
	/// <summary>
	/// Number of rays each fire() call casts; zero or a negative value casts none.
	/// </summary>
	public int projectilecount = 1;
	/// <summary>
	/// Half-width of the random offset added along up and along right to the unit forward vector;
	/// 0.1 allows each axis offset in [-0.1, 0.1], about 5.7 degrees at most per axis.
	/// </summary>
	public float inaccuracy = 0.1F;


	/// <summary>
	/// Crosshair tint: red while the aim ray rests on a dinosaur tag, white otherwise.
	/// </summary>
	public Image AimImage;
	public Image DinoFaceShowImage;
	/// <summary>
	/// Indexed 0 to 9 by the MGMode name switch, so it needs ten entries once a "Quetzalcoatlus" is
	/// aimed at.
	/// </summary>
	public Sprite[] DinoFaceSprite;

	public static bool IsDinoAim;
	/// <summary>
	/// Static flag shared across scripts: when true, a predator counts toward the objective
	/// whatever part the bullet hit, skipping the ShotTypeToKilled match.
	/// </summary>
	public static bool IsPredatorNoShot;
	/// <summary>
	/// Same bypass as IsPredatorNoShot, applied to walking prey in the objective check.
	/// </summary>
	public static bool IsPreyNoShot;
	public static bool IsCamAction;

	/// <summary>
	/// Root of the last predator marked in Sniper mode (PredatorDinoScript or PredatorStillScript),
	/// kept so its default material and hidden canvas can be restored when the aim moves.
	/// </summary>
	GameObject temPredatorDino;
	/// <summary>
	/// Root of the last WalkingDinoScript prey marked in Sniper mode, restored the same way.
	/// </summary>
	GameObject tempPreyDino;
	/// <summary>
	/// Root of the last FlyDino marked in Sniper mode, restored the same way.
	/// </summary>
	GameObject flytempdino;

	/// <summary>
	/// Marker moved to the killing hit point and parented to the target root, then handed to
	/// FireBullet as its target.
	/// </summary>
	public GameObject ActionCambullet;

	/// <summary>
	/// Name and distance panel, switched on only while ZoomImage is active in the hierarchy.
	/// </summary>
	public GameObject NameImage;
	public GameObject ZoomImage;
	/// <summary>
	/// Main HUD panel, hidden when the action-camera sequence starts.
	/// </summary>
	public GameObject MainPnl;

	public GameObject DinoFaceGO;
	public Text DinoNameText;
	public Text DinoDistanceText;

	public weaponselector Weaponselector;
	sniper SniperScript;
	genericShooter GenericShooter;
	public DinoSpawnManager dinoSpawnManager;
	public playercontroller Playercontroller;
	public Animator DinoFaceAnimator;
	public Slider DinoHealthSlider;
	/// <summary>
	/// Recomputed for every bullet: 2 when the hit part's ApplyDemage has Shoottype 1, otherwise 1.
	/// </summary>
	int damageMultiplayer;

	/// <summary>
	/// Casts one short ray with a fixed reach of 3 units, a fixed push of 500 and a fixed damage of
	/// 50, rather than the range, force and damage fields, and spawns a surface effect at the hit.
	/// </summary>
	public void fireMelee()
	{
		Vector3 directionwitoutspread = transform.forward;

		//calculate spread 
		Vector3 up = transform.up;
		Vector3 right = transform.right;
		Vector3 direction = directionwitoutspread;

		// Adds an offset in [-0.1, 0.1] along up and along right; e.g. 0.05 and -0.08 tilt the ray
		// slightly up and to the left of forward.
		direction += UnityEngine.Random.Range(-.1f, .1f) * up +
			UnityEngine.Random.Range(-.1f, .1f) * right;

		Ray ray = new Ray(transform.position, direction);
		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(ray, out hit, 3, mask))
		{

			if (hit.rigidbody)
				hit.rigidbody.AddForceAtPosition(500 * directionwitoutspread, hit.point);

			// Calls Damage(50) on the hit object and each ancestor that has it;
			// DontRequireReceiver suppresses the error when none does.
			hit.transform.SendMessageUpwards("Damage",50.0F, SendMessageOptions.DontRequireReceiver);

			if (hit.transform.tag == "flesh")
			{
				
				// FromToRotation turns the prefab's up axis onto the surface normal, so the effect
				// sits flush on the hit face.
				GameObject hitparticleeffect = Instantiate(impactblood, hit.point, Quaternion.FromToRotation(Vector3.up, hit.normal));

				// Adds a random yaw about the normal so repeated effects differ; the integer
				// Range(-90, 90) gives whole degrees from -90 to 89.
				hitparticleeffect.transform.localRotation = hitparticleeffect.transform.localRotation * Quaternion.Euler(0, UnityEngine.Random.Range(-90, 90), 0);
			}
			else
			{
				GameObject hitparticleeffect = Instantiate(impactmelee, hit.point, Quaternion.
					FromToRotation (Vector3.up, hit.normal));

			
				hitparticleeffect.transform.localRotation = hitparticleeffect.transform.localRotation * Quaternion.Euler(0, UnityEngine.Random.Range(-90, 90), 0);
							// Parenting keeps the effect attached when the struck object moves;
							// the blood effect above is left unparented.
							hitparticleeffect.transform.parent = hit.transform;
			
				
			}

		}
	}
	/// <summary>
	/// Static fields outlive this component, so Start clears these two each time the component
	/// starts.
	/// </summary>
	void Start(){
		
		IsDinoAim = false;
		IsCamAction = false;

	}
	
	/// <summary>
	/// Casts one ray per frame in "Sniper" or "MGMode" mode to update the crosshair and the target
	/// marking; any other Mode does nothing.
	/// </summary>
	void Update(){

		if (Playercontroller.Mode == "Sniper") {
			Ray ray = new Ray(transform.position, transform.forward);
			RaycastHit hit;
		
			// No mask is passed here, so the nearest collider on any layer within range decides
			// what is aimed at.
			if (Physics.Raycast(ray,out hit, range)) {
			
				// Without infrared, targets are marked by swapping child 0's material to
				// OutLineMaterial; in the infrared branch only canvases and the name panel change.
				if(GameManager.myinstance.Infarad == false){

					if (hit.transform.tag == "FlyDino") {

						// Puts the stored flying target back to its default material and hides its
						// canvas before the hit root is marked below.
						if (flytempdino != hit.transform.root && flytempdino != null) {

							flytempdino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = flytempdino.GetComponent<FlyDino> ().DefaultMaterial;

							flytempdino.GetComponent<FlyDino> ().ShowCanvas (false);

							NameImage.SetActive (false);

						}

						// The root must carry FlyDino, child 0 must hold the SkinnedMeshRenderer,
						// and child 0's name is what the panel shows.
						if (hit.transform.root.GetComponent<FlyDino> () != null) {

							flytempdino = hit.transform.root.gameObject;

							flytempdino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = flytempdino.GetComponent<FlyDino> ().OutLineMaterial;

							flytempdino.GetComponent<FlyDino> ().ShowCanvas (true);

							if (ZoomImage.activeInHierarchy) {
								NameImage.SetActive (true);

								DinoNameText.text = flytempdino.transform.GetChild (0).name.ToUpper ();

								// Distance is rounded to whole metres with the "0" format, so 37.6
								// shows as "38 m".
								DinoDistanceText.text = hit.distance.ToString ("0") + " m";

							}

						}

						AimImage.color = Color.red;

					}

					else if (hit.transform.tag == "DinoE") {
						// On a "DinoE" hit the three cached targets are each reset first, then
						// whichever script sits on the hit root is marked and re-stored.
						if (temPredatorDino != hit.transform.root && temPredatorDino != null) {
						
							if (temPredatorDino.GetComponent<PredatorDinoScript>() != null) {

								temPredatorDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = temPredatorDino.GetComponent<PredatorDinoScript>().DefaultMaterial;

								temPredatorDino.GetComponent<PredatorDinoScript> ().ShowCanvas (false);

							}
							if (temPredatorDino.GetComponent<PredatorStillScript>() != null) {

								temPredatorDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = temPredatorDino.GetComponent<PredatorStillScript>().DefaultMaterial;

								temPredatorDino.GetComponent<PredatorStillScript> ().ShowCanvas (false);

							}

							NameImage.SetActive (false);

						}

						if (tempPreyDino != hit.transform.root && tempPreyDino != null) {

							tempPreyDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = tempPreyDino.GetComponent<WalkingDinoScript> ().DefaultMaterial;

							tempPreyDino.GetComponent<WalkingDinoScript> ().ShowCanvas (false);

							NameImage.SetActive (false);

						}

						if (flytempdino != hit.transform.root && flytempdino != null) {

							flytempdino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = flytempdino.GetComponent<FlyDino> ().DefaultMaterial;

							flytempdino.GetComponent<FlyDino> ().ShowCanvas (false);

							NameImage.SetActive (false);

						}

						// A PredatorDinoScript target is marked only while its Health is above 0.
						if (hit.transform.root.GetComponent<PredatorDinoScript>()) {

							temPredatorDino = hit.transform.root.gameObject;

							if (temPredatorDino.GetComponent<PredatorDinoScript> () != null) {

								if (temPredatorDino.GetComponent<PredatorDinoScript> ().Health > 0) {

									temPredatorDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = temPredatorDino.GetComponent<PredatorDinoScript>().OutLineMaterial;

									temPredatorDino.GetComponent<PredatorDinoScript> ().ShowCanvas (true);
								
									// LookAt toward its own position plus the camera's forward,
									// with the camera's up, gives the canvas the camera's
									// orientation, so it stays readable from the scope.
									temPredatorDino.GetComponent<PredatorDinoScript> ().Canvas.transform.LookAt (temPredatorDino.GetComponent<PredatorDinoScript> ().Canvas.transform.position + transform.rotation * Vector3.forward, transform.rotation * Vector3.up);
								
									if (ZoomImage.activeInHierarchy) {
										NameImage.SetActive (true);

										DinoNameText.text = temPredatorDino.transform.GetChild (0).name.ToUpper ();

										DinoDistanceText.text = hit.distance.ToString ("0") + " m";

									}

								}

							}

						}
						// A PredatorStillScript target is marked in this branch without a health
						// check.
						if (hit.transform.root.GetComponent<PredatorStillScript>()) {

							temPredatorDino = hit.transform.root.gameObject;

							temPredatorDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = temPredatorDino.GetComponent<PredatorStillScript>().OutLineMaterial;

							temPredatorDino.GetComponent<PredatorStillScript> ().ShowCanvas (true);

							if(ZoomImage.activeInHierarchy){
								NameImage.SetActive (true);

								DinoNameText.text = temPredatorDino.transform.GetChild (0).name.ToUpper();

								DinoDistanceText.text = hit.distance.ToString("0")+" m";

							
							}

						}


						if (hit.transform.root.GetComponent<WalkingDinoScript>()) {
							tempPreyDino = hit.transform.root.gameObject;

							// && binds tighter than ||: this marks the prey while its walking
							// Health is positive, or while a StillDinoScript on the same root has
							// positive Health.
							if (tempPreyDino.GetComponent<WalkingDinoScript>().Health > 0 || tempPreyDino.GetComponent<StillDinoScript>()!= null && tempPreyDino.GetComponent<StillDinoScript>().Health > 0) {

							
								tempPreyDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = tempPreyDino.GetComponent<WalkingDinoScript>().OutLineMaterial;

								tempPreyDino.GetComponent<WalkingDinoScript> ().ShowCanvas (true);
								if(ZoomImage.activeInHierarchy){
									NameImage.SetActive (true);

									DinoNameText.text = tempPreyDino.transform.GetChild (0).name.ToUpper();

									DinoDistanceText.text = hit.distance.ToString("0")+" m";

								}

								tempPreyDino.GetComponent<WalkingDinoScript> ().Canvas.transform.LookAt (tempPreyDino.GetComponent<WalkingDinoScript> ().Canvas.transform.position + transform.rotation * Vector3.forward, transform.rotation * Vector3.up);
							}

						}
						if (hit.transform.root.GetComponent<FlyDino>()) {
							flytempdino = hit.transform.root.gameObject;

							// A flying target reached through a "DinoE" collider is marked only
							// while its Health is above 0.
							if (flytempdino.GetComponent<FlyDino> ().Health > 0) {

							
								flytempdino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = flytempdino.GetComponent<FlyDino>().OutLineMaterial;

								flytempdino.GetComponent<FlyDino> ().ShowCanvas (true);

								if(ZoomImage.activeInHierarchy){
									NameImage.SetActive (true);

									DinoNameText.text = flytempdino.transform.GetChild (0).name.ToUpper();

									DinoDistanceText.text = hit.distance.ToString("0")+" m";

								}
							
							}

						}

						AimImage.color = Color.red;

					} else {

						// When the aim is on something untagged, every cached target is put back;
						// the references are kept, so these resets repeat each frame until a
						// dinosaur is aimed at again.
						if (temPredatorDino != null) {
						
							if(temPredatorDino.GetComponent<PredatorDinoScript>() != null){

								temPredatorDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = temPredatorDino.GetComponent<PredatorDinoScript>().DefaultMaterial;

								temPredatorDino.GetComponent<PredatorDinoScript> ().ShowCanvas (false);

							}
							if(temPredatorDino.GetComponent<PredatorStillScript>() != null){

								temPredatorDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = temPredatorDino.GetComponent<PredatorStillScript>().DefaultMaterial;

								temPredatorDino.GetComponent<PredatorStillScript> ().ShowCanvas (false);

							}

							NameImage.SetActive (false);
						}

						if (tempPreyDino != null) {
						
							tempPreyDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = tempPreyDino.GetComponent<WalkingDinoScript> ().DefaultMaterial;

							tempPreyDino.GetComponent<WalkingDinoScript> ().ShowCanvas (false);

							NameImage.SetActive (false);

						}

						if (flytempdino != null) {
						
							flytempdino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = flytempdino.GetComponent<FlyDino> ().DefaultMaterial;

							flytempdino.GetComponent<FlyDino> ().ShowCanvas (false);

							NameImage.SetActive (false);

						}
						AimImage.color = Color.white;
					}
				} else {
					// The infrared branch follows the same flow as the one above but never touches
					// materials, only canvases and the name panel.
					if (hit.transform.tag == "FlyDino") {

						if (flytempdino != hit.transform.root && flytempdino != null) {

							flytempdino.GetComponent<FlyDino> ().ShowCanvas (false);

							NameImage.SetActive (false);

						}

						if (hit.transform.root.GetComponent<FlyDino> () != null) {

							flytempdino = hit.transform.root.gameObject;

							flytempdino.GetComponent<FlyDino> ().ShowCanvas (true);
							if (ZoomImage.activeInHierarchy) {
								NameImage.SetActive (true);

								DinoNameText.text = flytempdino.transform.GetChild (0).name.ToUpper ();

								DinoDistanceText.text = hit.distance.ToString ("0") + " m";

							}
						}

					}

					else if (hit.transform.tag == "DinoE") {
						if (temPredatorDino != hit.transform.root && temPredatorDino != null) {

							if (temPredatorDino.GetComponent<PredatorDinoScript>() != null) {

								temPredatorDino.GetComponent<PredatorDinoScript> ().ShowCanvas (false);

							}
							if (temPredatorDino.GetComponent<PredatorStillScript>() != null) {

								temPredatorDino.GetComponent<PredatorStillScript> ().ShowCanvas (false);

							}

							NameImage.SetActive (false);

						}

						if (tempPreyDino != hit.transform.root && tempPreyDino != null) {


							tempPreyDino.GetComponent<WalkingDinoScript> ().ShowCanvas (false);

							NameImage.SetActive (false);

						}

						if (flytempdino != hit.transform.root && flytempdino != null) {

							flytempdino.GetComponent<FlyDino> ().ShowCanvas (false);

							NameImage.SetActive (false);

						}

						// Here PredatorStillScript is checked before PredatorDinoScript, and both
						// need Health above 0.
						if (hit.transform.root.GetComponent<PredatorStillScript>()) {

							temPredatorDino = hit.transform.root.gameObject;

							if (temPredatorDino.GetComponent<PredatorStillScript>().Health > 0) {

								temPredatorDino.GetComponent<PredatorStillScript> ().ShowCanvas (true);

								if (ZoomImage.activeInHierarchy) {
									NameImage.SetActive (true);

									DinoNameText.text = temPredatorDino.transform.GetChild (0).name.ToUpper ();

									DinoDistanceText.text = hit.distance.ToString ("0") + " m";

								}

								temPredatorDino.GetComponent<PredatorStillScript> ().Canvas.transform.LookAt (temPredatorDino.GetComponent<PredatorStillScript>().Canvas.transform.position + transform.rotation * Vector3.forward, transform.rotation * Vector3.up);

							}

						}
						if (hit.transform.root.GetComponent<PredatorDinoScript>()) {

							temPredatorDino = hit.transform.root.gameObject;

							if (temPredatorDino.GetComponent<PredatorDinoScript> ().Health > 0) {

								temPredatorDino.GetComponent<PredatorDinoScript> ().ShowCanvas (true);

								if (ZoomImage.activeInHierarchy) {
									NameImage.SetActive (true);

									DinoNameText.text = temPredatorDino.transform.GetChild (0).name.ToUpper ();

									DinoDistanceText.text = hit.distance.ToString ("0") + " m";

								}

								temPredatorDino.GetComponent<PredatorDinoScript> ().Canvas.transform.LookAt (temPredatorDino.GetComponent<PredatorDinoScript> ().Canvas.transform.position + transform.rotation * Vector3.forward, transform.rotation * Vector3.up);

							}

						}


						if (hit.transform.root.GetComponent<WalkingDinoScript>()) {
							tempPreyDino = hit.transform.root.gameObject;

							if (tempPreyDino.GetComponent<WalkingDinoScript>().Health > 0 || tempPreyDino.GetComponent<StillDinoScript>()!= null && tempPreyDino.GetComponent<StillDinoScript>().Health > 0) {


								tempPreyDino.GetComponent<WalkingDinoScript> ().ShowCanvas (true);
								if(ZoomImage.activeInHierarchy){
									NameImage.SetActive (true);

									DinoNameText.text = tempPreyDino.transform.GetChild (0).name.ToUpper();

									DinoDistanceText.text = hit.distance.ToString("0")+" m";

								}

								tempPreyDino.GetComponent<WalkingDinoScript> ().Canvas.transform.LookAt (tempPreyDino.GetComponent<WalkingDinoScript> ().Canvas.transform.position + transform.rotation * Vector3.forward, transform.rotation * Vector3.up);
							}

						}
						if (hit.transform.root.GetComponent<FlyDino>()) {
							flytempdino = hit.transform.root.gameObject;

							if (flytempdino.GetComponent<FlyDino>().Health > 0) {

								flytempdino.GetComponent<FlyDino> ().ShowCanvas (true);

								if(ZoomImage.activeInHierarchy){
									NameImage.SetActive (true);

									DinoNameText.text = flytempdino.transform.GetChild (0).name.ToUpper();

									DinoDistanceText.text = hit.distance.ToString("0")+" m";

								}

							}
						}

					} else {
						// On a non-dinosaur hit with infrared on, only the name panel is hidden,
						// and only while zoomed; canvases stay as they are.
						if (ZoomImage.activeInHierarchy) {
							NameImage.SetActive (false);
						}

					}
				}
		

			}
			else {
				// When the ray hits nothing, the cached targets are reset with materials, whether
				// or not infrared is on.
				if (temPredatorDino != null) {

					if(temPredatorDino.GetComponent<PredatorDinoScript>() != null){

						temPredatorDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = temPredatorDino.GetComponent<PredatorDinoScript>().DefaultMaterial;

						temPredatorDino.GetComponent<PredatorDinoScript> ().ShowCanvas (false);

					}
					if(temPredatorDino.GetComponent<PredatorStillScript>() != null){

						temPredatorDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = temPredatorDino.GetComponent<PredatorStillScript>().DefaultMaterial;

						temPredatorDino.GetComponent<PredatorStillScript> ().ShowCanvas (false);

					}

					NameImage.SetActive (false);
				}

				if (tempPreyDino != null) {

					tempPreyDino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = tempPreyDino.GetComponent<WalkingDinoScript> ().DefaultMaterial;

					tempPreyDino.GetComponent<WalkingDinoScript> ().ShowCanvas (false);

					NameImage.SetActive (false);

				}

				if (flytempdino != null) {

					flytempdino.transform.GetChild (0).GetComponent<SkinnedMeshRenderer> ().material = flytempdino.GetComponent<FlyDino> ().DefaultMaterial;

					flytempdino.GetComponent<FlyDino> ().ShowCanvas (false);

					NameImage.SetActive (false);

				}
				AimImage.color = Color.white;
			}

		} 
	
		else if (Playercontroller.Mode == "MGMode") {
		
			Ray ray = new Ray(transform.position, transform.forward);
			RaycastHit hit;

			// The MGMode aim is unlimited in distance but limited to the mask layers.
			if (Physics.Raycast(ray,out hit, Mathf.Infinity,mask)) {
				if (hit.collider.transform.tag == "DinoE") {
					AimImage.color = Color.red;


					if (hit.collider.transform.root.gameObject.GetComponent<MGWalikingDinoAI> ()) {
						
						// The name is wrapped in rich-text color tags, and distance uses the "00"
						// format, so 7.2 shows as "07 m".
						DinoNameText.text = "<color=red>"+ hit.collider.transform.root.gameObject.GetComponent<MGWalikingDinoAI> ().MyName +"</color>" +": "+hit.distance.ToString ("00")+" m";

						// The slider's maximum is the target's StartHealth and its value the
						// current Health, so 30 of 120 shows a quarter bar.
						DinoHealthSlider.maxValue = hit.collider.transform.root.gameObject.GetComponent<MGWalikingDinoAI> ().StartHealth;
						DinoHealthSlider.value = hit.collider.transform.root.gameObject.GetComponent<MGWalikingDinoAI> ().Health;

						// Maps the name to a face sprite index; a name not listed leaves the
						// previous sprite in place.
						switch (hit.collider.transform.root.gameObject.GetComponent<MGWalikingDinoAI> ().MyName) {
						case "Ovi":
							DinoFaceShowImage.sprite = DinoFaceSprite [0];
							break;
						case "Dilo":
							DinoFaceShowImage.sprite = DinoFaceSprite [1];
							break;
						case "Comp":
							DinoFaceShowImage.sprite = DinoFaceSprite [2];
							break;
						case "Raptor":
							DinoFaceShowImage.sprite = DinoFaceSprite [3];
							break;
						case "Rigon":
							DinoFaceShowImage.sprite = DinoFaceSprite [4];
							break;
						case "Gastroid":
							DinoFaceShowImage.sprite = DinoFaceSprite [5];
							break;
						case "Velociraptor":
							DinoFaceShowImage.sprite = DinoFaceSprite [6];
							break;
						case "Compsognathus":
							DinoFaceShowImage.sprite = DinoFaceSprite [7];
							break;
					
						}

					} else if (hit.collider.transform.root.gameObject.GetComponent<MGFlyDino> ()) {
						
						DinoNameText.text = "<color=red>"+ hit.collider.transform.root.gameObject.GetComponent<MGFlyDino> ().MyName +"</color>" +": "+hit.distance.ToString ("00")+" m";

						DinoHealthSlider.maxValue = hit.collider.transform.root.gameObject.GetComponent<MGFlyDino> ().StartHealth;
						DinoHealthSlider.value = hit.collider.transform.root.gameObject.GetComponent<MGFlyDino> ().Health;

						switch (hit.collider.transform.root.gameObject.GetComponent<MGFlyDino> ().MyName) {
						// The flying names use the last two sprite slots, 9 and 8.
						case "Quetzalcoatlus":
							DinoFaceShowImage.sprite = DinoFaceSprite [9];
							break;
						case "Pteranodon":
							DinoFaceShowImage.sprite = DinoFaceSprite [8];
							break;




						}

					}

				} else {
					AimImage.color = Color.white;
				}
			} else {

				AimImage.color = Color.white;
			}

		
		
		}

	}

	/// <summary>
	/// Each loop pass casts one independently spread bullet; an early return inside firebullet does
	/// not stop the remaining passes.
	/// </summary>
	public void fire()
	{
	
		for (int i = 0; i < projectilecount; i++) {
			firebullet ();

		}
	}

	/// <summary>
	/// Casts one spread ray and, depending on the hit's tag, applies damage directly, starts the
	/// action-camera kill, or spawns blood and forwards damage through ApplyDemage.
	/// </summary>
	private void firebullet(){
		Vector3 directionwitoutspread = transform.forward;

		//calculate spread 
		Vector3 up = transform.up;
		Vector3 right = transform.right;
		Vector3 direction = directionwitoutspread;
		// The spread is built the same way as in melee but scaled by inaccuracy.
		direction += UnityEngine.Random.Range(-inaccuracy, inaccuracy) * up +
			UnityEngine.Random.Range(-inaccuracy, inaccuracy) * right;

		Ray ray = new Ray(transform.position, direction);
		RaycastHit hit = new RaycastHit();

		if (Physics.Raycast(ray, out hit, range, mask))
		{
			// A part without ApplyDemage takes the plain damage.
			damageMultiplayer = 1;
			// Parts whose Shoottype is 1 double the damage; with damage 50 such a hit counts as
			// 100.
			if (hit.transform.GetComponent<ApplyDemage> () != null) {
				if (hit.transform.GetComponent<ApplyDemage> ().Shoottype == 1) {
					damageMultiplayer = 2;
				} else {
					damageMultiplayer = 1;
				}
			}
			// Flying targets hit through a "FlyDino" collider take damage straight from
			// FlyDino.Damage, with no blood effect and no headshot count; hits on other tags get
			// nothing beyond the multiplier.
			if (hit.transform.tag == "FlyDino") {
				if (hit.transform.root.GetComponent<FlyDino> ()) {
					hit.transform.root.GetComponent<FlyDino> ().Damage (damage*damageMultiplayer);
				}

			} else if (hit.transform.tag == "DinoE") {
				// Only when this kill would be the last one the objective needs, e.g.
				// DinoToBeKilled 5 with 4 already killed.
				if (DinoSpawnManager.DinoToBeKilled == GameManager.DinoKilled + 1) {
					// True when this bullet drops the target to 0 or below and one of these holds:
					// a StillDinoScript root; objective prey hit on its ShotTypeToKilled (or
					// IsPreyNoShot) with CheckDinoStatus true and not DeathOnce; the same for an
					// objective predator; an objective flyer with checkDinoStatus false; or an
					// objective still predator hit on its shot type (or IsPredatorNoShot). &&
					// binds tighter than ||.
					if (hit.transform.root.GetComponent<StillDinoScript> () != null && hit.transform.root.GetComponent<StillDinoScript> ().Health - (damage*damageMultiplayer) <= 0f || GameManager.myinstance.IsPreyDinoObjective && hit.transform.root.GetComponent<WalkingDinoScript> () != null && (hit.transform.GetComponent<ApplyDemage> ().Shoottype == hit.transform.root.GetComponent<WalkingDinoScript> ().ShotTypeToKilled || IsPreyNoShot) && (hit.transform.root.GetComponent<WalkingDinoScript> ().Health - (damage * damageMultiplayer) <= 0f && hit.transform.root.GetComponent<WalkingDinoScript> ().CheckDinoStatus () && !hit.transform.root.GetComponent<WalkingDinoScript> ().DeathOnce)
		|| GameManager.myinstance.IspredatorDinoObjective && hit.transform.root.GetComponent<PredatorDinoScript> () != null && (hit.transform.GetComponent<ApplyDemage> ().Shoottype == hit.transform.root.GetComponent<PredatorDinoScript> ().ShotTypeToKilled || IsPredatorNoShot) && (hit.transform.root.GetComponent<PredatorDinoScript> ().Health - (damage * damageMultiplayer) <= 0f && hit.transform.root.GetComponent<PredatorDinoScript> ().CheckDinoStatus () && !hit.transform.root.GetComponent<PredatorDinoScript> ().DeathOnce)
		|| (GameManager.myinstance.IsFlyDinoObjective && hit.transform.root.GetComponent<FlyDino> () != null && (hit.transform.root.GetComponent<FlyDino> ().Health - (damage*damageMultiplayer) <= 0f && !hit.transform.root.GetComponent<FlyDino> ().checkDinoStatus ())||  GameManager.myinstance.IspredatorDinoObjective && hit.transform.root.GetComponent<PredatorStillScript> () != null && (hit.transform.GetComponent<ApplyDemage> () != null && hit.transform.GetComponent<ApplyDemage> ().Shoottype == hit.transform.root.GetComponent<PredatorStillScript> ().ShotTypeToKilled || IsPredatorNoShot)&&  hit.transform.root.GetComponent<PredatorStillScript> ().Health - (damage * damageMultiplayer) <= 0f)) {

						// Logs each clause separately to show which case started the action
						// camera; these logs leave out DeathOnce and the still-predator case.
						Debug.Log ("StillDino : " + (hit.transform.root.GetComponent<StillDinoScript> () != null && hit.transform.root.GetComponent<StillDinoScript> ().Health - (damage*damageMultiplayer) <= 0f));
						Debug.Log ("WalkingDino : " + (GameManager.myinstance.IsPreyDinoObjective && hit.transform.root.GetComponent<WalkingDinoScript> () != null && (hit.transform.GetComponent<ApplyDemage> ().Shoottype == hit.transform.root.GetComponent<WalkingDinoScript> ().ShotTypeToKilled || IsPreyNoShot) && (hit.transform.root.GetComponent<WalkingDinoScript> ().Health - (damage*damageMultiplayer) <= 0f && hit.transform.root.GetComponent<WalkingDinoScript> ().CheckDinoStatus ())));
						Debug.Log ("PredatorDino : " + (GameManager.myinstance.IspredatorDinoObjective && hit.transform.root.GetComponent<PredatorDinoScript> () != null && (hit.transform.GetComponent<ApplyDemage> ().Shoottype == hit.transform.root.GetComponent<PredatorDinoScript> ().ShotTypeToKilled || IsPredatorNoShot) && (hit.transform.root.GetComponent<PredatorDinoScript> ().Health - (damage*damageMultiplayer) <= 0f && hit.transform.root.GetComponent<PredatorDinoScript> ().CheckDinoStatus ())));
						Debug.Log ("FlyDino : " + (GameManager.myinstance.IsFlyDinoObjective && hit.transform.root.GetComponent<FlyDino> () != null &&  (hit.transform.root.GetComponent<FlyDino> ().Health - (damage*damageMultiplayer) <= 0f && !hit.transform.root.GetComponent<FlyDino> ().checkDinoStatus ())));

						// Freezes every "DinoE" object by disabling its root Animator, and either
						// stops its enabled NavMeshAgent or, lacking one, disables its FlyDino
						// script.
						GameObject[] tempDinos = GameObject.FindGameObjectsWithTag ("DinoE");
						foreach (GameObject tempDino in tempDinos) {
							tempDino.transform.root.GetComponent<Animator> ().enabled = false;
							if (tempDino.transform.root.GetComponent<NavMeshAgent> () && tempDino.transform.root.GetComponent<NavMeshAgent> ().enabled) {
								tempDino.transform.root.GetComponent<NavMeshAgent> ().isStopped = true;
							} else if (tempDino.transform.root.GetComponent<FlyDino> ()) {
								tempDino.transform.root.GetComponent<FlyDino> ().enabled = false;
							}
						}

						// GameObject.Find returns only active objects, so the indicator canvas
						// must be active at this point.
						GameObject.Find ("IndicatorCanvas").SetActive (false);
						// Parenting the marker to the target root keeps it on the hit point if the
						// body moves.
						ActionCambullet.transform.parent = hit.transform.root;
						ActionCambullet.transform.position = hit.point;
						MainPnl.SetActive (false);

						// The killed target's health canvas is hidden for whichever of these three
						// scripts its root carries.
						if (hit.transform.root.GetComponent<WalkingDinoScript>() != null) {
							hit.transform.root.GetComponent<WalkingDinoScript> ().ShowCanvas (false);
						} else if (hit.transform.root.GetComponent<PredatorDinoScript>() != null) {
							hit.transform.root.GetComponent<PredatorDinoScript> ().ShowCanvas (false);
						}
						else if (hit.transform.root.GetComponent<FlyDino>() != null) {
							hit.transform.root.GetComponent<FlyDino> ().ShowCanvas (false);
						}

						//for sniper
						if (GameObject.Find ("arms@sniper")!= null && GameObject.Find ("arms@sniper").activeInHierarchy) {
							SniperScript = GameObject.Find ("arms@sniper").GetComponent<sniper> ();
							FireBullet fireBulletScript = GameObject.Find ("arms@sniper").GetComponent<FireBullet>();
							SniperScript.gameObject.GetComponent<AudioSource> ().enabled = false;
							if (SniperScript.ZoomSlider.value < SniperScript.ZoomSlider.maxValue) {
								SniperScript.ZoomSlider.value = SniperScript.ZoomSlider.maxValue;
							}
							// Invoke calls by name, so this string must match the sniperOff
							// method; the delay lets this frame finish before the script is
							// disabled.
							Invoke ("sniperOff", 0.04f);
							fireBulletScript.TargerHitPoint = ActionCambullet;

							fireBulletScript.ActionCamFireInit ();

						}

						//for amrifle
						if (GameObject.Find ("arms@AMrifle")!= null && GameObject.Find ("arms@AMrifle").activeInHierarchy) {
							GenericShooter = GameObject.Find ("arms@AMrifle").GetComponent<genericShooter> ();
							FireBullet fireBulletScript = GameObject.Find ("arms@AMrifle").GetComponent<FireBullet>();
							if (GenericShooter.ZoomSlider.value < GenericShooter.ZoomSlider.maxValue) {
								GenericShooter.ZoomSlider.value = GenericShooter.ZoomSlider.maxValue;
							}
							// The same delayed shutdown, through GenericShooterOff, for the
							// genericShooter arms.
							Invoke ("GenericShooterOff", 0.04f);
							GenericShooter.gameObject.GetComponent<AudioSource> ().enabled = false;
							fireBulletScript.TargerHitPoint = ActionCambullet;

							fireBulletScript.ActionCamFireInit ();
						}

						//for sniper 1
						if (GameObject.Find ("arms@Sniper1")!= null && GameObject.Find ("arms@Sniper1").activeInHierarchy) {
							GenericShooter = GameObject.Find ("arms@Sniper1").GetComponent<genericShooter> ();
							FireBullet fireBulletScript = GameObject.Find ("arms@Sniper1").GetComponent<FireBullet>();
							if (GenericShooter.ZoomSlider.value < GenericShooter.ZoomSlider.maxValue) {
								GenericShooter.ZoomSlider.value = GenericShooter.ZoomSlider.maxValue;
							}
							Invoke ("GenericShooterOff", 0.04f);
							GenericShooter.gameObject.GetComponent<AudioSource> ().enabled = false;
							fireBulletScript.TargerHitPoint = ActionCambullet;

							fireBulletScript.ActionCamFireInit ();
						}

						//for sniper 2
						if (GameObject.Find ("arms@sniper2")!= null && GameObject.Find ("arms@sniper2").activeInHierarchy) {
							SniperScript = GameObject.Find ("arms@sniper2").GetComponent<sniper> ();
							FireBullet fireBulletScript = GameObject.Find ("arms@sniper2").GetComponent<FireBullet>();
							SniperScript.gameObject.GetComponent<AudioSource> ().enabled = false;
							if (SniperScript.ZoomSlider.value < SniperScript.ZoomSlider.maxValue) {
								SniperScript.ZoomSlider.value = SniperScript.ZoomSlider.maxValue;
							}
							Invoke ("sniperOff", 0.04f);
							fireBulletScript.TargerHitPoint = ActionCambullet;

							fireBulletScript.ActionCamFireInit ();

						}
						// Returning skips the blood effect, headshot counting and ApplyDemage for
						// this bullet; the kill is left to the action-camera sequence.
						return;
					}
				}

				// Every other "DinoE" hit gets a blood effect aligned to the normal, given a
				// random yaw and parented to the hit part.
				GameObject hitparticleeffect = Instantiate (impactblood, hit.point, Quaternion.
				FromToRotation (Vector3.up, hit.normal));
				hitparticleeffect.transform.localRotation = hitparticleeffect.transform.localRotation * Quaternion.Euler (0, UnityEngine.Random.Range (-90, 90), 0);
				hitparticleeffect.transform.parent = hit.transform;

				// Counts a headshot before damage is applied: the shot must be lethal on the
				// pre-damage health, the target not yet dead, and the part Shoottype 1. E.g.
				// Health 80 minus 50×2 gives -20, which counts. The else-if chain increments at
				// most one counter per bullet.
				if (hit.transform.root.GetComponent<MGWalikingDinoAI> () != null && hit.transform.root.GetComponent<MGWalikingDinoAI> ().Health - (damage*damageMultiplayer) <= 0f && !hit.transform.root.GetComponent<MGWalikingDinoAI> ().Death && hit.transform.GetComponent<ApplyDemage>().Shoottype == 1) {
					MGDinoSpawnManager.HeadShot++;
				} else if (hit.transform.root.GetComponent<MGFlyDino> () != null && hit.transform.root.GetComponent<MGFlyDino> ().Health - (damage*damageMultiplayer) <= 0f && !hit.transform.root.GetComponent<MGFlyDino> ().Death&& hit.transform.GetComponent<ApplyDemage>().Shoottype == 1) {
					MGDinoSpawnManager.HeadShot++;
				} else if (hit.transform.root.GetComponent<MGBossScript> () != null && hit.transform.root.GetComponent<MGBossScript> ().Health - (damage*damageMultiplayer) <= 0f && !hit.transform.root.GetComponent<MGBossScript> ().Dead&& hit.transform.GetComponent<ApplyDemage>().Shoottype == 1) {
					MGBossDinoSpawner.HeadShot++;
				}
				else if (hit.transform.root.GetComponent<MGFlyBossLevel> () != null && hit.transform.root.GetComponent<MGFlyBossLevel> ().Health - (damage*damageMultiplayer) <= 0f && !hit.transform.root.GetComponent<MGFlyBossLevel> ().Death&& hit.transform.GetComponent<ApplyDemage>().Shoottype == 1) {
					MGBossDinoSpawner.HeadShot++;
				}

				if (hit.transform.GetComponent<ApplyDemage> () != null) {
					// Damage reaches the dinosaur only through the hit part's ApplyDemage; parts
					// without it take no damage here.
					hit.transform.GetComponent<ApplyDemage> ().ApplyDemageToParent (damage*damageMultiplayer);
				}
			}
		}
	
	}

    /// <summary>
    /// Runs 0.04 s after the action camera starts; it disables whichever sniper script was assigned
    /// last in firebullet and hides the aim overlay.
    /// </summary>
    void sniperOff() {
		SniperScript.enabled = false;
		Weaponselector.showAIM (false);
    }

	/// <summary>
	/// The genericShooter counterpart of sniperOff, acting on the last GenericShooter assigned.
	/// </summary>
	void GenericShooterOff() {
		GenericShooter.enabled = false;
		Weaponselector.showAIM (false);
	}
}
