/*
 * Replaces a text mesh's design-time text with the localized interface string on Awake, optionally
 * upper-cased, and shrinks it uniformly when the new text is wider than the original.
 */
using UnityEngine;

public class LocalizedText : MonoBehaviour
{
	[SerializeField] private Enums.eLocalizedInterfaceStrings Text;
	[SerializeField] private bool Capitalize;

	private tk2dTextMesh mTextMesh;
	private float mMaxWidth;
	
	private void Awake()
	{
		mTextMesh = GetComponent<tk2dTextMesh>();
		//Measure width to know if apply scale
		mMaxWidth = mTextMesh.GetEstimatedMeshBoundsForString(mTextMesh.text).size.x;

		//Actualize text and capitalize
		string text = Strings.InterfaceStrings[Text];

		if(Capitalize)
			text = text.ToUpper();
		
		//Apply scale if necessary
		if(Util.Compare(mTextMesh.GetEstimatedMeshBoundsForString(text).size.x, mMaxWidth, 0.001f) == 1)
		{
			// E.g. scale 1, original width 100 and new width 125 give 0.8, so the new text fits
			// the original width.
			float scaleShrink = mTextMesh.scale.x * mMaxWidth / mTextMesh.GetEstimatedMeshBoundsForString(text).size.x;
			mTextMesh.scale = new Vector3(scaleShrink, scaleShrink, 1.0f);
		}
		
		//Apply
		mTextMesh.text = text;
	}
}
