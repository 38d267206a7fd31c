/*
 * Gives every concrete enemy vehicle its score, XP and currency, read once in Awake from
 * level-design tables keyed by runtime type; each subclass needs an entry in all three.
 */
using UnityEngine;

public abstract class EnemyVehicle : Vehicle, ICurrencyGiver, IScorer, IXPGiver
{
    public int Score { get; private set; }
    public int XP { get; private set; }
    public int Currency { get; private set; }

    #region Generic
    protected override void Awake()
    {
        base.Awake();
        Score = LevelDesign.Instance.GetVehiclesScore()[GetType()];
        XP = LevelDesign.Instance.GetVehiclesXP()[GetType()];
        Currency = LevelDesign.Instance.GetSpawnablesCurrency()[GetType()];
    }
    #endregion
}
