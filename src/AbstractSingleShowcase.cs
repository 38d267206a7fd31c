/*
 * Base for one showcase panel: supplies its click action and eligibility.
 */
using UnityEngine;

public abstract class AbstractSingleShowcase : MonoBehaviour
{

    public abstract System.Action GetClickAction();
    public abstract bool         GetEligible();
}
