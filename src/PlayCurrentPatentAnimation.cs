/*
 * Plays the sprite animation named after the saved level plus one. If a level text is set, it then
 * moves that text just below the sprite, with a small gap that shrinks as the level rises.
 */
using UnityEngine;


public class PlayCurrentPatentAnimation : MonoBehaviour
{
	private const float MAX_EXTRA_OFFSET = 0.015f;
	
	public GameObject LevelTextObj;

	void Start()
	{
		tk2dAnimatedSprite spriteAnim = GetComponent<tk2dAnimatedSprite>();
		int currentLevel = PersistenceManager.Instance.GetInt("PlayerLevel")+1;

		spriteAnim.Play(currentLevel.ToString());


		if (LevelTextObj != null)
		{
			float spriteHalfY = MeshUtility.GetSize(gameObject).y/2.0F;
			float textHalfY = MeshUtility.GetSize(LevelTextObj).y/2.0F;

			// Mathf.Lerp clamps its fraction to 0..1. Level 1 gives 0.95 × 0.015 ≈ 0.014, and
			// level 20 or higher gives no gap.
			float extraOffset = Mathf.Lerp(1.0F, 0.0F, currentLevel/20.0F)*MAX_EXTRA_OFFSET;


			Vector3 offsetedPos = new Vector3(LevelTextObj.transform.position.x, transform.position.y-spriteHalfY-textHalfY-extraOffset, LevelTextObj.transform.position.z);
			LevelTextObj.transform.position = offsetedPos;
		}
	}
}
