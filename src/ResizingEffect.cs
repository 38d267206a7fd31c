/*
 * Shrinks the object to 95% of its scale while touched and enlarges its colliders by 1/0.95 at the
 * same moment, so their world-space extent stays what it was; touch end restores both. Start
 * captures the original and target sizes, so touches must not arrive before it has run.
 */
using UnityEngine;

[RequireComponent(typeof(ITouchable))]
public class ResizingEffect : ITouchableEffects
{
	private const float SCALE = 0.95f;
	
	private Vector3 INITIAL_SIZE, FINAL_SIZE;
	private Vector3[] INITIAL_COLLIDER_SIZE, FINAL_COLLIDER_SIZE;
	
	private Collider[] mCollidersList;


    void Start()
	{
        mCollidersList = GetComponents <Collider> ();

        //Get the initial button scale
        INITIAL_SIZE = transform.localScale;
        FINAL_SIZE = INITIAL_SIZE * SCALE;


        //Get the initial collider scale
        INITIAL_COLLIDER_SIZE = new Vector3 [mCollidersList.Length];
        // Arrays are indexed in step with mCollidersList. A sphere keeps its radius in x, and a
        // capsule its radius in x and height in y. Other collider types stay zero and are never
        // written back.
        FINAL_COLLIDER_SIZE = new Vector3 [mCollidersList.Length];
        for (int i = 0; i < mCollidersList.Length; i++) {
            if (mCollidersList[i] is BoxCollider) {
                INITIAL_COLLIDER_SIZE[i] = ((BoxCollider)mCollidersList[i]).size;
            } else if (mCollidersList[i] is SphereCollider) {
                INITIAL_COLLIDER_SIZE[i].x = ((SphereCollider)mCollidersList[i]).radius;
            } else if (mCollidersList[i] is CapsuleCollider) {
                INITIAL_COLLIDER_SIZE[i].x = ((CapsuleCollider)mCollidersList[i]).radius;
                INITIAL_COLLIDER_SIZE[i].y = ((CapsuleCollider)mCollidersList[i]).height;
            }
            
            // For a box of size (2, 1, 1) this gives about (2.105, 1.053, 1.053), which the 0.95
            // scale brings back to (2, 1, 1) in world space.
            FINAL_COLLIDER_SIZE[i] = INITIAL_COLLIDER_SIZE[i] * 1f/SCALE;
        }
	}

    public override void OnTouchBegan()
    {
        for (int i = 0; i < mCollidersList.Length; i++) {
            if (mCollidersList[i] is BoxCollider) {
                ((BoxCollider)mCollidersList[i]).size = (FINAL_COLLIDER_SIZE[i]);
            } else if (mCollidersList[i] is SphereCollider) {
                ((SphereCollider)mCollidersList[i]).radius = (FINAL_COLLIDER_SIZE[i].x);
            } else if (mCollidersList[i] is CapsuleCollider) {
                ((CapsuleCollider)mCollidersList[i]).radius = (FINAL_COLLIDER_SIZE[i].x);
                ((CapsuleCollider)mCollidersList[i]).height = (FINAL_COLLIDER_SIZE[i].y);
            }
        }
        transform.localScale = FINAL_SIZE;
    }
		
    public override void OnTouchEnded()
    {
        // Restores the scale captured in Start, overwriting any scale change made by other code
        // since.
        transform.localScale = INITIAL_SIZE;
        for (int i = 0; i < mCollidersList.Length; i++) {
            if (mCollidersList[i] is BoxCollider) {
                ((BoxCollider)mCollidersList[i]).size = (INITIAL_COLLIDER_SIZE[i]);
            } else if (mCollidersList[i] is SphereCollider) {
                ((SphereCollider)mCollidersList[i]).radius = (INITIAL_COLLIDER_SIZE[i].x);
            } else if (mCollidersList[i] is CapsuleCollider) {
                ((CapsuleCollider)mCollidersList[i]).radius = (INITIAL_COLLIDER_SIZE[i].x);
                ((CapsuleCollider)mCollidersList[i]).height = (INITIAL_COLLIDER_SIZE[i].y);
            }
        }
    }
}
