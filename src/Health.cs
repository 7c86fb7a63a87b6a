/*
 * Tracks integer hit points for an object and turns damage into knockback, hit reactions and
 * death. Awake fills hp to maxHealth; Start caches the CharacterControl, AnimationControl and
 * IDamageHandler on the same object. ApplyDamage reports the hit to the handler, subtracts, and at
 * zero or below calls Die. Die gets a destroy delay from the handler, refreshes IRefreshable
 * components, and then DestroySelf removes the object and gives its tag, name, pose and score
 * value to the service spawner.
 */
using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Health class.
/// </summary>
class Health : MonoBehaviour
{
	#region Public variables
	public int maxHealth = 100;
	public int overhealCap = 150;
	public int scoreValue = 100;
	#endregion
	#region Private functions
	/// <summary>
	/// Throws if the prefab is missing from Resources. FromToRotation turns the prefab's back axis
	/// onto attackDirection. The burst is parented so it moves with this object, and removed after
	/// five seconds.
	/// </summary>
	private IEnumerator SpawnBlood(Vector3 position, Vector3 attackDirection)
	{
		string path = "Blood/Blood_burst";
		GameObject bloodBurst = Resources.Load<GameObject>(path);
		if (bloodBurst == null)
		{
			throw new Exception("Unable to find resource: " + path);
		}
		Quaternion bloodRotation = Quaternion.FromToRotation(Vector3.back, attackDirection);
		GameObject bloodInstance = (GameObject) GameObject.Instantiate(bloodBurst, position, bloodRotation);
		bloodInstance.transform.parent = transform;
		// the blood particle needs to have a local scale of 1,1,1! Prefab is too small
		bloodInstance.transform.localScale = Vector3.one;
		yield return new WaitForSeconds(5);
		UnityEngine.Object.Destroy(bloodInstance);
	}
	#endregion
	#region Public functions
	public int CurrentHealth()
	{
		return hp;
	}
	
	private void SetHealth(int val)
	{
		hp = val;
	}
	
	public Func<Quaternion> GetRotationGetter()
	{
		return rotationFunc;
	}
	
	public void SetRotationGetter(Func<Quaternion> value)
	{
		rotationFunc = value;
	}
	
	public float HealthRatio()
	{
		// Overheal can push the ratio above 1 (150 of 100 gives 1.5), and overkill can push it
		// below 0.
		return (float)CurrentHealth() / (float)maxHealth;
	}
	
	/// <summary>
	/// The damage is taken straight off hp. At maxHealth 100, 20 removes 20 HP.
	/// </summary>
	public void TakeDamage(int damage, Vector3? killedSelfPosition)
	{
		ApplyDamage(damage, transform.position, Vector3.zero, Vector3.zero, killedSelfPosition);
	}
	
	public void ApplyDamage(int damage, Vector3 atPoint, Vector3 forceDirection, Vector3 attackDirection, Vector3? killedSelfPosition)
	{
		// Once hp is zero or below, later hits (for example the fall check repeating each frame)
		// do nothing, so Die runs only once per death.
		if (CurrentHealth() <= 0)
		{
			//dont apply any damage if we are already dead!
			return;
		}
		if (!gameObject.CompareTag("Player") && characterControl != null)
		{
			characterControl.Knockback(forceDirection);
		}
		if (damageHandler != null)
		{
			// The handler is told before hp is lowered, so it also hears about the killing blow.
			// The strength is maxHealth/100 × damage/100: maxHealth 100 and damage 20 give 0.2;
			// maxHealth 200 gives 0.4.
			damageHandler.OnHit(forceDirection.normalized, maxHealth / 100f * damage / 100f);
		}
		SetHealth(CurrentHealth() - damage);
		if (CurrentHealth() <= 0)
		{
			Die(attackDirection, killedSelfPosition);
		}
	}
	
	public void ResetHealth()
	{
		SetHealth(maxHealth);
	}
	
	/// <summary>
	/// Sets hp to the cap, which is above maxHealth. Heal never lowers it.
	/// </summary>
	public void Overheal()
	{
		SetHealth(overhealCap);
	}
	
	public void Kill()
	{
		SetHealth(0);
		Die(Vector3.zero, null);
	}
	
	public void Heal(int amountToHeal)
	{
		SetHealth(CurrentHealth() + amountToHeal);
		if (CurrentHealth() > maxHealth)
		{
			// Healing can't lift hp above maxHealth, but it keeps a higher earlier value. At 90,
			// healing 40 gives max(100, 90) = 100; at an overhealed 150 it gives max(100, 150) =
			// 150.
			SetHealth(Mathf.Max(maxHealth, CurrentHealth() - amountToHeal));
		}
	}
	#endregion
	#region MonoBehaviour functions
	void Start ()
	{
		characterControl = GetComponent<CharacterControl>();
		animControl = GetComponent<AnimationControl>();
		damageHandler = GetComponent<IDamageHandler>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameObject.CompareTag("Player"))
		{
			// Falling below y = −35 deals 1000 damage, enough to kill at any of the default health
			// values.
			if (transform.position.y < -35)
			{
				TakeDamage(1000, null);
			}
		}
	}
	
	void Awake ()
	{
		// Awake runs before any Start, so hp is already valid when other components first read it.
		ResetHealth();
	}
	
	void DestroySelf()
	{
		Vector3 instantiatePosition = transform.position;
		// The rotation getter, when one is set, decides the pose for the spawned remains instead
		// of the transform.
		Quaternion instantiateRotation = GetRotationGetter() != null ? GetRotationGetter()() : transform.rotation;
		string tag = gameObject.tag;
		string name = gameObject.name;
		int corpseLife = scoreValue;
		GameObject.Destroy(gameObject);
		Services.Spawner().Spawn(
			tag,
			name,
			instantiatePosition,
			instantiateRotation,
			killedSelfPosition,
			corpseLife);
	}
	#endregion
	#region Private variables
	Func<Quaternion> rotationFunc;
	IDamageHandler damageHandler;
	CharacterControl characterControl;
	AnimationControl animControl;
	Vector3? killedSelfPosition = null;
	int hp;
	#endregion
	#region Private functions
	private void Die(Vector3 attackDirection, Vector3? killedSelfPosition)
	{
		float destroyDelay = 0.0f;
		if (damageHandler != null) {
			damageHandler.OnDeath(attackDirection, out destroyDelay);
		}
		foreach (IRefreshable refreshable in GetComponents<IRefreshable>())
		{
			refreshable.Refresh();
		}
		// Kept in a field because DestroySelf may run later through Invoke, which passes no
		// arguments.
		this.killedSelfPosition = killedSelfPosition;
		if (destroyDelay == 0) {
			DestroySelf();
		} else {
			Invoke("DestroySelf", destroyDelay);
		}
		
	}
	#endregion
}
