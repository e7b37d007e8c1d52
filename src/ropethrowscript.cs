/*
 * Drives a player's rope and melee grab, and scores kills in PlayerPrefs. Each frame Update polls
 * keys: K calls RayShoot, which puts a tagged target into centerHit and sets pullnear. Update then
 * reels that target toward the rope anchor gb, replaces people with ragdoll prefabs once they are
 * within a per-tag catch distance, and switches to cancelpull, which keeps the catch on the rope
 * until Alpha1 or Alpha2 releases it. Alpha2 casts a short melee ray into superrays, and supers,
 * jussgo and the objecthit block then fling the struck body. Kills raises the crimeRate pref, and
 * Start, OnDestroy and OnApplicationQuit reset the coin pref.
 */
using UnityEngine;
using UnityEngine.UI;

public class ropethrowscript : MonoBehaviour {

	public AudioClip death;

	/// <summary>
	/// Number of rays RayShoot may cast per throw. With 1, Update eases the spread in
	/// currentRecoilrope toward 0; with any other value it eases the spread toward 0.025, so later
	/// rays scatter more.
	/// </summary>
	public int rayscount=1;

	/// <summary>
	/// Ragdoll spawned by the person branches of the objecthit block. While justgo is set, Update
	/// pushes it along neck's up and forward axes every frame. jussgo forgets it without destroying
	/// it.
	/// </summary>
	private GameObject hitObject;
	/// <summary>
	/// Result of the melee ray. It is written only on frames where Alpha2 is held, so supers, which
	/// runs 0.15 s later, and the objecthit logic read the hit from the latest strike.
	/// </summary>
	public RaycastHit superrays;
	public bool takeoff;
	public bool goathit;
	public bool objecthit;
	/// <summary>
	/// True from supers until jussgo, about 2.05 s later (2.2 minus 0.15). While it is set, Update
	/// flings both superrays' rigidbody and hitObject on every frame.
	/// </summary>
	public bool justgo;
	public bool superhit;
	/// <summary>
	/// Body that the melee aftermath acts on. Alpha2 sets it from superrays, FixedUpdate overwrites
	/// it with any tagged collider within 1.7 units ahead, and destoryobject clears it one second
	/// after an objecthit reset. Whichever of these wrote last wins.
	/// </summary>
	public GameObject pulledObject;
	/// <summary>
	/// Origin of the melee ray. The ray runs along this object's local back axis, not its forward
	/// axis.
	/// </summary>
	public GameObject empty;
	/// <summary>
	/// Prefab instantiated by clrpolice before it removes the police.
	/// </summary>
	public GameObject ads;
	public Animator plani;
	/// <summary>
	/// Player component that supplies the camera (cam) for both rope and near-range rays, and the
	/// fly flags (flynow, flyend) that choose the camera distance and ragdoll gravity during a
	/// hold.
	/// </summary>
	public PlayerBehaviour pbb;
	/// <summary>
	/// Carrier of the rope LineRenderer. Point 0 tracks gb and point 1 tracks the target. Its
	/// enabled flag also serves as the busy test that keeps K from casting again while a rope is
	/// out.
	/// </summary>
	public GameObject gb;
	/// <summary>
	/// Its up and forward axes set the direction in which melee-struck bodies and freshly spawned
	/// melee ragdolls are pushed.
	/// </summary>
	public GameObject neck;
	public int length;
	/// <summary>
	/// Straight-line distance from this transform to the rope's hit point. RayShoot compares it
	/// with 30 for people and parked vehicles and with 50 for moving cars, police cars and bikes.
	/// </summary>
	private float throwDistance;
	public bool nowtravel;
	/// <summary>
	/// Raised by RayShoot and cleared by lookfal 0.2 s after a K cast.
	/// </summary>
	public bool lookonce;
	/// <summary>
	/// Set by RayShoot when the rope lands on a tagged target in range. While it is set, Update
	/// reels that target in. Reaching the tag's catch distance clears it and sets cancelpull in the
	/// same frame.
	/// </summary>
	public bool pullnear;
	/// <summary>
	/// Hold phase after a catch. On each frame the caught object or its ragdoll bone is tied to the
	/// rope and drawn toward gb, until Alpha1 or Alpha2 clears this flag.
	/// </summary>
	public bool cancelpull;
	/// <summary>
	/// Gate that lets the objecthit block turn one civilian into a ragdoll per cycle. Start arms
	/// it, the spawn disarms it, and stopObjecthit re-arms it.
	/// </summary>
	public bool ragdollcreated;
	/// <summary>
	/// Once true, rotationApplyNear stops turning the target. leanoff sets it 0.3 s after the first
	/// call.
	/// </summary>
	public bool lean;
	/// <summary>
	/// Gate for rotationApplyNearState. nearoff sets it 0.5 s after the first call.
	/// </summary>
	public bool near;
	/// <summary>
	/// Police counterpart of ragdollcreated. It is armed in Start and re-armed by
	/// stopPoliceObjecthit.
	/// </summary>
	public bool policeragdollcreated;
	/// <summary>
	/// Set by every Kills call. Nothing in this class clears it.
	/// </summary>
	public bool killState;
	/// <summary>
	/// While crimeRate stays above 1, Update clears this on every frame and queues Police, which
	/// sets it again 0.1 s later.
	/// </summary>
	public bool policeState;
	/// <summary>
	/// Radius of the random offset that RayShoot adds to the camera direction. Update eases it
	/// toward 0 or 0.025 depending on rayscount.
	/// </summary>
	public float currentRecoilrope;
	public float horiz;
	public float verti;
	public float vehicleMass;
	/// <summary>
	/// Cleared whenever a pull reaches its catch distance. Nothing in this class sets it.
	/// </summary>
	public bool equipped;

	public bool wallhit;
	public bool inair;
	public bool shoot;

	private int groundcheck;

	/// <summary>
	/// Hit point of the latest ray RayShoot processed. On acceptance it becomes rope point 1, which
	/// the first frame of the pull measures against.
	/// </summary>
	Vector3 tgpos;

	/// <summary>
	/// Random offset for the current ray in RayShoot. It is scaled by the ray index from the second
	/// ray on.
	/// </summary>
	Vector3 _recoil;

	/// <summary>
	/// Result of the Linecast from gb toward the hit. RayShoot checks only whether it touched
	/// anything.
	/// </summary>
	RaycastHit hit;

	/// <summary>
	/// The rope target. Every ray RayShoot casts overwrites it, so after an unsuccessful loop it
	/// holds the last ray's result. The pull, hold and Alpha1 release blocks in Update all choose
	/// their branch by its tag.
	/// </summary>
	RaycastHit centerHit;

	RaycastHit shoothit;

	RaycastHit attackhit;

	/// <summary>
	/// Bone of the civilian ragdoll that the rope holds during cancelpull. It is reached by a fixed
	/// child path that differs per prefab.
	/// </summary>
	public GameObject rgdobject;

	/// <summary>
	/// Latest civilian ragdoll instance. Its rigidbodies get their gravity switched during the
	/// hold, destroyHuman destroys it after 150 s, and Alpha1's fallback branch forgets it.
	/// </summary>
	public GameObject ragdollobject;

	/// <summary>
	/// Prefab spawned in place of a police officer, both by the rope and by the melee.
	/// </summary>
	public GameObject policeragdoll;

	/// <summary>
	/// Bone of the police ragdoll that the rope holds during cancelpull. It is the ragdoll's first
	/// child.
	/// </summary>
	public GameObject policergdobject;

	/// <summary>
	/// Latest police ragdoll instance from a rope catch. The hold phase and destroyPolice use it.
	/// </summary>
	public GameObject policeragdollobject;

	/// <summary>
	/// Ragdoll prefabs by target. Indexes 0 to 4 serve tags 1 to 5, 5 serves Human and 6 serves
	/// girl. Bike riders reuse 2, 3 and 4 for yellow, red and black. The array needs at least seven
	/// entries.
	/// </summary>
	public GameObject[] ragdoll;

	/// <summary>
	/// Set once in Start from the spawn position, raised 0.2 units and moved 0.2 units along world
	/// z.
	/// </summary>
	public Vector3 offset;

	public int killCount;

	public GameObject policeCar;

	public GameObject policeCarPosition;

	public GameObject deathAudio;

	/// <summary>
	/// Death sounds. Index 1 plays for girl targets and index 0 for the other kills here, so at
	/// least two sources are needed.
	/// </summary>
	public AudioSource[] die;

	public GameObject go;

	public static bool blast;

	public bool destroyed;

	/// <summary>
	/// Static handle to the instance whose Start ran last.
	/// </summary>
	public static ropethrowscript ropethrow;


	void Start()
	{
		offset = new Vector3 (transform.position.x, transform.position.y + 0.2f, transform.position.z + 0.2f);
		// Each new instance overwrites the handle, so only the last one started can be reached
		// through it.
		ropethrow = this;
		// Arms both ragdoll gates so that the first melee kill of each kind can spawn a body.
		ragdollcreated = true;
		policeragdollcreated = true;
		// Coins restart at 0 with every instance. Catches, takedowns and melee kills add to this
		// pref.
		PlayerPrefs.SetInt ("GameCoins", 0);

	}

	/// <summary>
	/// Kill paths call this to raise crimeRate through Kills. It adds no behaviour of its own.
	/// </summary>
	public void Call_Fun()
	{

		Kills ();

	}

	void Update()
	{
		// From 0, crimeRate needs about 20 kills at 0.05 each to pass 1. After that this branch
		// runs on every frame, clearing policeState and queueing another Police call each time.
		if (PlayerPrefs.GetFloat ("crimeRate") > 1) {
			policeState = false;

			Invoke ("Police", 0.1f);
		}


		// Example: with rayscount 3 and a spread of 0, one frame gives Lerp(0, 0.025, 0.03) =
		// 0.00075. The factor is not scaled by deltaTime, so the easing speed depends on frame
		// rate.
		if (rayscount == 1) {
			currentRecoilrope = Mathf.Lerp (currentRecoilrope, 0, 0.02f);
		} else {
			currentRecoilrope = Mathf.Lerp (currentRecoilrope, 0.025f, 0.03f);
		}


		// K only casts while the rope is not drawn. A rope in the pull or hold phase therefore
		// blocks new casts until Alpha1 or Alpha2 disables the line.
		if (CFInput.GetKey (KeyCode.K)) {
			if (!gb.GetComponent<LineRenderer>().enabled) {
				
				RayShoot ();
				Invoke ("lookfal", 0.2f);
			}

		}


		// Melee fling. Lerp(p, p + v, t) equals p + t·v, so on each frame a non-person body moves
		// 0.13 units along neck.up and then 0.5 along neck.forward. The body must still have a
		// Rigidbody for this to run.
		if (justgo && superrays.transform != null && superrays.transform.gameObject.GetComponent<Rigidbody> () != null) {

			// Person tags 1 to 5 and girl travel more slowly, at 0.15 up and 0.251 forward per
			// frame, and spin faster.
			if (superrays.transform.tag != "1" && superrays.transform.tag != "2" && superrays.transform.tag != "3" && superrays.transform.tag != "4" && superrays.transform.tag != "5" && superrays.transform.tag !="girl") {
				superrays.transform.position = Vector3.Lerp (superrays.transform.position, superrays.transform.position + neck.transform.up, 0.13f);
				superrays.transform.position = Vector3.Lerp(superrays.transform.position,superrays.transform.position + neck.transform.forward,0.5f);
				// Rotate takes degrees, while rotation.x, y and z are quaternion components
				// between -1 and 1. The turn here is therefore between 0 and 2 degrees per axis
				// per frame.
				superrays.transform.Rotate (superrays.transform.rotation.x + 1f, superrays.transform.rotation.y + 1f, superrays.transform.rotation.z + 1f);

			} else {
				superrays.transform.position = Vector3.Lerp (superrays.transform.position, superrays.transform.position + neck.transform.up, 0.15f);
				superrays.transform.position = Vector3.Lerp(superrays.transform.position,superrays.transform.position + neck.transform.forward,0.251f);
				superrays.transform.Rotate (superrays.transform.rotation.x + 3f, superrays.transform.rotation.y + 3f, superrays.transform.rotation.z + 3f);
			}

		}


		// The ragdoll spawned by the objecthit block gets the same push. Both this block and the
		// one above can act in the same frame.
		if (justgo && hitObject != null) {


			hitObject.transform.position = Vector3.Lerp(hitObject.transform.position,hitObject.transform.position + neck.transform.forward,0.251f);
			hitObject.transform.position = Vector3.Lerp(hitObject.transform.position, hitObject.transform.position + neck.transform.up, 0.13f);
			hitObject.transform.Rotate (hitObject.transform.rotation.x + 3f, hitObject.transform.rotation.y + 3f, hitObject.transform.rotation.z + 3f);

		}


		// Pull phase. In each branch the rope start moves to gb and the target is reeled in until
		// the two rope points are within the tag's catch distance. The distances are 12 for tags 1
		// to 5 and Human, 17 for girl, 8 for police, 10 for Vehicle, 30 for StationaryVehicle and
		// 50 for moving cars and bikes.
		if (pullnear) {

			// These are separate ifs rather than else-ifs, but a transform has one tag, so at most
			// one branch runs. RayShoot sets pullnear only after a hit, so centerHit.transform is
			// set here.
			if (centerHit.transform.tag == "1") {

				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				// Point 1 still holds last frame's target position, or tgpos on the first frame,
				// so the catch is decided on the position from one frame earlier.
				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 12f) {
					// Catch: end the pull, drop equipped, start the hold phase, and replace the
					// person with a ragdoll placed 1 unit above it with the same rotation.
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();

					ragdollobject = Instantiate (ragdoll [0].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
	

					// Child path to the bone that the rope will hold. It must match the hierarchy
					// of ragdoll[0], or GetChild throws.
					rgdobject = ragdollobject.transform.GetChild (0).GetChild (0).gameObject;
					Call_Fun ();
					// Each civilian caught by the rope pays 10 coins.
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 10);
					gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
					// Lerp by 5·deltaTime. At 60 fps that closes about 8% of the gap to gb on this
					// frame.
					rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
					rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);


				}else {

					// Reel step: the target rises 0.2 units, the rope end follows it, and it then
					// moves 1.5·deltaTime of the remaining way to gb. At 60 fps that is about 2.5%
					// of the gap per frame.
					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.2f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					// Adds about 0.2 degrees plus the quaternion component to each axis per frame.
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);

				}


			}



			// Same catch and reel as tag 1, using ragdoll[1] and a four-level bone path. Here the
			// coins and Call_Fun come after the bone is placed, which leaves the outcome the same.
			if (centerHit.transform.tag == "2") {

			

				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 12f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();

					ragdollobject = Instantiate (ragdoll [1].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
					rgdobject = ragdollobject.transform.GetChild (1).GetChild (0).GetChild(0).GetChild(0).gameObject;
					gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
					rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
					rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);
					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 10);

				}else {

					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.2f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);

				}


			}




			// Tag 3 uses ragdoll[2] and a bone under the fourth child.
			if (centerHit.transform.tag == "3") {

				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 12f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();

					ragdollobject = Instantiate (ragdoll [2].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
					rgdobject = ragdollobject.transform.GetChild (3).GetChild (0).GetChild(0) .GetChild(0).gameObject;
					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 10);
					gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
					rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
					rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);

	
				}else {

					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.2f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);

				}


			}
			// Tag 4 uses ragdoll[3] with the same bone path as tag 3.
			if (centerHit.transform.tag == "4") {

				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 12f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();

					ragdollobject = Instantiate (ragdoll [3].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
					rgdobject = ragdollobject.transform.GetChild (3).GetChild (0) .GetChild (0).GetChild (0).gameObject;
					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 10);

					gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
					rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
					rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);

				}else {

					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.2f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);

				}


			}
			// Tag 5 uses ragdoll[4], with its bone under the second child.
			if (centerHit.transform.tag == "5") {

				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 12f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();

					ragdollobject = Instantiate (ragdoll [4].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
					rgdobject = ragdollobject.transform.GetChild (1).GetChild (0) .GetChild (0).GetChild (0).gameObject;
					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 10);
					gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
					rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
					rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);

				}else {

					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.2f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);

				}


			}

			// girl sets rope point 1 to the current target before measuring, so its wider 17-unit
			// catch uses this frame's position. It plays die[1] and spawns ragdoll[6], whose bone
			// is its second child.
			if (centerHit.transform.tag == "girl") {

				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

				gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);

				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 17f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [1].Play ();

					ragdollobject = Instantiate (ragdoll [6].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
					rgdobject = ragdollobject.transform.GetChild(1).gameObject;
					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 10);

					gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
					rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
					rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);

				}else {

					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.2f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);

				}


			}


			// Human uses ragdoll[5], with its bone two levels under the third child.
			if (centerHit.transform.tag == "Human") {

				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);


				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 12f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();

					ragdollobject = Instantiate (ragdoll [5].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
					rgdobject = ragdollobject.transform.GetChild (2).GetChild (0).gameObject;
	
					gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 10);
					Call_Fun ();
					rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
					rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);

				}else {

					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.2f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);

				}


			}



			// A police target is caught closer, at 8 units. It spawns the separate policeragdoll
			// into the police fields, which the hold phase reads, and pays 15 coins.
			if (centerHit.transform.tag == "police") {

				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);


				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 8f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();

					policeragdollobject = Instantiate (policeragdoll.gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
					policergdobject = policeragdollobject.transform.GetChild (0).gameObject;

					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 15);
					gb.GetComponent<LineRenderer> ().SetPosition (1, policergdobject.transform.position);
					policergdobject.transform.position = Vector3.Lerp (policergdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
					policergdobject.transform.Rotate (policergdobject.transform.rotation.x + 0.2f, policergdobject.transform.rotation.y + 0.2f, policergdobject.transform.rotation.z + 0.2f);
				}else {

					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.2f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);

				}
			}
			// A Vehicle caught within 10 units ends the pull without a ragdoll, coins or kill. The
			// car itself is then held by the Vehicle branch of cancelpull.
			if (centerHit.transform.tag == "Vehicle") {
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) < 10f) {

					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
				
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);


				} else {
					// Vehicles rise 0.26 units per reel frame, a little more than people.
					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.26f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);


				}
			}
			// StationaryVehicle measures before moving rope point 0, so it compares gb's position
			// from the last update with the stored hit point. The catch pays 20 coins and counts
			// no kill.
			if (centerHit.transform.tag == "StationaryVehicle") {
				

				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) <= 30f) {
					pullnear = false;
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 20);

					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);


				} else {
					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.26f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);
				

				}
			}

			// RayShoot accepted this car from under 50 units measured from this transform, while
			// this check measures from gb. The two distances differ by at most the gap between gb
			// and this transform, which decides whether the first frame already catches. A catch
			// counts a kill and pays 29 coins.
			if (centerHit.transform.tag == "MovingVehicle") {
				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) <= 50f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
				
					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 29);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);



					// The target must carry CarComponents. Only its driver is checked for null,
					// and a set driver object is deactivated but kept.
					if (centerHit.transform.gameObject.GetComponent<CarComponents> ().driver != null) {

						centerHit.transform.gameObject.GetComponent<CarComponents> ().driver.transform.gameObject.SetActive (false);	
					}


				} else {
					// The reel step for cars lifts 0.26 units and applies no spin.
					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.26f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

				}
			}

			// policeai follows the MovingVehicle rules exactly, including the 29 coins.
			if (centerHit.transform.tag == "policeai") {
				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) <= 50f) {

					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
					
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);

					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 29);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);



					if (centerHit.transform.gameObject.GetComponent<CarComponents> ().driver != null) {

						centerHit.transform.gameObject.GetComponent<CarComponents> ().driver.transform.gameObject.SetActive (false);	
					}


				} else {
					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.26f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
					
					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

				}
			}

			// Bikes: a catch pays 25 coins. When a rider is set, the catch stops driving, hides
			// and forgets the rider, and spawns a ragdoll for it, ragdoll[2] for yellow.
			if (centerHit.transform.tag == "yellow") {
				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) <= 50f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					Call_Fun ();
					die [0].Play ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 25);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);


					// Setting driver to null means a later catch of the same bike pays coins but
					// spawns no second ragdoll.
					if (centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver != null) {
						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driving = false;
						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver.transform.gameObject.SetActive (false);	

						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver = null;
						ragdollobject = Instantiate (ragdoll [2].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);

						rgdobject = ragdollobject.transform.GetChild (3).GetChild (0).GetChild (0) .GetChild (0).gameObject;
						gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
						rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
						rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);

					}

				} else {
					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.26f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

				}
			}
			// red spawns ragdoll[3] for its rider.
			if (centerHit.transform.tag == "red") {
				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) <= 50f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();
					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 25);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);


					if (centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver != null) {
						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driving = false;
						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver.transform.gameObject.SetActive (false);	

						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver = null;
						ragdollobject = Instantiate (ragdoll [3].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);

						rgdobject = ragdollobject.transform.GetChild (3).GetChild (0).GetChild (0) .GetChild (0).gameObject;
						gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
						rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
						rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);

					}

				} else {
					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.26f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

				}
			}
			// black spawns ragdoll[4], using the tag 5 bone path.
			if (centerHit.transform.tag == "black") {
				if (Vector3.Distance (gb.GetComponent<LineRenderer> ().GetPosition (0), gb.GetComponent<LineRenderer> ().GetPosition (1)) <= 50f) {
					pullnear = false;
					if (equipped) {
						equipped = false;
					}
					cancelpull = true;
					die [0].Play ();
					Call_Fun ();
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 25);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);


					if (centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver != null) {
						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driving = false;
						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver.transform.gameObject.SetActive (false);	

						centerHit.transform.gameObject.GetComponent<BikeComponents> ().driver = null;
						ragdollobject = Instantiate (ragdoll [4].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);

						rgdobject = ragdollobject.transform.GetChild (1).GetChild (0).GetChild (0) .GetChild (0).gameObject;
						gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
						rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 5 * Time.deltaTime);
						rgdobject.transform.Rotate (rgdobject.transform.rotation.x + 0.2f, rgdobject.transform.rotation.y + 0.2f, rgdobject.transform.rotation.z + 0.2f);

					}

				} else {
					centerHit.transform.position = new Vector3 (centerHit.transform.position.x, centerHit.transform.position.y + 0.26f, centerHit.transform.position.z);
					gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

					gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

				}
			}

		}
		// Hold phase. On each frame the rope is redrawn from gb to the caught object, which is
		// drawn toward gb. The camera's maxDistance is set per tag: 1.8 for parked and moving
		// cars, 6 for bikes, and 5 for Vehicle and people only while not flying.
		if (cancelpull) {
			if (centerHit.transform.tag == "Vehicle") {

				// Gravity on the caught body follows the player's fly state: off while flynow or
				// flyend is set, so the body hangs on the rope instead of falling, and on again after.
				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;


				}
				if (pbb.flynow || pbb.flyend) {
					// GetComponentsInChildren also returns the object's own Rigidbody, so the car
					// body switches along with its children.
					Component[] childs =  centerHit.transform.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				} else
			{
					Component[] childs =  centerHit.transform.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}
				// The line is re-enabled on every frame, which keeps the K cast blocked for as
				// long as the hold lasts.
				gb.GetComponent<LineRenderer> ().enabled = true;
			
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
				centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
			}

			// A parked car is drawn and spun only while it is more than 6 units from gb, so it
			// settles at about that distance.
			if (centerHit.transform.tag == "StationaryVehicle") {
				pbb.GetComponent<CameraBehaviour> ().maxDistance = 1.8f;
				gb.GetComponent<LineRenderer> ().enabled = true;
				
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
				if (Vector3.Distance (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0)) > 6f) {
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
					centerHit.transform.Rotate (centerHit.transform.rotation.x + 0.2f, centerHit.transform.rotation.y + 0.2f, centerHit.transform.rotation.z + 0.2f);
				}
			}
			// A moving car is halted on every frame by zeroing its AIVehicle speed and clearing
			// driving. It stops being drawn in at 8 units. The car must have both AIVehicle and
			// CarComponents.
			if (centerHit.transform.tag == "MovingVehicle") {
				pbb.GetComponent<CameraBehaviour> ().maxDistance = 1.8f;
				gb.GetComponent<LineRenderer> ().enabled = true;
				centerHit.transform.gameObject.GetComponent<AIVehicle> ().forwardSpeed = 0;
				if (centerHit.transform.gameObject.GetComponent<CarComponents> ().driving) {
					centerHit.transform.gameObject.GetComponent<CarComponents> ().driving = false;
				}
			
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
				if (Vector3.Distance (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0)) > 8f) {
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
				}
			}
			// A police car is held exactly like MovingVehicle.
			if (centerHit.transform.tag == "policeai") {
				pbb.GetComponent<CameraBehaviour> ().maxDistance = 1.8f;
				gb.GetComponent<LineRenderer> ().enabled = true;
				centerHit.transform.gameObject.GetComponent<AIVehicle> ().forwardSpeed = 0;
				if (centerHit.transform.gameObject.GetComponent<CarComponents> ().driving) {
					centerHit.transform.gameObject.GetComponent<CarComponents> ().driving = false;
				}
			
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
				if (Vector3.Distance (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0)) > 8f) {
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
				}
			}
			// Bikes also get the AIVehicle pull flag and a wider camera of 6. driving is cleared
			// only when a BikeControl is present, and BikeComponents must then exist too.
			if (centerHit.transform.tag == "yellow") {
				pbb.GetComponent<CameraBehaviour> ().maxDistance = 6f;
				gb.GetComponent<LineRenderer> ().enabled = true;
				centerHit.transform.gameObject.GetComponent<AIVehicle> ().pull = true;
				centerHit.transform.gameObject.GetComponent<AIVehicle> ().forwardSpeed = 0;
				if (centerHit.transform.gameObject.GetComponent<BikeControl> () != null) {

					centerHit.transform.GetComponent<BikeComponents> ().driving = false;
				}
		
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
				if (Vector3.Distance (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0)) > 8f) {
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
				}
			}
			if (centerHit.transform.tag == "red") {
				pbb.GetComponent<CameraBehaviour> ().maxDistance = 6f;
				gb.GetComponent<LineRenderer> ().enabled = true;
				centerHit.transform.gameObject.GetComponent<AIVehicle> ().pull = true;
				centerHit.transform.gameObject.GetComponent<AIVehicle> ().forwardSpeed = 0;
				if (centerHit.transform.gameObject.GetComponent<BikeControl> () != null) {

					centerHit.transform.GetComponent<BikeComponents> ().driving = false;
				}
			
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
				if (Vector3.Distance (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0)) > 8f) {
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
				}
			}
			if (centerHit.transform.tag == "black") {
				pbb.GetComponent<CameraBehaviour> ().maxDistance = 6f;
				gb.GetComponent<LineRenderer> ().enabled = true;
				centerHit.transform.gameObject.GetComponent<AIVehicle> ().pull = true;
				centerHit.transform.gameObject.GetComponent<AIVehicle> ().forwardSpeed = 0;
				if (centerHit.transform.gameObject.GetComponent<BikeControl> () != null) {

					centerHit.transform.GetComponent<BikeComponents> ().driving = false;
				}
			
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, centerHit.transform.position);
				if (Vector3.Distance (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0)) > 8f) {
					centerHit.transform.position = Vector3.Lerp (centerHit.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
				}
			}



			// People: their ragdoll follows the fly state just as the Vehicle body does, and its
			// bone hangs on the rope. ragdollobject must still reference the spawned ragdoll;
			// Alpha1's fallback branch nulls it, but that branch also clears cancelpull.
			if (centerHit.transform.tag == "1") {

				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;

					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}

				else if (pbb.flynow || pbb.flyend) {
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				}

				gb.GetComponent<LineRenderer> ().enabled = true;


				// The original is deactivated rather than destroyed, so centerHit.transform stays
				// valid for the tag checks on later frames.
				centerHit.collider.gameObject.SetActive(false);
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
				rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

			}

			// Tag 2 is held the same way as tag 1.
			if (centerHit.transform.tag == "2") {

				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;

					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}

				else if (pbb.flynow || pbb.flyend) {
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				}

				gb.GetComponent<LineRenderer> ().enabled = true;


				centerHit.collider.gameObject.SetActive(false);
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
				rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
			
			}

			// Tag 3 is held the same way as tag 1.
			if (centerHit.transform.tag == "3") {

				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}

				else if (pbb.flynow || pbb.flyend) {
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				}

				gb.GetComponent<LineRenderer> ().enabled = true;


				centerHit.collider.gameObject.SetActive(false);
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
				rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

			}
			// Tag 4 is held the same way as tag 1.
			if (centerHit.transform.tag == "4") {

				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}

				else if (pbb.flynow || pbb.flyend) {
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				}

				gb.GetComponent<LineRenderer> ().enabled = true;


				centerHit.collider.gameObject.SetActive(false);
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
				rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

			}
			// Tag 5 is held the same way as tag 1.
			if (centerHit.transform.tag == "5") {

				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}

				else if (pbb.flynow || pbb.flyend) {
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				}

				gb.GetComponent<LineRenderer> ().enabled = true;


				centerHit.collider.gameObject.SetActive(false);
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
				rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);
			}

			// girl is held the same way, using the ragdoll[6] instance.
			if (centerHit.transform.tag == "girl") {

				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}

				else if (pbb.flynow || pbb.flyend) {
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				}

				gb.GetComponent<LineRenderer> ().enabled = true;


				centerHit.collider.gameObject.SetActive(false);
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
				rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

			}
		

			// Human is held the same way, using the ragdoll[5] instance.
			if (centerHit.transform.tag == "Human") {
				 
				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;

					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}

				else if (pbb.flynow || pbb.flyend) {
					Component[] childs =  ragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				}

				gb.GetComponent<LineRenderer> ().enabled = true;

				centerHit.collider.gameObject.SetActive(false);
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);

				gb.GetComponent<LineRenderer> ().SetPosition (1, rgdobject.transform.position);
				rgdobject.transform.position = Vector3.Lerp (rgdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

			}


			// Police hold uses policeragdollobject and policergdobject in place of the civilian
			// fields.
			if (centerHit.transform.tag == "police") {

				if (!pbb.flynow && !pbb.flyend) {
					pbb.GetComponent<CameraBehaviour> ().maxDistance = 5f;


					Component[] childs =  policeragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = true;
					}

				}

				else if (pbb.flynow || pbb.flyend) {
					Component[] childs =  policeragdollobject.GetComponentsInChildren(typeof(Rigidbody));
					foreach (Rigidbody child in childs)

					{
						child.useGravity = false;
					}

				}

				gb.GetComponent<LineRenderer> ().enabled = true;

				centerHit.collider.gameObject.SetActive(false);
				gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
				gb.GetComponent<LineRenderer> ().SetPosition (1, policergdobject.transform.position);
				policergdobject.transform.position = Vector3.Lerp (policergdobject.transform.position, gb.GetComponent<LineRenderer> ().GetPosition (0), 1.5f * Time.deltaTime);

			}

		}
		else if (!pbb.flyend)
		{
			// Outside the hold, unless flyend is set, the camera distance goes back to 2. Lerp
			// with t = 1 returns the target value directly.
			pbb.GetComponent<CameraBehaviour> ().maxDistance = Mathf.Lerp (pbb.cameraBehaviour.maxDistance, 2f, 1f);
		}



		// Alpha2: melee strike. On every frame the key is held, the attack state plays and a
		// 4-unit ray is cast from empty along its back axis.
		if (CFInput.GetKey (KeyCode.Alpha2)) {
			
			plani.Play ("attack");
			Vector3 forward = empty.transform.TransformDirection (Vector3.back);

			// Debug line only, and it covers just the first 2 units of the 4-unit ray.
			Debug.DrawRay (empty.transform.position, forward * 2, Color.green);

			superhit = Physics.Raycast (empty.transform.position, forward, out superrays, 4f);



			// A throwable hit is a rigidbody that is not named Player and not tagged Bone or
			// Street. supers starts the fling 0.15 s later and jussgo ends it 2.2 s after the
			// press. Holding the key queues both again on every frame.
			if (superhit && (superrays.transform.GetComponent<Rigidbody> () != null) && superrays.transform.name != "Player" && superrays.transform.tag != "Bone" && superrays.transform.tag != "Street") { 
				Invoke ("supers", 0.15f);
				Invoke ("jussgo", 2.2f);
				objecthit = true;
				pulledObject = superrays.transform.gameObject;
			

			}

			// Every branch below drops the rope and clears both rope phases, so striking anything
			// at all also releases the rope.
			if (superrays.transform != null) {
				// MovingVehicle is tested in its own if, so it also reaches the final else below,
				// which only drops the rope again. Removing a set driver pays 35 coins once,
				// because driver is then nulled.
				if (superrays.transform.tag == "MovingVehicle") {
					gb.GetComponent<LineRenderer> ().enabled = false;

					pullnear = false;
					cancelpull = false;

					// Halts the car but leaves its AIVehicle component enabled.
					superrays.transform.GetComponent<AIVehicle> ().forwardSpeed = 0f;
					if (superrays.transform.gameObject.GetComponent<CarComponents> ().driver != null) {
						superrays.transform.gameObject.GetComponent<CarComponents> ().driver.gameObject.SetActive (false);
						superrays.transform.gameObject.GetComponent<CarComponents> ().driver =null;
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 35);
					}

				}


				// A police car has polisechasescript switched off instead of its speed zeroed. It
				// then loses its driver for 35 coins in the same way.
				if (superrays.transform.tag == "policeai") {
					gb.GetComponent<LineRenderer> ().enabled = false;
			
					pullnear = false;
					cancelpull = false;

					superrays.transform.GetComponent<polisechasescript>().enabled =false;
					if (superrays.transform.gameObject.GetComponent<CarComponents> ().driver != null) {
						superrays.transform.gameObject.GetComponent<CarComponents> ().driver.gameObject.SetActive (false);
						superrays.transform.gameObject.GetComponent<CarComponents> ().driver =null;
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 35);

					}
				}
				else if (superrays.transform.tag == "yellow") {

					// yellow sets the AIVehicle pull flag but keeps its speed. red and black also
					// zero forwardSpeed. In all three, a set rider is hidden and forgotten, die[0]
					// plays, 20 coins are paid and a ragdoll is placed 1 unit above the bike.
					gb.GetComponent<LineRenderer> ().enabled = false;

					pullnear = false;
					cancelpull = false;
					superrays.transform.GetComponent<AIVehicle> ().pull = true;


					if (superrays.transform.gameObject.GetComponent<BikeComponents> ().driver != null) {
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driving = false;
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driver.transform.gameObject.SetActive (false);
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driver = null;
						die [0].Play ();

						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 20);
						ragdollobject = Instantiate (ragdoll [2].gameObject, new Vector3 (superrays.collider.gameObject.transform.position.x, superrays.collider.gameObject.transform.position.y + 1f, superrays.collider.gameObject.transform.position.z), superrays.collider.gameObject.transform.rotation);

						// This melee path stores the rider's bone in rgdobject but moves neither
						// it nor the rope.
						rgdobject = ragdollobject.transform.GetChild (3).GetChild (0).GetChild (0).GetChild (0).gameObject;

					}
				} else if (superrays.transform.tag == "red") {

					gb.GetComponent<LineRenderer> ().enabled = false;

					pullnear = false;
					cancelpull = false;
					superrays.transform.GetComponent<AIVehicle> ().pull = true;
					superrays.transform.GetComponent<AIVehicle> ().forwardSpeed = 0;


					if (superrays.transform.gameObject.GetComponent<BikeComponents> ().driver != null) {
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driving = false;
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driver.transform.gameObject.SetActive (false);
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driver = null;
						die [0].Play ();

						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 20);
						ragdollobject = Instantiate (ragdoll [3].gameObject, new Vector3 (superrays.collider.gameObject.transform.position.x, superrays.collider.gameObject.transform.position.y + 1f, superrays.collider.gameObject.transform.position.z), superrays.collider.gameObject.transform.rotation);

						// red uses ragdoll[3] with the same bone path as yellow.
						rgdobject = ragdollobject.transform.GetChild (3).GetChild (0).GetChild (0).GetChild (0).gameObject;

					}
				} else if (superrays.transform.tag == "black") {

					gb.GetComponent<LineRenderer> ().enabled = false;

					pullnear = false;
					cancelpull = false;
					superrays.transform.GetComponent<AIVehicle> ().pull = true;
					superrays.transform.GetComponent<AIVehicle> ().forwardSpeed = 0;


					if (superrays.transform.gameObject.GetComponent<BikeComponents> ().driver != null) {
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driving = false;
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driver.transform.gameObject.SetActive (false);
						superrays.transform.gameObject.GetComponent<BikeComponents> ().driver = null;
						die [0].Play ();

						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 20);
						ragdollobject = Instantiate (ragdoll [4].gameObject, new Vector3 (superrays.collider.gameObject.transform.position.x, superrays.collider.gameObject.transform.position.y + 1f, superrays.collider.gameObject.transform.position.z), superrays.collider.gameObject.transform.rotation);

						// black uses ragdoll[4] with its own bone path.
						rgdobject = ragdollobject.transform.GetChild (1).GetChild (0).GetChild (0).GetChild (0).gameObject;

					}
				} else {


					// Any other struck object only drops the rope.
					gb.GetComponent<LineRenderer> ().enabled = false;

					pullnear = false;
					cancelpull = false;

				}
					
			}


		}
		// Alpha1 releases the rope. centerHit.transform stays null until a rope ray first hits
		// something, so before that the key does nothing.
		if (CFInput.GetKey (KeyCode.Alpha1) && centerHit.transform != null) {

			if (centerHit.transform.tag == "MovingVehicle") {
				
				gb.GetComponent<LineRenderer> ().enabled = false;

				pullnear = false;
				cancelpull = false;



				// The car's AI is enabled again, plus VehicleControl when present. The
				// forwardSpeed zeroed during the hold is not set back here.
				centerHit.transform.GetComponent<AIVehicle> ().enabled = true;
				if (centerHit.transform.gameObject.GetComponent<VehicleControl> () != null) {

					centerHit.transform.GetComponent<VehicleControl> ().enabled = true;


				}

			}

			else if (centerHit.transform.tag == "policeai") {

				gb.GetComponent<LineRenderer> ().enabled = false;

				pullnear = false;
				cancelpull = false;


				
				// A police car only gets its AIVehicle re-enabled.
				centerHit.transform.GetComponent<AIVehicle> ().enabled = true;

			}

			else if (centerHit.transform.tag == "yellow") {
				gb.GetComponent<LineRenderer> ().enabled = false;

				pullnear = false;
				cancelpull = false;



				// Bikes re-enable AIVehicle and, when present, BikeControl. The pull flag set
				// during the hold stays as it was.
				centerHit.transform.GetComponent<AIVehicle> ().enabled = true;


				if (centerHit.transform.gameObject.GetComponent<BikeControl> () != null) {

					centerHit.transform.GetComponent<BikeControl> ().enabled = true;

				} 	

			}


			else if (centerHit.transform.tag == "black") {
				gb.GetComponent<LineRenderer> ().enabled = false;

				pullnear = false;
				cancelpull = false;



				centerHit.transform.GetComponent<AIVehicle> ().enabled = true;


				if (centerHit.transform.gameObject.GetComponent<BikeControl> () != null) {

					centerHit.transform.GetComponent<BikeControl> ().enabled = true;

				} 	

			}

			else if (centerHit.transform.tag == "red") {
				gb.GetComponent<LineRenderer> ().enabled = false;

				pullnear = false;
				cancelpull = false;



				centerHit.transform.GetComponent<AIVehicle> ().enabled = true;


				if (centerHit.transform.gameObject.GetComponent<BikeControl> () != null) {

					centerHit.transform.GetComponent<BikeControl> ().enabled = true;

				} 	

			} else {


				// For people and anything else, the ragdoll reference is also dropped, so a later
				// hold on a person needs a new catch to spawn one.
				gb.GetComponent<LineRenderer> ().enabled = false;

				pullnear = false;
				cancelpull = false;
				ragdollobject = null;

			}

		}

		// While goathit stays true, a stophit call is queued one second ahead on every frame.
		if (goathit) {



			Invoke ("stophit", 1f);

		}




		// Melee aftermath, run while objecthit is set and pulledObject exists. A destroyed object
		// compares equal to null in Unity, so once a person branch destroys pulledObject this
		// block stops on the next frame.
		if (objecthit && pulledObject!=null) {
			if (pulledObject.tag == "Vehicle") {
				

			}
			else if (pulledObject.tag == "MovingVehicle") {
				// Cars with polisechasescript get its rotate flag set. Vehicle and the bike tags
				// do nothing here.
				if (pulledObject.GetComponent<polisechasescript> () != null) {
					pulledObject.GetComponent<polisechasescript> ().rotate = true;


				}


			}

			else if (pulledObject.tag == "policeai") {
				if (pulledObject.GetComponent<polisechasescript> () != null) {
					pulledObject.GetComponent<polisechasescript> ().rotate = true;

				}

			}


			else if (pulledObject.tag == "yellow") {
				if (pulledObject.GetComponent<BikeControl> () != null) {
				

				}
		

			}

			else if (pulledObject.tag == "red") {
				if (pulledObject.GetComponent<BikeControl> () != null) {
				
				}


			}

			else if (pulledObject.tag == "black") {
				if (pulledObject.GetComponent<BikeControl> () != null) {

				}


			} 
			else if (pulledObject.tag == "1") {

				if (pulledObject != null) {
					// Turns the body toward the player by 0.1·deltaTime of the way per frame. The
					// spawn below runs only while the gate is armed.
					pulledObject.transform.rotation = Quaternion.Slerp (pulledObject.transform.rotation, Quaternion.LookRotation (transform.position - pulledObject.transform.position), 0.1f * Time.deltaTime);

					// Once per cycle, the collider and object are switched off and a ragdoll is
					// placed 1 unit above. It is nudged 0.11 along neck.up and 0.251 along
					// neck.forward and spun 10 degrees plus a quaternion component. The kill is
					// counted, 15 coins are paid and the original is destroyed.
					if (ragdollcreated) {
						ragdollcreated = false;
						die [0].Play ();
						pulledObject.GetComponent<Collider> ().enabled = false;
						pulledObject.SetActive (false);
						hitObject = Instantiate (ragdoll [0].gameObject, new Vector3 (pulledObject.transform.position.x, pulledObject.transform.position.y + 1f, pulledObject.transform.position.z), pulledObject.transform.rotation);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.up, 0.11f);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.forward, 0.251f);
						hitObject.transform.Rotate (hitObject.transform.rotation.x + 10f, hitObject.transform.rotation.y + 10f, hitObject.transform.rotation.z + 10f);
						Call_Fun ();
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 15);

						Destroy (pulledObject);
					}
				}
			}
			else if (pulledObject.tag == "2") {

				// Tag 2 nudges its ragdoll 0.13 up and spins it by 8 degrees plus a quaternion
				// component.
				if (pulledObject != null) {
					pulledObject.transform.rotation = Quaternion.Slerp (pulledObject.transform.rotation, Quaternion.LookRotation (transform.position - pulledObject.transform.position), 0.1f * Time.deltaTime);

					if (ragdollcreated) {
						ragdollcreated = false;
						die [0].Play ();
						pulledObject.GetComponent<Collider> ().enabled = false;
						pulledObject.SetActive (false);
						hitObject = Instantiate (ragdoll [1].gameObject, new Vector3 (pulledObject.transform.position.x, pulledObject.transform.position.y + 1f, pulledObject.transform.position.z), pulledObject.transform.rotation);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.up, 0.13f);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.forward, 0.251f);
						hitObject.transform.Rotate (hitObject.transform.rotation.x + 8f, hitObject.transform.rotation.y + 8f, hitObject.transform.rotation.z + 8f);

						Call_Fun ();
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 15);
						Destroy (pulledObject);
					}
				}
			}

			else if (pulledObject.tag == "3") {

				// Tag 3 destroys the original before nudging. Destroy only takes effect at the end
				// of the frame, and the moves touch only hitObject, so the order does not matter.
				if (pulledObject != null) {
					pulledObject.transform.rotation = Quaternion.Slerp (pulledObject.transform.rotation, Quaternion.LookRotation (transform.position - pulledObject.transform.position), 0.1f* Time.deltaTime);

					if (ragdollcreated) {
						ragdollcreated = false;
						die [0].Play ();
						pulledObject.GetComponent<Collider> ().enabled = false;
						pulledObject.SetActive (false);
						hitObject = Instantiate (ragdoll [2].gameObject, new Vector3 (pulledObject.transform.position.x, pulledObject.transform.position.y + 1f, pulledObject.transform.position.z), pulledObject.transform.rotation);
						Call_Fun ();
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 15);
						Destroy (pulledObject);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.up, 0.11f);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.forward, 0.251f);
						hitObject.transform.Rotate (hitObject.transform.rotation.x + 10f, hitObject.transform.rotation.y + 10f, hitObject.transform.rotation.z + 10f);

					}
				}
			}
			else if (pulledObject.tag == "4") {

				if (pulledObject != null) {
					pulledObject.transform.rotation = Quaternion.Slerp (pulledObject.transform.rotation, Quaternion.LookRotation (transform.position - pulledObject.transform.position), 0.1f * Time.deltaTime);

					if (ragdollcreated) {
						ragdollcreated = false;
						die [0].Play ();
						pulledObject.GetComponent<Collider> ().enabled = false;
						pulledObject.SetActive (false);
						hitObject = Instantiate (ragdoll [3].gameObject, new Vector3 (pulledObject.transform.position.x, pulledObject.transform.position.y + 1f, pulledObject.transform.position.z), pulledObject.transform.rotation);
						Call_Fun ();
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 15);
						Destroy (pulledObject);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.up, 0.11f);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.forward, 0.251f);
						hitObject.transform.Rotate (hitObject.transform.rotation.x + 10f, hitObject.transform.rotation.y + 10f, hitObject.transform.rotation.z + 10f);

					}
				}
			}

			else if (pulledObject.tag == "5") {

				if (pulledObject != null) {
					pulledObject.transform.rotation = Quaternion.Slerp (pulledObject.transform.rotation, Quaternion.LookRotation (transform.position - pulledObject.transform.position), 0.1f * Time.deltaTime);

					if (ragdollcreated) {
						ragdollcreated = false;
						die [0].Play ();
						pulledObject.GetComponent<Collider> ().enabled = false;
						pulledObject.SetActive (false);
						hitObject = Instantiate (ragdoll [4].gameObject, new Vector3 (pulledObject.transform.position.x, pulledObject.transform.position.y + 1f, pulledObject.transform.position.z), pulledObject.transform.rotation);
						Call_Fun ();
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 15);
						Destroy (pulledObject);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.up, 0.11f);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.forward, 0.251f);
						hitObject.transform.Rotate (hitObject.transform.rotation.x + 10f, hitObject.transform.rotation.y + 10f, hitObject.transform.rotation.z + 10f);

					}
				}
			}

			else if (pulledObject.tag == "girl") {

				// girl plays die[1] and spawns ragdoll[6], using the same nudge values as tag 1.
				if (pulledObject != null) {
					pulledObject.transform.rotation = Quaternion.Slerp (pulledObject.transform.rotation, Quaternion.LookRotation (transform.position - pulledObject.transform.position), 0.1f * Time.deltaTime);

					if (ragdollcreated) {
						ragdollcreated = false;
						die [1].Play ();
						pulledObject.GetComponent<Collider> ().enabled = false;
						pulledObject.SetActive (false);
						hitObject = Instantiate (ragdoll [6].gameObject, new Vector3 (pulledObject.transform.position.x, pulledObject.transform.position.y + 1f, pulledObject.transform.position.z), pulledObject.transform.rotation);
						Call_Fun ();
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 15);
						Destroy (pulledObject);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.up, 0.11f);
						hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.forward, 0.251f);
						hitObject.transform.Rotate (hitObject.transform.rotation.x + 10f, hitObject.transform.rotation.y + 10f, hitObject.transform.rotation.z + 10f);

					}
				}
			}



			else if (pulledObject.tag == "Human") {

				if (pulledObject != null) {
					pulledObject.transform.rotation = Quaternion.Slerp (pulledObject.transform.rotation, Quaternion.LookRotation (transform.position - pulledObject.transform.position), 0.1f * Time.deltaTime);

					if (ragdollcreated) {
						ragdollcreated = false;
						die [0].Play ();
						pulledObject.GetComponent<Collider> ().enabled = false;
						pulledObject.SetActive (false);
						hitObject = Instantiate (ragdoll [5].gameObject, new Vector3 (pulledObject.transform.position.x, pulledObject.transform.position.y + 1f, pulledObject.transform.position.z), pulledObject.transform.rotation);
						// Human gets no scripted nudge. Instead, the bone at child path 2 then 0
						// receives a force of 1000 along its forward axis in the default force
						// mode.
						GameObject bone = hitObject.transform.GetChild (2).GetChild(0).gameObject;
						Call_Fun ();
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 15);
						Destroy (pulledObject);

						bone.GetComponent<Rigidbody>().AddForce(bone.transform.forward*1000);

					}
				}
			}


			else if (pulledObject.tag == "police") {

				// Police use their own gate and spawn policeragdoll into hitObject, not into the
				// police rope fields. They pay 20 coins before the spawn and count the kill after
				// the destroy.
				if (pulledObject != null && policeragdollcreated) {
					policeragdollcreated = false;
					die [0].Play ();
					pulledObject.GetComponent<Collider> ().enabled = false;
					pulledObject.SetActive (false);
					PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 20);
					hitObject = Instantiate (policeragdoll.gameObject, new Vector3 (pulledObject.transform.position.x, pulledObject.transform.position.y + 1f, pulledObject.transform.position.z), pulledObject.transform.rotation);
					hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.up, 0.11f);
					hitObject.transform.position = Vector3.Lerp (hitObject.transform.position, hitObject.transform.position + neck.transform.forward, 0.251f);
					hitObject.transform.Rotate (hitObject.transform.rotation.x + 10f, hitObject.transform.rotation.y + 10f, hitObject.transform.rotation.z + 10f);
					Destroy (pulledObject);
					Call_Fun ();

				}

			}

			// These are scheduled on every frame the block runs. The first one to fire, after 2 s,
			// clears objecthit, re-arms both gates and cancels the rest.
			Invoke ("stopObjecthit", 2f);
			Invoke ("stopPoliceObjecthit", 2f);

		}	
		
	}

	/// <summary>
	/// Near-range pick. A ray of up to 5 units goes along the camera forward from 1 unit above the
	/// player, and only hits within 1.7 units count. Misses, far hits and untagged hits leave
	/// pulledObject unchanged.
	/// </summary>
	void FixedUpdate()
	{

		RaycastHit hitone;
		if ((Physics.Raycast (new Vector3 (transform.position.x, transform.position.y + 1f, transform.position.z), pbb.cam.forward, out hitone, 5)) && hitone.distance <= 1.7f) {
			// There are sixteen accepted tags. The tag is read from hitone.transform, which is the
			// rigidbody's transform when there is one. pulledObject, however, takes the collider's
			// own object, which can be a child of that transform.
			if (hitone.transform.tag == "1") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "2") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "3") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "4") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "5") {
				pulledObject = hitone.collider.gameObject;
			}

			if (hitone.transform.tag == "girl") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "police") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "Vehicle") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "StationaryVehicle") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "MovingVehicle") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "policeai") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "yellow") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "black") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "red") {
				pulledObject = hitone.collider.gameObject;
			}
			if (hitone.transform.tag == "StationaryBike") {
				pulledObject = hitone.collider.gameObject;

			}
			if (hitone.transform.tag == "Human") {
				pulledObject = hitone.collider.gameObject;

			}

		}

	}


	/// <summary>
	/// Starts the melee fling 0.15 s after a strike by setting justgo and objecthit. When the
	/// struck object is a bike, it then sets the AIVehicle pull flag and handles the rider. yellow
	/// needs no BikeControl, while red and black require one.
	/// </summary>
	public void supers()
	{

		justgo = true;
		objecthit = true;

		if (superrays.transform != null) {
			if (superrays.transform.tag == "yellow") {



				// yellow needs AIVehicle and BikeComponents on the struck object.
				superrays.transform.GetComponent<AIVehicle> ().pull = true;


				if (superrays.transform.GetComponent<BikeComponents>().driver != null) {
					superrays.transform.gameObject.GetComponent<BikeComponents> ().driving = false;
					superrays.transform.gameObject.GetComponent<BikeComponents>().driver.transform.gameObject.SetActive (false);	
					superrays.transform.GetComponent<BikeComponents>().driver = null;

					ragdollobject = Instantiate (ragdoll [2].gameObject, new Vector3 (centerHit.collider.gameObject.transform.position.x, centerHit.collider.gameObject.transform.position.y + 1f, centerHit.collider.gameObject.transform.position.z), centerHit.collider.gameObject.transform.rotation);
	

				}
			}

			if (superrays.transform.tag == "red" && superrays.transform.GetComponent<BikeControl>() != null) {



				superrays.transform.GetComponent<AIVehicle>().pull = true;

				if (superrays.transform.GetComponent<BikeComponents>().driver != null) {

					// red nulls driver and clears driving but leaves the rider object active. It
					// then spawns ragdoll[3] 1 unit above the bike.
					superrays.transform.GetComponent<BikeComponents>().driver = null;
					superrays.transform.gameObject.GetComponent<BikeComponents> ().driving = false;
					ragdollobject = Instantiate (ragdoll [3].gameObject, new Vector3 (superrays.collider.gameObject.transform.position.x, superrays.collider.gameObject.transform.position.y + 1f, superrays.collider.gameObject.transform.position.z), superrays.collider.gameObject.transform.rotation);
				

				}
			}

			if (superrays.transform.tag == "black" && superrays.transform.GetComponent<BikeControl>() != null) {



				superrays.transform.GetComponent<AIVehicle>().pull = true;

				// black only clears driving. The rider stays assigned and no ragdoll is spawned.
				if (superrays.transform.GetComponent<BikeComponents>().driver != null) {
					superrays.transform.gameObject.GetComponent<BikeComponents> ().driving = false;

				}
			}

		}

	}


	/// <summary>
	/// Ends the fling 2.2 s after a strike. Clearing justgo stops both push blocks in Update, and
	/// hitObject is forgotten without being destroyed.
	/// </summary>
	public void jussgo()
	{
		justgo = false;
		hitObject=null;

	}

	/// <summary>
	/// Casts the rope. Each ray gets a random spread, and ray i scales its spread by i. The target
	/// within range gets the line drawn and pullnear set, and no later ray is cast.
	/// </summary>
	public void RayShoot()
	{

		// Cleared 0.2 s later by lookfal when the call comes from K.
		lookonce = true;



		// pullnear becomes true as soon as a ray is accepted, which ends the loop. A pullnear
		// already true on entry skips the loop entirely.
		for (int i = 0; i < rayscount && !pullnear; i++)
		{
			// Example: with the spread at 0.025, rays 0 and 1 may deviate by up to 0.025 and ray 2
			// by up to 0.05. The offset is added to the unit camera forward.
			_recoil = Random.insideUnitSphere * currentRecoilrope;
			if (i > 0)
				_recoil *= i;
			// The ray has no maximum length. Range is checked afterwards, per tag, with
			// throwDistance.
			bool rayHit = Physics.Raycast(pbb.cam.position, pbb.cam.forward +
				_recoil, out centerHit);


			if (rayHit) {


				// A line from gb to slightly beyond the hit point, extended by one unit of camera
				// forward.
				Physics.Linecast (gb.transform.position, centerHit.point + pbb.cam.forward, out hit);		

				tgpos = centerHit.point;

				// If that line touches nothing, the whole method returns and the remaining rays
				// are never cast.
				if (hit.transform == null)
				{

					return;


				} 

				// People need a throw distance of less than 30 units and moving vehicles less than 50.
				throwDistance = Vector3.Distance (transform.position, centerHit.point);

				// Each tag branch either accepts the target, drawing the rope and setting
				// pullnear, or sets pullnear false so the next ray may try. Untagged hits change
				// nothing and the loop continues.
				if (centerHit.transform.tag == "Human") {
				
	
					if (throwDistance < 30) {
						// Human, 1, 3, 4 and police have NavMeshAgent and ThirdPersonCharacter
						// disabled so they stop steering themselves while reeled. Both components
						// must be present.
						centerHit.transform.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
						centerHit.transform.GetComponent<ThirdPersonCharacter> ().enabled = false;

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);
					
						pullnear = true; 
					} else {
						pullnear = false;
					}
				}
		

				else if (centerHit.transform.tag == "1") {
					if (throwDistance < 30) {
					
						centerHit.transform.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
						centerHit.transform.GetComponent<ThirdPersonCharacter>().enabled=false;
						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);

					
						pullnear = true;
					} 

					else {
						pullnear = false;
					}
				}
				else if (centerHit.transform.tag == "2") {
					// Tag 2, like tag 5 and girl, keeps its navigation components enabled.
					if (throwDistance < 30) {


						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);

		

						pullnear = true;


					} 
					else {
						pullnear = false;
					}
				}

				else if (centerHit.transform.tag == "3") {
					if (throwDistance < 30) {
						
						centerHit.transform.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
						centerHit.transform.GetComponent<ThirdPersonCharacter>().enabled=false;


						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);



						pullnear = true;


					} 
					else {
						pullnear = false;
					}
				}
				else if (centerHit.transform.tag == "4") {
					if (throwDistance < 30) {
						
						centerHit.transform.GetComponent<UnityEngine.AI.NavMeshAgent> ().enabled = false;
						centerHit.transform.GetComponent<ThirdPersonCharacter>().enabled=false;


						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);



						pullnear = true;


					} 
					else {
						pullnear = false;
					}
				}
				else if (centerHit.transform.tag == "5") {
					if (throwDistance < 30) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);




						pullnear = true;


					} 
					else {
						pullnear = false;
					}
				}

				else if (centerHit.transform.tag == "girl") {
					if (throwDistance < 30) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);

						pullnear = true;


					} 
					else {
						pullnear = false;
					}
				}
				else if (centerHit.transform.tag == "police") {
					if (throwDistance < 30) {
						
						centerHit.transform.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
						centerHit.transform.GetComponent<ThirdPersonCharacter>().enabled = false;
						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);

		

						pullnear = true;
					} 

					else {
						pullnear = false;
					}
				}
				else if (centerHit.transform.tag == "Vehicle") {
					// Vehicle and StationaryVehicle use the same 30-unit limit as people.
					if (throwDistance < 30) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);



						pullnear = true;



					} 
					else {
						pullnear = false;
					}
				}
				else if (centerHit.transform.tag == "StationaryVehicle") {
					if (throwDistance < 30) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);


						pullnear = true;


					} 
					else {
						pullnear = false;
					}
				
				

				}

				else if (centerHit.transform.tag == "MovingVehicle") {
					// Moving cars, police cars and the three bike tags are accepted up to 50 units
					// away.
					if (throwDistance < 50) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);


						pullnear = true;


					} 
					else {
						pullnear = false;
					}


				}

				else if (centerHit.transform.tag == "policeai") {
					if (throwDistance < 50) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);


						pullnear = true;
					} 
					else {
						pullnear = false;
					}
				}

				else if (centerHit.transform.tag == "yellow") {
					if (throwDistance < 50) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);


						pullnear = true;
					} 
					else {
						pullnear = false;
					}
				}
				else if (centerHit.transform.tag == "red") {
					if (throwDistance < 50) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);


						pullnear = true;
					} 
					else {
						pullnear = false;
					}
				}
				else if (centerHit.transform.tag == "black") {
					if (throwDistance < 50) {

						gb.GetComponent<LineRenderer> ().enabled = true;
						gb.GetComponent<LineRenderer> ().SetPosition (0, gb.transform.position);
						gb.GetComponent<LineRenderer> ().SetPosition (1, tgpos);


						pullnear = true;
					} 
					else {
						pullnear = false;
					}
				}

			}

		}

	}


	/// <summary>
	/// Invoked 0.2 s after a K cast to clear the flag that RayShoot raised.
	/// </summary>
	public void lookfal()
	{

		lookonce = false;

	}
	/// <summary>
	/// Clears the melee state, cancels the resets still queued and re-arms the civilian ragdoll
	/// gate. pulledObject is forgotten 1 s later.
	/// </summary>
	public void stopObjecthit()
	{
		CancelInvoke ("stopObjecthit");
		objecthit = false;
		ragdollcreated = true;
		// destoryobject may be queued twice, once by each reset. Both calls only null
		// pulledObject.
		Invoke ("destoryobject", 1f);

	}

	/// <summary>
	/// Police counterpart of stopObjecthit. It cancels its own queued copies, re-arms
	/// policeragdollcreated and also clears objecthit, which ends the aftermath block in Update.
	/// </summary>
	public void stopPoliceObjecthit()
	{
		CancelInvoke ("stopPoliceObjecthit");
		objecthit = false;
		policeragdollcreated = true;
		Invoke ("destoryobject", 1f);

	}


	/// <summary>
	/// Forgets the last melee or near-range body one second after a reset. Any object it pointed to
	/// is not destroyed here.
	/// </summary>
	public void destoryobject()
	{

		pulledObject = null;
	}
	/// <summary>
	/// Transform.Rotate reads the vector as Euler degrees in local space, so the camera's right
	/// axis scaled by 6 turns pulledObject by up to 6 degrees split across axes. pulledObject must
	/// be set.
	/// </summary>
	public void rotationApply()
	{
		
		pulledObject.transform.Rotate(pbb.cam.right*6f);

	}

	/// <summary>
	/// Same as rotationApply but with the camera forward scaled by 20, and it logs every call.
	/// </summary>
	public void rotationApplyMoving()
	{
		Debug.Log ("move");
		pulledObject.transform.Rotate(pbb.cam.forward*20f);

	}

	/// <summary>
	/// Turns the rope target on each call until leanoff fires 0.3 s after the first call. This
	/// class never clears lean again, so after that point calls do nothing.
	/// </summary>
	public void rotationApplyNear()
	{
		if (!lean) {
			Invoke ("leanoff", 0.3f);
			centerHit.transform.Rotate (pbb.cam.right * 5f);
		}

	}

	/// <summary>
	/// Same pattern with a turn scaled by 40, gated by near, which closes 0.5 s after the first
	/// call.
	/// </summary>
	public void rotationApplyNearState()
	{
		if (!near) {
			Invoke ("nearoff", 0.5f);
			centerHit.transform.Rotate (pbb.cam.right * 40f);
		}

	}



	public void leanoff()
	{
		lean = true;
	}

	public void nearoff()
	{
		near = true;

	}




	/// <summary>
	/// Destroys the latest civilian ragdoll after 150 s. A ragdoll that was replaced in
	/// ragdollobject before this call is not covered.
	/// </summary>
	public void destroyHuman()
	{


		Destroy (ragdollobject, 150f);


	}

	/// <summary>
	/// Destroys the latest police ragdoll from a rope catch after 150 s.
	/// </summary>
	public void destroyPolice()
	{


		Destroy (policeragdollobject, 150f );


	}

	/// <summary>
	/// Each kill adds 0.05 to crimeRate. From 0 it takes about 20 kills before Update's check for a
	/// value above 1 starts to pass.
	/// </summary>
	public void Kills()
	{

		killState = true;
		PlayerPrefs.SetFloat ("crimeRate", PlayerPrefs.GetFloat ("crimeRate")+0.05f);
	}

	/// <summary>
	/// Queued by Update while crimeRate is above 1. It only sets policeState, which Update clears
	/// again on the next frame.
	/// </summary>
	public void Police()
	{
		if (!policeState) {
			policeState = true;
		} 
		

	}

	public void PoliceOff()
	{

	}

	/// <summary>
	/// Zeroes both prefs when the application quits, so coins and crimeRate do not carry into the
	/// next run.
	/// </summary>
	void OnApplicationQuit()
	{

		PlayerPrefs.SetFloat ("crimeRate", 0f);
		PlayerPrefs.SetInt ("GameCoins", 0);

	}

	/// <summary>
	/// Also zeroes both prefs whenever this component is destroyed, for example on scene unload.
	/// </summary>
	void OnDestroy()
	{
		PlayerPrefs.SetFloat ("crimeRate", 0f);
		PlayerPrefs.SetInt ("GameCoins", 0);

	}
	/// <summary>
	/// Spawns the ads prefab, writes 0 to the crimeRate key and removes police. Removed objects are
	/// every policeai object, police officers that carry policeshootscript, and tag 2 and tag 5
	/// objects that carry Rotate_Round.
	/// </summary>
	public void clrpolice()
	{
		Instantiate (ads);
	

		PlayerPrefs.SetInt ("crimeRate", 0);
		// FindGameObjectsWithTag returns only active objects, so deactivated ones with these tags
		// stay in the scene.
		GameObject[] policeCars = GameObject.FindGameObjectsWithTag ("policeai");
		for (int i = 0; i < policeCars.Length; i++) {
			
				
				Destroy (policeCars [i]);

		}
		GameObject[] officers = GameObject.FindGameObjectsWithTag ("police");
		for (int i = 0; i < officers.Length; i++) {
			if (officers [i].GetComponent<policeshootscript> () != null) {
				Destroy (officers [i]);
			}
		}

		GameObject[] enemies2 = GameObject.FindGameObjectsWithTag ("2");
		for (int i = 0; i < enemies2.Length; i++) {
			if (enemies2 [i].GetComponent<Rotate_Round> () != null) {
				Destroy (enemies2 [i]);
			}
		}

		GameObject[] enemies5 = GameObject.FindGameObjectsWithTag ("5");
		for (int i = 0; i < enemies5.Length; i++) {
			if (enemies5 [i].GetComponent<Rotate_Round> () != null) {
				Destroy (enemies5 [i]);
			}
		}

		
	}

}
