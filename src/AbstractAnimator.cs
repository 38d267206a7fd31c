/*
 * A ScriptableObject base that holds shared particle animation settings: a list of colors, initial
 * and final sizes each paired with a random value, and flags that switch size and color animation.
 * Subclasses must implement UpdateAnimation, which receives the particles to animate.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class AbstractAnimator : ScriptableObject
{
	// colors to animate
	public Color[] Colors = new Color[] {};
	
	/// <summary>
	/// The private field keeps the value saved with the asset, and HideInInspector keeps it from
	/// being shown twice, since the property below is what the inspector displays.
	/// </summary>
	[SerializeField, HideInInspector]
	private float mInitialSize;
	[ShowInInspector]
	public float InitialSize{
		get{return mInitialSize;}
		set{mInitialSize = value;}
	}
	
	[SerializeField,HideInInspector]
	private float mRandomInitialSize;
	[ShowInInspector]
	public float RandomInitialSize{
		get{return mRandomInitialSize;}
		set{mRandomInitialSize = value;}
	}
	
	[SerializeField,HideInInspector]
	private float mFinalSize;
	[ShowInInspector]
	public float FinalSize{
		get{return mFinalSize;}
		set{mFinalSize = value;}
	}
	
	[SerializeField,HideInInspector]
	private float mRandomFinalSize;
	[ShowInInspector]
	public float RandomFinalSize{
		get{return mRandomFinalSize;}
		set{mRandomFinalSize = value;}
	}
	
	[HideInInspector,SerializeField]
	private bool mAnimateSize = true;
	[ShowInInspector]
	public bool AnimateSize{
		get{return mAnimateSize;}
		set{mAnimateSize = value;}
	}
	
	[HideInInspector,SerializeField]
	private bool mAnimateColor = true;
	[ShowInInspector]
	public bool AnimateColor{
		get{return mAnimateColor;}
		set{mAnimateColor = value;}
	}

	/// <summary>
	/// Updates the animation.
	/// </summary>
	/// <param name='particleList'>
	/// Particle list.
	/// </param>
	public abstract void UpdateAnimation ( IEnumerable<Particle> particleList);

}
