using UnityEngine;

/// <summary>
/// Shows the persisted hard-currency balance, read again on each refresh.
/// </summary>
public class SetValue_TotalHardCurrency : SetValueBehaviour
{
    protected override int GetValue()
    {
        return PersistenceManager.Instance.GetInt("HardCurrency");
    }
}
