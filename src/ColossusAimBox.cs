/*
 * Power-up box whose effect comes from its type's entry in PowerUpConfigs.
 */
using UnityEngine;

public class ColossusAimBox : BasicPowerUpBox
{
    #region Constructors
    public ColossusAimBox()
    { }
    #endregion
}
