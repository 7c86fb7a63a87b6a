using System;
using UnityEngine;

/// <summary>
/// The effect of a hit, on for a while. Refresh ends it at once.
/// </summary>
public class EnemyHitEffect : MonoBehaviour, IRefreshable
{
	#region Public variables
	public float duration = 0.2f;
	#endregion
	#region Private variables
	bool activated;
	float endTime;
	Action whenEnded;
	#endregion
	#region Public functions
	/// <summary>
	/// Turns the effect on for duration seconds and runs the action when it ends.
	/// </summary>
	public void DoWhenUnactivated(Action action)
	{
		activated = true;
		endTime = Time.time + duration;
		whenEnded = action;
	}
	
	public bool isActivated()
	{
		return activated;
	}
	
	public void Refresh()
	{
		End();
	}
	#endregion
	#region MonoBehaviour functions
	void Update ()
	{
		if (activated && Time.time >= endTime)
		{
			End();
		}
	}
	#endregion
	#region Private functions
	private void End()
	{
		if (activated)
		{
			activated = false;
			whenEnded();
		}
	}
	#endregion
}
