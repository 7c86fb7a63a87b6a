using UnityEngine;

/// <summary>
/// Takes the object that registers with it, such as the one that pressed a button.
/// </summary>
public interface IObjectRegistrar
{
	void Register(GameObject target);
}
