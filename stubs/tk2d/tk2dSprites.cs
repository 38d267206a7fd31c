// Stands in for the 2D Toolkit plugin's tk2dBaseSprite, tk2dSprite, tk2dSlicedSprite and tk2dAnimatedSprite: state only, nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] private Color mColor = Color.white;
	[SerializeField] private Vector3 mScale = Vector3.one;

	public Color color { get { return mColor; } set { mColor = value; } }

	public Vector3 scale { get { return mScale; } set { mScale = value; } }
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
	[SerializeField] private Vector2 mDimensions = new Vector2(50f, 50f);

	public float borderLeft;
	public float borderRight;
	public float borderTop;
	public float borderBottom;

	public Vector2 dimensions { get { return mDimensions; } set { mDimensions = value; } }
}

/// <summary>The old animated sprite: plays the clips of its library `anim`, chosen by `clipId`.</summary>
public class tk2dAnimatedSprite : tk2dSprite
{
	public tk2dSpriteAnimation anim;
	public int clipId;

	private readonly tk2dClipPlayback mPlayback = new tk2dClipPlayback();

	/// <summary>Plays the clip `clipId` from its first frame.</summary>
	public void Play()
	{
		if (anim == null || clipId < 0 || clipId >= anim.clips.Length)
			Debug.LogWarning(name + ": tk2dAnimatedSprite has no clip " + clipId + " to play");
		else
			mPlayback.Play(anim.clips[clipId]);
	}

	public void Play(string clipName)
	{
		int id = anim != null ? anim.GetClipIdByName(clipName) : -1;
		if (id < 0)
		{
			Debug.LogWarning(name + ": tk2dAnimatedSprite has no clip named " + clipName);
			return;
		}
		clipId = id;
		Play();
	}

	public void StopAndResetFrame()
	{
		mPlayback.StopAndResetFrame();
	}

	private void Update()
	{
		mPlayback.Advance(Time.deltaTime);
	}
}
