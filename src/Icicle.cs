/*
 * Animates a LineRenderer that hangs straight down from the object and whose length drifts up and
 * down around minLength–maxLength. Update redraws the line and then moves the length by
 * currentVelocity. When the length leaves the range, SetNextVelocity picks a new random speed that
 * points back inside and schedules SetNewMagnitude, which later jumps the length to a random value
 * in range.
 */
using UnityEngine;

/// <summary>
/// Stretches a line downwards and back at random speeds.
/// </summary>
public class Icicle : MonoBehaviour
{
	#region Public variables
	public float minLength = 1.0F;
	public float maxLength = 5.0F;
	public float minVelocityDelay = 1;
	public float maxVelocityDelay = 5;
	public float minVelocity = 1;
	public float maxVelocity = 3;
	public float minWidth = .1f;
	public float maxWidth = .2f;
	public float minWidthStep = 0.01f;
	public float maxWidthStep = 0.02f;
	#endregion
	#region Private variables
	float currentLength = 0;
	float currentVelocity = 0;
	LineRenderer lineRenderer;
	#endregion
	#region MonoBehaviour functions
	void Start ()
	{
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.useWorldSpace = true;
		lineRenderer.SetWidth(Random.Range(minWidth, maxWidth), Random.Range(minWidthStep, maxWidthStep));
		SetNewMagnitude();
		UpdatePositions();
		SetNextVelocity();
	}
	
	void Update ()
	{
		UpdatePositions();
		// SetNextVelocity is called again on every frame the length stays out of range, and each
		// call queues another delayed SetNewMagnitude.
		if (currentLength < minLength || currentLength > maxLength) {
			SetNextVelocity();
		}
		currentLength += currentVelocity * Time.deltaTime;
	}
	#endregion
	#region Private functions
	private void SetNewMagnitude()
	{
		currentLength = Random.Range(minLength, maxLength);
	}
	
	private void SetNextVelocity()
	{
		// Reverses the current direction by default. Mathf.Sign(0) is 1, so the first call from
		// Start gives −1 and the line starts by shortening unless the range checks below override
		// it.
		float mult = -Mathf.Sign(currentVelocity);
		if (currentLength < minLength) {
			mult = 1;
		}
		if (currentLength > maxLength) {
			mult = -1;
		}
		currentVelocity = Random.Range(minVelocity, maxVelocity) * mult;
		Invoke("SetNewMagnitude", Random.Range(minVelocityDelay, maxVelocityDelay));
	}
	
	private void UpdatePositions() {
		lineRenderer.SetPositions(new[] {
				transform.position,
				transform.position + Vector3.down * currentLength
			});
	}
	#endregion
}
