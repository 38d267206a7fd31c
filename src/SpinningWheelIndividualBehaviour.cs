/*
 * Animates one wheel. Its faces cycle through the subclasses of the wheel's parent type until the
 * given time has passed; then it lands on the chosen spinnable, shows that spinnable's label and
 * raises StoppedSpinning. SpinThenChoose starts a spin, and Update advances it each frame. Awake
 * must run first, because it builds the type list and caches the text meshes.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public abstract class SpinningWheelIndividualBehaviour : MonoBehaviour
{

    /// <summary>
    /// Seconds per face, so a 1.2 s spin shows about 15 faces.
    /// </summary>
    private const float SPIN_SWITCH_LENGTH = 0.08f;
    /// <summary>
    /// The chosen label may wrap to at most two lines within the measured width.
    /// </summary>
    private const int MAX_CHOSEN_SPINNABLE_LABEL_LINES = 2;

    public GameObject ReSpinButton;
    public GameObject ChosenSpinnableLabelObj;
    public GameObject CategoryLabelObj;

    private float mSpinTotalLength;
    private float mElapsedSwitch;
    private float mElapsedTotal;

    private List<Type> mSpinnableTypes;

    private tk2dSpriteAnimator mAnimator;
    private int mTargetSpinnableIndex = -1;
    private tk2dTextMesh mChosenSpinnableLabelTextMesh;
    private Vector3 mChosenSpinnableOriginalLabelTextMeshScale;
    private bool mIsSpinning;

    private ISpinnable mCurrentChosenSpinnable;

    /// <summary>
    /// Width of the label's authored text, measured in Awake and used as the wrapping limit for
    /// chosen labels.
    /// </summary>
    private float mMaxChosenSpinnableLabelTextLength;

    private int _currentIndex;

    public event EventHandler<EventArgs> StoppedSpinning;

    public abstract Type GetSpinnableParentType();

    public abstract string GetSpinningCategoryName();

    /// <summary>
    /// The setter ignores the assigned value and advances one step, wrapping to 0 at the end of the
    /// list: with three types, incrementing from 2 gives 0.
    /// </summary>
    private int mCurrentIndex
    {
        get
        {

            return _currentIndex;
        }
        set
        {
            _currentIndex++;
            if (_currentIndex >= mSpinnableTypes.Count)
            {
                _currentIndex = 0;
            }
        }
    }

    void Awake()
    {
        mAnimator = GetComponent<tk2dSpriteAnimator>();
        mChosenSpinnableLabelTextMesh = ChosenSpinnableLabelObj.GetComponent<tk2dTextMesh>();
        // The authored label text sets the width limit, so it is measured before being replaced
        // with "???".
        mMaxChosenSpinnableLabelTextLength = mChosenSpinnableLabelTextMesh.GetEstimatedMeshBoundsForString(mChosenSpinnableLabelTextMesh.text).size.x;
        mChosenSpinnableOriginalLabelTextMeshScale = mChosenSpinnableLabelTextMesh.scale;
        mChosenSpinnableLabelTextMesh.text = "???";

        tk2dTextMesh categoryTextMesh = CategoryLabelObj.GetComponent<tk2dTextMesh>();
        // The category title is fitted on one line within the width of its authored text.
        float textCategoryMaxWidth =
                categoryTextMesh.GetEstimatedMeshBoundsForString(categoryTextMesh.text).size.x;
        categoryTextMesh.text = GetSpinningCategoryName().ToUpper();
        Util.FormatTk2dTextMesh(ref categoryTextMesh, 1, textCategoryMaxWidth);


        // Every face type for this wheel; the animator needs a clip named after each type's
        // ToString().
        mSpinnableTypes = new List<Type>(Util.GetSubclasses(GetSpinnableParentType(), true));

        ReSpinButton.SetActive(false);
    }

    public void SpinThenChoose(List<ISpinnable> chosenSpinnables, float spinLength)
    {
        // Keeps only spinnables of this wheel's types and takes the first. The list must contain
        // one, otherwise indexing throws; given that, the target index found below is never -1.
        List<ISpinnable> spinnables = new List<ISpinnable>(
                chosenSpinnables.Where((spinnable) => { return mSpinnableTypes.Contains(spinnable.GetType()); }));
        mCurrentChosenSpinnable = spinnables[0];


        Type mCurrentChosenSpinnableType = mCurrentChosenSpinnable.GetType();

        mTargetSpinnableIndex = mSpinnableTypes.IndexOf(mCurrentChosenSpinnableType);

        mSpinTotalLength = spinLength;
        mIsSpinning = true;
        // Starting the switch timer full makes the first Update show a new face at once.
        mElapsedSwitch = SPIN_SWITCH_LENGTH;
        mElapsedTotal = 0f;
    }

    void Update()
    {
        if (mIsSpinning)
        {
            mElapsedSwitch += Time.deltaTime;
            mElapsedTotal += Time.deltaTime;

            if (mElapsedSwitch >= SPIN_SWITCH_LENGTH)
            {
                // Subtracting keeps the leftover time, yet at most one face switch happens per
                // frame.
                mElapsedSwitch -= SPIN_SWITCH_LENGTH;
                mCurrentIndex++;
                mAnimator.Play(mSpinnableTypes[mCurrentIndex].ToString());
            }

            // Landing happens once, since mIsSpinning is cleared here. It shows the target face,
            // fits the label, enables respin and raises the event.
            if (mElapsedTotal >= mSpinTotalLength)
            {
                mAnimator.Play(mSpinnableTypes[mTargetSpinnableIndex].ToString());
                // The scale is reset before formatting, so each result is fitted from the original
                // scale.
                mChosenSpinnableLabelTextMesh.scale = mChosenSpinnableOriginalLabelTextMeshScale;
                mChosenSpinnableLabelTextMesh.text = mCurrentChosenSpinnable.GetSpinnableLabel().ToUpper();
                Util.FormatTk2dTextMesh(ref mChosenSpinnableLabelTextMesh, MAX_CHOSEN_SPINNABLE_LABEL_LINES, mMaxChosenSpinnableLabelTextLength);
                mIsSpinning = false;
                ReSpinButton.SetActive(true);
                if (StoppedSpinning != null)
                {
                    StoppedSpinning(this, EventArgs.Empty);
                }

            }
        }


    }

}
