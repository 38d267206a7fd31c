// Stands in for the 2D Toolkit plugin's tk2dTextMesh: the text, colours and scale as state; sizes are a monospace estimate.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	[SerializeField] private string mText = "";
	[SerializeField] private Color mColor = Color.white;
	[SerializeField] private Color mColor2 = Color.white;
	[SerializeField] private Vector3 mScale = Vector3.one;

	public string text { get { return mText; } set { mText = value; } }

	public Color color { get { return mColor; } set { mColor = value; } }

	/// <summary>The colour of the gradient's lower part.</summary>
	public Color color2 { get { return mColor2; } set { mColor2 = value; } }

	public Vector3 scale { get { return mScale; } set { mScale = value; } }

	/// <summary>Builds the mesh in tk2d. Nothing is drawn here, and the values above are kept as set.</summary>
	public void Commit()
	{
	}

	/// <summary>Centred at zero: the longest line's characters * 0.6 wide and one unit per line high, times the scale.</summary>
	public Bounds GetEstimatedMeshBoundsForString(string str)
	{
		string[] lines = (str ?? "").Split('\n');
		int longest = 0;
		foreach (string line in lines)
			longest = Mathf.Max(longest, line.Length);
		return new Bounds(Vector3.zero, new Vector3(longest * 0.6f * Mathf.Abs(mScale.x), lines.Length * 1f * Mathf.Abs(mScale.y), 0f));
	}
}
