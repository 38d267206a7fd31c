/*
 * Returns the saved NuclearBomb count, keyed by a prefix plus the type's text.
 */
using UnityEngine;

public class SetValue_TotalNukeCount : SetValueBehaviour
{
	protected override int GetValue()
	{
		return PersistenceManager.Instance.GetInt("ConsumableQtt_" + typeof(NuclearBomb));
	}
}
