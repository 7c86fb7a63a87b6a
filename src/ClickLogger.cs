using UnityEngine;

/// <summary>
/// Only writes a log line when registered. The target is ignored.
/// </summary>
internal sealed class ClickLogger : MonoBehaviour, IObjectRegistrar
{
    public void Register(UnityEngine.GameObject target)
    {
        UnityEngine.Debug.Log(StringLookup.cv(-2137414672));
    }
}
