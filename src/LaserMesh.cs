/*
 * Builds a flat grid of LineRenderer children in the object's local XY plane and keeps blinking
 * single lines. CreateLines adds the horizontal lines, then the vertical ones, all visible at
 * first. Blink then reschedules itself every 0–0.5 s, each time hiding one random visible line and
 * showing one random hidden line.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Creates a grid-shaped mesh out of lasers that blink from time to time.
/// </summary>
public class LaserMesh : MonoBehaviour
{
	#region Inspector variables
	public Material laserMaterial;
	public float gridWidth = 5;
	public float gridHeight = 5;
	public float gridStep = 1;
	public float laserWidth = 0.1f;
	#endregion
	#region Private variables
	List<LineRenderer> allLines = new List<LineRenderer>();
	List<LineRenderer> visibleLines = new List<LineRenderer>();
	List<LineRenderer> hiddenLines = new List<LineRenderer>();
	#endregion
	#region MonoBehaviour functions
	void Start ()
	{
		CreateLines();
		UpdateTimer();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	#endregion
	#region Private functions
	private void UpdateTimer()
	{
		Invoke("Blink", Random.Range(0.0f, 0.5f));
	}
	
	private void Blink()
	{
		int moveFromVisibleToHiddenIndex = -1;
		// On the first Blink the hidden list reaches only one line, so nothing is shown again.
		// From then on each call hides one line and shows one, keeping one or two lines hidden. A
		// line hidden in this call can be picked to show again right away.
		if (visibleLines.Count > 1)
		{
			moveFromVisibleToHiddenIndex = Random.Range(0, visibleLines.Count);
			LineRenderer lineTemp = visibleLines[moveFromVisibleToHiddenIndex];
			visibleLines.RemoveAt(moveFromVisibleToHiddenIndex);
			lineTemp.enabled = false;
			hiddenLines.Add(lineTemp);
		}
		if (hiddenLines.Count > 1)
		{
			int index = Random.Range(0, hiddenLines.Count);
			LineRenderer lineTemp = hiddenLines[index];
			hiddenLines.RemoveAt(index);
			lineTemp.enabled = true;
			visibleLines.Add(lineTemp);
		}
		UpdateTimer();
	}
	
	private LineRenderer CreateLine(Vector3 a, Vector3 b)
	{
		GameObject g = new GameObject();
		g.transform.parent = transform;
		g.transform.position = transform.position;
		g.transform.rotation = transform.rotation;
		LineRenderer line = g.AddComponent<LineRenderer>();
		// Points are local to a child placed at the parent's pose, so the grid moves and turns
		// with this object.
		line.useWorldSpace = false;
		line.SetPositions(new[] {a, b});
		line.material = laserMaterial;
		line.SetWidth(laserWidth, laserWidth);
		return line;
	}
	
	private void CreateLines()
	{
		// With gridHeight 5 and step 1, i runs 0 to 5, making six horizontal lines. The float sum
		// can drift on uneven steps and drop the last line. A step of 0 or less never ends the
		// loop.
		for (float i = 0; i <= gridHeight; i += gridStep)
		{
			allLines.Add(CreateLine(new Vector3(0, i, 0), new Vector3(gridWidth, i, 0)));
		}
		for (float i = 0; i <= gridWidth; i += gridStep)
		{
			allLines.Add(CreateLine(new Vector3(i, 0, 0), new Vector3(i, gridHeight, 0)));
		}
		visibleLines.AddRange(allLines);
	}
	#endregion
}
