/*
 * Shows or hides an arrow that bobs along its local up axis, with the motion run by
 * NewCodeAnimationManager's shared instance; the arrow starts hidden.
 */
using UnityEngine;

public class MovingArrow : MonoBehaviour {

    NewCodeAnimationManager.NewGameobjectLocalPositionAnimation mArrowMovementAnim;

    void Awake(){
        this.gameObject.SetActive(false);        
    }

    public void SetaAtivacao(bool value){
        // Built once, on the first call, from the position at that moment: it starts there,
        // reaches 0.1 units along local up at keyframe time 0.4, and returns at 0.8.
        if(mArrowMovementAnim == null)
            mArrowMovementAnim = new NewCodeAnimationManager.NewGameobjectLocalPositionAnimation(new float[]{0f, 0.4f, 0.8f}, new System.ValueType[]{this.transform.localPosition, this.transform.localPosition + (this.transform.up * 0.1f), this.transform.localPosition}, this.transform.localPosition);

        if(value){
            this.gameObject.SetActive(true);
            // Activation is done after SetActive(true), with the arrow passed as the animation's
            // target.
            NewCodeAnimationManager.Instance.ActivateAnimation(mArrowMovementAnim, new object[]{this.gameObject}, false, true);
        }else{
            this.gameObject.SetActive(false);
            NewCodeAnimationManager.Instance.StopAndRemoveAnimation(mArrowMovementAnim);
        }
    }

    void OnDestroy(){
        NewCodeAnimationManager.Instance.StopAndRemoveAnimation(mArrowMovementAnim);
    }
}
