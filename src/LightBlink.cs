/*
 * Switches the Light component on and off for as long as it runs. Start toggles it once, and each
 * Blink toggles it again and schedules the next Blink after a random delay.
 */
using UnityEngine;

/// <summary>
/// Makes a light source blink at random intervals.
/// </summary>
public class LightBlink : MonoBehaviour
{
	#region Public variables
	public float minBlinkDelay = 0.02f;
	public float maxBlinkDelay = 0.1f;
	#endregion
	#region Private variables
	Light myLight;
	#endregion
	#region MonoBehaviour functions
	void Start ()
	{
		myLight = GetComponent<Light>();
		Blink();
	}
	
	void Update ()
	{
	}
	#endregion
	#region Private functions
	private void Blink()
	{
		myLight.enabled = !myLight.enabled;
		Invoke("Blink", Random.Range(minBlinkDelay, maxBlinkDelay));
	}
	#endregion
}
