using UnityEngine;

/// <summary>
/// Something an object interacts with, such as a button that it presses.
/// </summary>
public interface IInteractable
{
	void Interact(GameObject target);
}
