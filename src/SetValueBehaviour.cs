/*
 * Base for labels that show one integer. Awake caches the text mesh and writes GetValue, and
 * UpdateValue rewrites it, doing nothing when there is no text mesh.
 */
using UnityEngine;

public abstract class SetValueBehaviour : MonoBehaviour
{
    private tk2dTextMesh mTextMesh;

    protected abstract int GetValue();

    void Awake()
    {
        mTextMesh = GetComponent<tk2dTextMesh>();
        UpdateValue();
    }

    public void UpdateValue()
    {
        if (mTextMesh != null)
        {
            mTextMesh.text = GetValue().ToString();
        }
    }

}
