using UnityEngine;

/// <summary>
/// Keeps a text mesh within the width that its text from the editor takes: a longer text set at
/// run time is scaled down to fit, a shorter one goes back to the first scale.
/// </summary>
public class TextMaximumWidthPreserver : MonoBehaviour
{
	private tk2dTextMesh mTextMesh;
	private Vector3 mOriginalScale;
	private float mMaxWidth;

	void Awake()
	{
		mTextMesh = GetComponent<tk2dTextMesh>();
		mOriginalScale = mTextMesh.scale;
		mMaxWidth = mTextMesh.GetEstimatedMeshBoundsForString(mTextMesh.text).size.x;
	}

	/// <summary>
	/// Called after the text changes, before the mesh is committed.
	/// </summary>
	public void ApplyPreservation()
	{
		mTextMesh.scale = mOriginalScale;

		float width = mTextMesh.GetEstimatedMeshBoundsForString(mTextMesh.text).size.x;
		if (width > mMaxWidth)
		{
			// Uniform shrink: a text 1.25 times too wide gets 0.8 of the scale.
			float shrink = mMaxWidth / width;
			mTextMesh.scale = new Vector3(mOriginalScale.x * shrink, mOriginalScale.y * shrink, mOriginalScale.z);
		}
	}
}
