/*
 * Power-up box whose effect comes from its type's entry in PowerUpConfigs.
 */
using UnityEngine;

public class MultipleBombsBox : BasicPowerUpBox
{
    #region Constructors
    public MultipleBombsBox()
    {
    }
    #endregion
}
