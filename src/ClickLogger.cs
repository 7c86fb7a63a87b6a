using UnityEngine;

/// <summary>
/// Only writes a log line when registered or flushed. The target is ignored.
/// </summary>
internal sealed class ClickLogger : MonoBehaviour, IObjectRegistrar, IFlushable
{
    public void Register(UnityEngine.GameObject target)
    {
        UnityEngine.Debug.Log(StringLookup.cv(-2137414672));
    }
    public void Flush()
    {
        this.Register(null);
    }
}
