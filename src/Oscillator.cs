/*
 * Adds to value the change in a sine or cosine wave since the previous call, scaled by amplitude.
 * The wave is sampled at the phase reached before this call's deltaTime is added.
 */
using UnityEngine;

internal sealed class Oscillator
{
    private float frequency;
    private float amplitude;
    private float phase;
    private bool useCosine;
    private float? lastWave;
    public Oscillator(float frequency, float amplitude, bool useCosine)
    {
        this.frequency = frequency;
        this.amplitude = amplitude;
        this.useCosine = useCosine;
    }
    public float Oscillate(float value, float deltaTime)
    {
        float result = value;
        float wave = (!this.useCosine) ? Mathf.Sin(this.phase) : Mathf.Cos(this.phase);
        this.phase += deltaTime * this.frequency;
        // The first call has no earlier sample, so it returns value unchanged.
        if (this.lastWave == null)
        {
            this.lastWave = wave;
        }
        result += (wave - this.lastWave.Value) * this.amplitude;
        this.lastWave = wave;
        return result;
    }
}
