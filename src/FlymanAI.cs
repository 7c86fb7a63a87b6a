/*
 * Drives a flying enemy through a small state machine that chases the player and strikes at close
 * range. Start configures the NavMeshAgent and the sound players, enters IDLE, and polls
 * CheckIfAttackNeeded every 0.3 s. While HUNTING, Update steers the agent toward the player each
 * frame; within 5 units the Attack coroutine switches to CHASING, raycasts for a hit, waits one
 * second and returns to HUNTING. A non-lethal hit moves it to FLEEING for the length of the first
 * stagger clip before HUNTING resumes. OnDeath spawns effects and a corpse and switches to the
 * ragdoll.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

[RequireComponent (typeof(EnemyHitEffect))]
[RequireComponent (typeof(NavMeshAgent))]
[RequireComponent (typeof(AnimationControl))]
/// <summary>
/// AI used by the flying enemies.
/// </summary>
class FlymanAI : MonoBehaviour, IEnemyControl, IDamageHandler, ITextHolder
{
	#region Inspector variables
	public Material material;
	public GameObject spawnEffectA;
	public GameObject spawnEffectB;
	public GameObject corpsePrefab;
	public AudioClip deathSound;
	public AudioClip[] idleClips;
	public AudioClip[] chaseClips;
	public AudioClip[] staggerClips;
	public AudioClip[] attackClips;
	#endregion
	#region Public variables
	public float attackRange = 2;
	public float attackDistance = 5;
	public float chaseSpeedLimit = 10;
	#endregion
	#region Private variables
	ClipPlayer idlePlayer;
	ClipPlayer chasePlayer;
	ClipPlayer staggerPlayer;
	ClipPlayer attackPlayer;
	AudioSource audioSource;
	
	/// <summary>
	/// Starts as NONE, the enum's default, so the first SwitchState(IDLE) in Start is not swallowed
	/// by the same-state early return.
	/// </summary>
	FlymanState flymanState;
	NavMeshAgent agent;
	AnimationControl animControl;
	RagdollControl ragdollControl;
	EnemyHitEffect hitEffect;
	
	public string Text { get; set; }
	
	enum FlymanState
	{
		NONE,
		IDLE,
		FLEEING,
		HUNTING,
		CHASING
	}
	#endregion
	#region MonoBehaviour functions
	void Start ()
	{
		agent = GetComponent<NavMeshAgent>();
		animControl = GetComponent<AnimationControl>();
		ragdollControl = GetComponent<RagdollControl>();
		hitEffect = GetComponent<EnemyHitEffect>();
		
		audioSource = GetComponent<AudioSource>();
		// A stopping distance of zero makes the agent drive right onto the player's position
		// instead of halting short of it.
		agent.stoppingDistance = 0;
		agent.acceleration = 60;
		agent.angularSpeed = 200;
		CreateClipPlayers();
		
		SwitchState(FlymanState.IDLE);
		
		// The first call runs at once and then every 0.3 s; it only acts while the state is
		// HUNTING.
		InvokeRepeating("CheckIfAttackNeeded", 0, 0.3f);
	}
	
	void CreateClipPlayers()
	{
		chasePlayer = gameObject.AddComponent<ClipPlayer>();
		chasePlayer.clips = chaseClips;
		chasePlayer.source = audioSource;
		chasePlayer.length = 2;
		chasePlayer.totalLength = 6;
		chasePlayer.enable = true;
		idlePlayer = gameObject.AddComponent<ClipPlayer>();
		idlePlayer.clips = idleClips;
		idlePlayer.source = audioSource;
		idlePlayer.length = idlePlayer.totalLength = 0.01f;
		staggerPlayer = gameObject.AddComponent<ClipPlayer>();
		staggerPlayer.clips = staggerClips;
		staggerPlayer.source = audioSource;
		attackPlayer = gameObject.AddComponent<ClipPlayer>();
		attackPlayer.clips = attackClips;
		attackPlayer.source = audioSource;
	}
	
	void PlayOneShot (AudioClip clip)
	{
		audioSource.clip = clip;
		audioSource.Play();
	}
	
	/// <summary>
	/// Runs the exit step of the current state, then the entry step of the new one, then records
	/// it. Asking for the state it is already in does nothing, so repeated calls (as Update makes
	/// every frame with no player) don't restart animations or replay one-shot clips.
	/// </summary>
	void SwitchState (FlymanState newState)
	{
		if (newState == flymanState) {
			return;
		}
		switch (flymanState) {
			case FlymanState.HUNTING:
				idlePlayer.SetEnabled(false);
				break;
			case FlymanState.CHASING:
				chasePlayer.SetEnabled(true);
				break;
		}
		switch (newState)
		{
			case FlymanState.IDLE:
				// The agent stays stopped until a later switch to HUNTING calls Resume.
				agent.Stop();
				PlayForcedAnimation("Idle", 0.5f);
				idlePlayer.SetEnabled(true);
				chasePlayer.SetEnabled(false);
				break;
			case FlymanState.HUNTING:
				agent.Resume();
				idlePlayer.SetEnabled(true);
				chasePlayer.SetEnabled(true);
				PlayForcedAnimation("Hunt", 6);
				break;
			case FlymanState.CHASING:
				idlePlayer.SetEnabled(false);
				chasePlayer.SetEnabled(false);
				// The agent is neither stopped nor resumed here, and Hunt gives it no new
				// destinations outside HUNTING.
				attackPlayer.PlayOnce(true);
				PlayForcedAnimation("Attack", 5);
				break;
			case FlymanState.FLEEING:
				staggerPlayer.PlayOnce(true);
				idlePlayer.SetEnabled(false);
				chasePlayer.SetEnabled(false);
				break;
		}
		flymanState = newState;
	}
	
	/// <summary>
	/// Since Attack switches to CHASING at once, the polls made during its one-second wait return
	/// early, so only one attack runs at a time. The squared distance avoids a square root: an
	/// offset of (3,0,4) gives 25 and attacks, while (3,0,4.1) gives 25.81 and does not.
	/// </summary>
	void CheckIfAttackNeeded()
	{
		if (flymanState != FlymanState.HUNTING) {
			return;
		}
		var playerObject = PlayerControl.getPlayerObject();
		if (playerObject == null)
		{
			SwitchState(FlymanState.IDLE);
			return;
		}
		if ((transform.position - playerObject.transform.position).sqrMagnitude <= 25
			&& flymanState != FlymanState.FLEEING)
		{
			StartCoroutine(Attack());
		}
	}
	
	/// <summary>
	/// The hit is resolved at the start of the swing, and the enemy goes back to HUNTING after one
	/// second unless OnHit cancels the coroutine first.
	/// </summary>
	IEnumerator Attack()
	{
		SwitchState(FlymanState.CHASING);
		HitPlayer();
		yield return new WaitForSeconds(1);
		SwitchState(FlymanState.HUNTING);
	}
	
	/// <summary>
	/// Directions are tried in order: forward, right, left, then forward turned 45° toward right
	/// and toward left. RotateTowards with a magnitude delta of 0 keeps each one unit long. The
	/// loop stops at the first ray that reaches the player, so an attack deals damage at most once.
	/// </summary>
	void HitPlayer()
	{
		Vector3[] possibleDirections = {
			transform.forward,              
			transform.right,                
			-transform.right,              
			Vector3.RotateTowards(transform.forward, transform.right, Mathf.PI / 4, 0), 
			Vector3.RotateTowards(transform.forward, -transform.right, Mathf.PI / 4, 0)  
		};
		foreach (var direction in possibleDirections)
		{
			if (TryHitPlayer(direction))
			{
				break;
			}
		}
	}
	
	bool TryHitPlayer(Vector3 direction)
	{
		var playerObject = PlayerControl.getPlayerObject();
		if (playerObject == null)
		{
			SwitchState(FlymanState.IDLE);
			return false;
		}
		var playerT = playerObject.transform;
		RaycastHit hit;
		var ray = new Ray(transform.position, direction);
		// The ray has no length limit, but only the first collider it meets counts; if anything
		// else is closer, the direction misses.
		if (Physics.Raycast(ray: ray, hitInfo: out hit) && hit.transform == playerT)
		{
			// The spot one unit above the enemy goes to Health as the kill position, which it
			// later passes to the spawner.
			playerT.gameObject.GetComponent<Health>().TakeDamage(20, transform.position + Vector3.up);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Cycles the AnimationControl doesn't know are skipped silently. Clearing before applying
	/// leaves only the new override in effect.
	/// </summary>
	void PlayForcedAnimation(string cycle, float value)
	{
		if (!animControl.cycleExists(cycle))
		{
			return;
		}
		animControl.ClearOverride();
		animControl.ApplyOverride(cycle, value);
		animControl.Update(cycle);
	}
	
	void Update ()
	{
		// Does nothing while time is frozen, so the agent keeps its last settings during a pause.
		if (Time.timeScale == 0)
		{
			return;
		}
		var playerObject = PlayerControl.getPlayerObject();
		if (playerObject == null)
		{
			SwitchState(FlymanState.IDLE);
			return;
		}
		Transform playerT = playerObject.transform;
		Hunt(playerT);
	}
	
	/// <summary>
	/// The destination is reset each frame to the player's current position, so the path follows a
	/// moving target. While the hit effect is active, the speed is set to zero and the destination
	/// is left as it was.
	/// </summary>
	void Hunt (Transform playerT)
	{
		if (flymanState != FlymanState.HUNTING) {
			return;
		}
		if (agent != null)
		{
			if (hitEffect.isActivated())
			{
				// Stop moving while the hit effect is active
				agent.speed = 0;
				return;
			}
			agent.speed = 6;
			agent.destination = playerT.position;
		}
	}
	#endregion
	#region Interface functions
	public void Activate()
	{
		enabled = true;
	}
	
	public void Deactivate()
	{
		enabled = false;
	}
	
	/// <summary>
	/// With a destroy delay of 0, Health's Die destroys the object straight away, in the same call.
	/// Disabling the component stops Update from driving the agent in the meantime.
	/// </summary>
	public void OnDeath (Vector3 attackDirection, out float destroyDelay)
	{
		EffectSpawner.Spawn(spawnEffectA, transform.position, transform.rotation);
		EffectSpawner.Spawn(spawnEffectB, transform.position, transform.rotation);
		GameObject corpseInstance = GameObject.Instantiate(corpsePrefab);
		corpseInstance.transform.position = transform.position;
		corpseInstance.GetComponent<Remains>().setParticleColours();
		AudioHelper.PlayClipAtPoint(deathSound, .5f, null, false);
		
		agent.Stop();
		
		animControl.Disable();
		ragdollControl.RagdollEnabled();
		ragdollControl.AddRagdollForce(attackDirection);
		
		destroyDelay = 0;
		enabled = false;
	}
	
	/// <summary>
	/// Called on every hit that does not kill. It ends a pending attack, staggers, then goes back to HUNTING.
	/// </summary>
	public void OnHit(Vector3 attackDirection, float shotStrength)
	{
		SwitchState(FlymanState.FLEEING);
		StopAllCoroutines();
		hitEffect.DoWhenUnactivated(() => {});
		StartCoroutine(DisableEffectAndContinueState());
	}
	
	IEnumerator DisableEffectAndContinueState()
	{
		// staggerClips needs at least one clip, because First() throws on an empty array. Only the
		// first clip's length sets the stagger time, whichever clip is played.
		yield return new WaitForSeconds(staggerClips.First().length);
		SwitchState(FlymanState.HUNTING);
	}
	
	/// <summary>
	/// Outside code reaches HUNTING only through this method; the attack and stagger coroutines
	/// re-enter it on their own.
	/// </summary>
	public void StartHunting()
	{
		SwitchState(FlymanState.HUNTING);
	}
	
	public void StopHunting()
	{
		SwitchState(FlymanState.IDLE);
	}
	#endregion
}
