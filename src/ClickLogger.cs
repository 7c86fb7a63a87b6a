using UnityEngine;

/// <summary>
/// Only writes a log line when interacted with or told of a button press. The target is ignored.
/// </summary>
internal sealed class ClickLogger : MonoBehaviour, IInteractable, IButtonListener
{
    public void Interact(UnityEngine.GameObject target)
    {
        UnityEngine.Debug.Log(StringLookup.cv(-2137414672));
    }
    public void OnButtonPressed()
    {
        this.Interact(null);
    }
}
