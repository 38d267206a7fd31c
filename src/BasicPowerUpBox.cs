/// <summary>
/// Power-up box whose effect settings are looked up once, at construction, from
/// Constantes.PowerUpConfigs by its concrete runtime type.
/// </summary>
public abstract class BasicPowerUpBox : PowerUpBox
{
    #region Variables
    private IEffectable mEffectConfig;
    #endregion

    #region Constructors
    public BasicPowerUpBox()
    {
        mEffectConfig = Constantes.PowerUpConfigs.GetEffectable(GetType());
    }
    #endregion

    #region Properties
    protected override IEffectable Effectable
    {
        get { return mEffectConfig; }
    }
    #endregion
}
