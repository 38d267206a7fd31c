/*
 * Base class for notification messages that depend on the player's progress. The constructor calls
 * three virtual hooks to capture the required unlockable features, the required tutorial phase
 * types and the message texts. GetEligible then checks a persisted flag for each requirement.
 */
using System;

using static Unlockables;

public abstract class AbstractNotificationMessage
{
    private AbstractUnlockable[] mRequiredUnlockableFeatures;
    private Type[] mRequiredUnlockableTutorialsTypes;

    /// <summary>
    /// The hooks are virtual calls made from the base constructor, so subclass overrides run before
    /// any subclass constructor body. Overrides must not depend on subclass fields.
    /// </summary>
    public AbstractNotificationMessage()
    {
        mRequiredUnlockableFeatures = GetRequiredUnlockableFeatures();
        mRequiredUnlockableTutorialsTypes = GetRequiredTutorialsTypes();
        Messages = GetMessages();
    }

    public string[] Messages { get; private set; }

    protected virtual AbstractUnlockable[] GetRequiredUnlockableFeatures()
    {
        return new AbstractUnlockable[0];
    }

    protected virtual Type[] GetRequiredTutorialsTypes()
    {
        return new Type[0];
    }

    protected virtual string[] GetMessages()
    {
        return new string[0];
    }

    public bool GetEligible()
    {
        // Flags are looked up by key prefix plus ToString of the feature or tutorial type, and
        // only a stored value of exactly 1 counts.
        return mRequiredUnlockableFeatures.TrueForAll(feature => PersistenceManager.Instance.GetInt("FeatureUnlocked_" + feature.ToString()) == 1) &&
            mRequiredUnlockableTutorialsTypes.TrueForAll(tutorial => PersistenceManager.Instance.GetInt("TutorialPhaseComplete_" + tutorial.ToString()) == 1);
    }
}
