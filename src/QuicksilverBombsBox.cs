/*
 * Power-up box whose effect comes from its type's entry in PowerUpConfigs.
 */
using UnityEngine;

public class QuicksilverBombsBox : BasicPowerUpBox
{
    #region Constructors
    public QuicksilverBombsBox()
    {
    }
    #endregion
}
