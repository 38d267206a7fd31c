/*
 * Shows or hides a group of child text meshes and runs a shared alpha animation over them while
 * shown; the object starts hidden, and hiding it or destroying it stops and removes the animation.
 */
using UnityEngine;

public class GlowingTexts : MonoBehaviour 
{
	private NewCodeAnimationManager.NewTk2dTextAlphaAnimation mTextGlowAnim = new NewCodeAnimationManager.NewTk2dTextAlphaAnimation(new float[]{0, 1, 1.5f, 2.5f}, new System.ValueType[]{0.25f, 0.7f, 0.7f, 0.25f}, 0.25f);
	private tk2dTextMesh[] mTextMeshes;
	
	private void Awake()
	{
		mTextMeshes = gameObject.GetComponentsInChildren<tk2dTextMesh>();
		// The children are gathered before hiding, so the array is ready when SetaAtivacao(true)
		// is first called.
		gameObject.SetActive(false);
	}
	
	public void SetaAtivacao(bool value)
	{
		if (value)
		{
			gameObject.SetActive(true);
			NewCodeAnimationManager.Instance.ActivateAnimation(mTextGlowAnim, mTextMeshes, false, true);
		}
		else
		{
			gameObject.SetActive(false);
			NewCodeAnimationManager.Instance.StopAndRemoveAnimation(mTextGlowAnim);
		}
	}
	
	private void OnDestroy()
	{
		NewCodeAnimationManager.Instance.StopAndRemoveAnimation(mTextGlowAnim);
	}
}
