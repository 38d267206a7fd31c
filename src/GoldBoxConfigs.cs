/*
 * Asset holding an array of integer currency drop amounts.
 */
using UnityEngine;


public class GoldBoxConfigs : ScriptableObject
{
    public int[] CurrencyDrop;
}
