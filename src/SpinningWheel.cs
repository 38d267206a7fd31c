using System.Collections.Generic;
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Draws one random concrete type per category of ISpinnable, avoiding repeats until a category's
/// pool runs dry and avoiding pairings that either side lists as blocked.
/// </summary>
public class SpinningWheel{
    /// <summary>
    /// One throwaway instance per concrete type in each category, kept only to ask about
    /// eligibility and blocked types without picking it.
    /// </summary>
    Dictionary<Type, List<ISpinnable>> mISpinnableTemplates = new Dictionary<Type, List<ISpinnable>>();
    /// <summary>
    /// Per category, the types not yet drawn since the last refill; picks are removed here so a
    /// type does not repeat until the pool is refilled.
    /// </summary>
    Dictionary<Type, List<Type>> mPossibleSpinnables = new Dictionary<Type, List<Type>>();
    /// <summary>
    /// Current pick per category; null until ChooseSpinnable runs for that category.
    /// </summary>
    Dictionary<Type, ISpinnable> mChosenSpinnables = new Dictionary<Type, ISpinnable>();

    public SpinningWheel()
    {
        Util.GetDirectSubclasses<ISpinnable>().ForEach(spinnableType =>
        {
            mISpinnableTemplates[spinnableType] = new List<ISpinnable>();
            Util.GetSubclasses(spinnableType).ForEach(specificSpinnable =>
            {
                mISpinnableTemplates[spinnableType].Add(specificSpinnable.GetConstructor(new Type[] { }).Invoke(new object[] { }) as ISpinnable);
            });
            mPossibleSpinnables[spinnableType] = new List<Type>();
            // The pool must exist before the refill, because RefillPossibleSpinnables clears and
            // fills the list in place.
            RefillPossibleSpinnables(spinnableType);
            mChosenSpinnables[spinnableType] = null;
        });
    }

    /// <summary>
    /// Resets the pool to every subclass, then drops each type whose template says it is not
    /// eligible right now, so eligibility is checked again on every refill.
    /// </summary>
    void RefillPossibleSpinnables(Type spinnableType)
    {
        mPossibleSpinnables[spinnableType].Clear();
        mPossibleSpinnables[spinnableType].AddRange(Util.GetSubclasses(spinnableType));
        for (int i = 0; i < mISpinnableTemplates[spinnableType].Count; i++)
        {
            if (!mISpinnableTemplates[spinnableType].ElementAt(i).GetEligible())
            {
                mPossibleSpinnables[spinnableType].Remove(mISpinnableTemplates[spinnableType].ElementAt(i).GetType());
            }
        }
    }

    public List<ISpinnable> ChooseAllSpinnables()
    {
        Util.GetDirectSubclasses<ISpinnable>().ForEach(mSpinnableSubclass =>
        {
            // Clearing every pick first means the first category drawn sees no blocks, and each
            // later category is blocked only by picks made earlier in this pass.
            mChosenSpinnables[mSpinnableSubclass] = null;
        });
        for (int i = 0; i < mChosenSpinnables.Count; i++)
        {
            ChooseSpinnable(mChosenSpinnables.ElementAt(i).Key);
        }
        return GetChosenSpinnables();
    }

    /// <summary>
    /// Picks a type for one category, rerolling that category while the other categories keep their
    /// picks.
    /// </summary>
    public ISpinnable ChooseSpinnable(Type spinnableParentType)
    {
        List<Type> mBlockedSpinnables = new List<Type>();
        for (int i = 0; i < mChosenSpinnables.Count; i++)
        {
            KeyValuePair<Type, ISpinnable> mPair = mChosenSpinnables.ElementAt(i);
            // The category being rerolled is skipped, so its old pick never blocks its
            // replacement.
            if (mPair.Key != spinnableParentType && mPair.Value != null)
            {
                mBlockedSpinnables.AddRange(
                    mPair.Value.BlockedSpinnables
                );
            }
        }
        // The block is two-way: a candidate is also excluded when its own BlockedSpinnables list
        // names a type currently picked in another category.
        for (int i = 0; i < mISpinnableTemplates[spinnableParentType].Count; i++)
        {
            for (int j = 0; j < mISpinnableTemplates[spinnableParentType][i].BlockedSpinnables.Count; j++)
            {
                for (int k = 0; k < mChosenSpinnables.Count; k++)
                {
                    KeyValuePair<Type, ISpinnable> mPair = mChosenSpinnables.ElementAt(k);
                    if (mPair.Key != spinnableParentType && mPair.Value != null)
                    {
                        if (mISpinnableTemplates[spinnableParentType][i].BlockedSpinnables[j] == mPair.Value.GetType())
                        {
                            mBlockedSpinnables.Add(mISpinnableTemplates[spinnableParentType][i].GetType());
                        }
                    }
                }
            }
        }
        List<Type> mAllowedSpinnables = new List<Type>(mPossibleSpinnables[spinnableParentType].Except(mBlockedSpinnables));

        // An exhausted or fully blocked pool is refilled once and filtered again; the blocked list
        // stays the same.
        if (mAllowedSpinnables.Count == 0)
        {
            RefillPossibleSpinnables(spinnableParentType);
            mAllowedSpinnables = new List<Type>(mPossibleSpinnables[spinnableParentType].Except(mBlockedSpinnables));
        }

        // Range with int arguments excludes the upper bound; with allowed {A, C}, it returns 0 or
        // 1.
        int mRandomI = UnityEngine.Random.Range(0, mAllowedSpinnables.Count);
        // A fresh instance is built rather than reusing the template, so per-pick changes such as
        // mission variables stay on the chosen object.
        mChosenSpinnables[spinnableParentType] = mAllowedSpinnables[mRandomI].GetConstructor(new Type[] { }).Invoke(new object[] { }) as ISpinnable;
        mPossibleSpinnables[spinnableParentType].Remove(mChosenSpinnables[spinnableParentType].GetType());
        // Runs after every pick, so rerolling either the effect or the mission brings the
        // mission's variables back in line with the current effect.
        SetChosenSpinnablesSpecificConfigs();
        return mChosenSpinnables[spinnableParentType];
    }

    void SetChosenSpinnablesSpecificConfigs()
    {
        if (mChosenSpinnables[typeof(ISpinnableSpecialEffect)] != null
            && mChosenSpinnables[typeof(ISpinnableMission)] != null
        )
        {
            SpinnableMissionVariablesDatapack mModifiedMissionVariableValue = null;
            // The effect is asked about the mission's concrete type; without a match, the mission
            // goes back to its defaults.
            if ((mChosenSpinnables[typeof(ISpinnableSpecialEffect)] as ISpinnableSpecialEffect)
                .TryGetModifiedMissionValues(
                    mChosenSpinnables[typeof(ISpinnableMission)].GetType(),
                    out mModifiedMissionVariableValue)
            )
            {
                (mChosenSpinnables[typeof(ISpinnableMission)] as ISpinnableMission)
                    .ChangeMissionVariables(
                        mModifiedMissionVariableValue.BaseTargetValue,
                        mModifiedMissionVariableValue.IncrementValues);
            }
            else
            {
                (mChosenSpinnables[typeof(ISpinnableMission)] as ISpinnableMission).ResetMissionVariables();
            }
        }
    }

    /// <summary>
    /// Skips categories with no pick yet and keeps the dictionary's enumeration order.
    /// </summary>
    public List<ISpinnable> GetChosenSpinnables()
    {
        List<ISpinnable> mResultList = new List<ISpinnable>();
        for (int i = 0; i < mChosenSpinnables.Count; i++)
        {
            if (mChosenSpinnables.ElementAt(i).Value != null)
            {
                mResultList.Add(mChosenSpinnables.ElementAt(i).Value);
            }
        }
        return mResultList;
    }

    public bool TryGetChosenSpinnable(Type spinnableParentType, out ISpinnable chosenSpinnable)
    {
        // Returns true for any known category, even when nothing has been picked yet and the value
        // is null.
        if (mChosenSpinnables.ContainsKey(spinnableParentType))
        {
            chosenSpinnable = mChosenSpinnables[spinnableParentType];
            return true;
        }
        chosenSpinnable = null;
        return false;
    }
}
