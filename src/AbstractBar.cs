/*
 * Shows a value as a row of block objects, a number of which are active. SetValues builds the row
 * by cloning the first child, then shows blocks for the current value. HandleValueChanged turns a
 * value into a block count through the ratio of BARS to MAXIMUM, activates that many leading
 * children and deactivates the rest.
 */
using UnityEngine;

public abstract class AbstractBar : MonoBehaviour {

    public int BARS = 10;
    public float BAR_DISTANCE = 0.07f;
    protected float MAXIMUM = 100;
    private float CURRENT = 100;
    private float ratioMultiplier;

    protected enum BlocksRoundingMode {
        Floor,
        Round,
        Ceil
    }
    
    public void SetValues(float maximum, float current) {
        MAXIMUM = maximum;
        CURRENT = current;
        // The ratio must be set before HandleValueChanged below, which reads it.
        this.RecalculateRatioMultiplier();

        GameObject originalElem = transform.GetChild(0).gameObject;
        for (int i = 1; i < this.BARS; i++) {
            GameObject hpBlock = (GameObject)Instantiate(originalElem);
            hpBlock.name = originalElem.name + (i + 1);
            hpBlock.transform.parent = this.gameObject.transform;
            // Each clone is offset along x by BAR_DISTANCE times its index, so with 0.07 the
            // fourth block sits 0.21 right of the first.
            hpBlock.transform.position = new Vector3(originalElem.transform.position.x + this.BAR_DISTANCE * i,
                                                         originalElem.transform.position.y,
                                                         originalElem.transform.position.z);
        }
        // Clones are added first so the loops in HandleValueChanged reach them.
        HandleValueChanged(CURRENT, BlocksRoundingMode.Ceil);
        this.AfterSetValues();
    }

    public virtual void AfterSetValues() {

    }

    protected void RecalculateRatioMultiplier() {
        this.ratioMultiplier = BARS / MAXIMUM;
    }
    
    /// <summary>
    /// With BARS 10 and MAXIMUM 100 the ratio is 0.1, so a value of 34 gives 3.4: Ceil shows 4
    /// blocks, Floor and Round show 3.
    /// </summary>
    protected void HandleValueChanged(float newValue, BlocksRoundingMode roundingMode) {
        CURRENT = newValue;
        int blocks = 0;
        switch(roundingMode) {
            case BlocksRoundingMode.Ceil:
                blocks = Mathf.CeilToInt(CURRENT * ratioMultiplier);
                break;
            case BlocksRoundingMode.Floor:
                blocks = Mathf.FloorToInt(CURRENT * ratioMultiplier);
                break;
            case BlocksRoundingMode.Round:
                blocks = Mathf.RoundToInt(CURRENT * ratioMultiplier);
                break;
        }

        // Children are taken in sibling order, so the active blocks are the leading ones.
        for (int i = 0; i < blocks; i++) {
            this.ActivateBlock(this.transform.GetChild(i).gameObject);
        }
        for (int i = blocks; i < this.transform.childCount; i++) {
            this.DeactivateBlock(this.transform.GetChild(i).gameObject);
        }
    }

    protected virtual void DeactivateBlock(GameObject gameObj) {
        gameObj.active = false;
    }

    protected virtual void ActivateBlock(GameObject gameObj) {
        gameObj.active = true;
    }
}
