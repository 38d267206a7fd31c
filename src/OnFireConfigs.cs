/*
 * Asset of plain float settings for an on-fire state: durations plus multipliers for fall time,
 * spawn amount, speed and spawn timer. Every value is 0 until set.
 */
using UnityEngine;

public class OnFireConfigs : ScriptableObject
{
    public float FallTimeMultiplier;
    public float Duration;
    public float JustFinishedDuration;
    public float AlmostFinishedDuration;
    public float SpawnMaxAmountMultiplier;
    public float InitialSpeedMultiplier;
    public float FinalSpeedMultiplier;
    public float InitialSpawnTimerMultiplier;
    public float FinalSpawnTimerMultiplier;
}
