/*
 * Returns the saved MagneticBomb count, keyed by a prefix plus the type's text.
 */
using UnityEngine;

public class SetValue_TotalMagCount : SetValueBehaviour
{
	protected override int GetValue()
	{
		return PersistenceManager.Instance.GetInt("ConsumableQtt_" + typeof(MagneticBomb));
	}
}
