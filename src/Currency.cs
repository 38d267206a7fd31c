/*
 * Writes the new currency amount into the attached tk2d text mesh on each change.
 */
using UnityEngine;

[RequireComponent(typeof(tk2dTextMesh))]
public class Currency : MonoBehaviour
{
	private tk2dTextMesh text;
	void Start()
	{
		text = GetComponent<tk2dTextMesh>();
	}

    
    public void OnCurrencyChanged(object sender, ScoreManager.CurrencyChangedEventArgs e)
    {
    	text.text = e.Currency.ToString();
    	text.Commit();
    }
}
