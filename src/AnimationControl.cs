using UnityEngine;

/// <summary>
/// Plays the cycles of the object's Animation and overrides their speed.
/// </summary>
public class AnimationControl : MonoBehaviour
{
	#region Private variables
	AnimationState overridden;
	#endregion
	#region Public functions
	/// <summary>
	/// Without an Animation no cycle exists.
	/// </summary>
	public bool cycleExists(string cycle)
	{
		Animation anim = GetComponent<Animation>();
		return anim != null && anim[cycle] != null;
	}
	
	public void ApplyOverride(string cycle, float speed)
	{
		overridden = GetComponent<Animation>()[cycle];
		overridden.speed = speed;
	}
	
	/// <summary>
	/// Puts the last overridden cycle back to its normal speed.
	/// </summary>
	public void ClearOverride()
	{
		if (overridden != null)
		{
			overridden.speed = 1;
			overridden = null;
		}
	}
	
	/// <summary>
	/// Plays the cycle. Not the Update message: it takes the cycle's name.
	/// </summary>
	public void Update(string cycle)
	{
		GetComponent<Animation>().Play(cycle);
	}
	
	public void Disable()
	{
		Animation anim = GetComponent<Animation>();
		if (anim != null)
		{
			anim.Stop();
		}
		enabled = false;
	}
	#endregion
}
