/*
 * Asset pairing one passive skill type with its multiplier array.
 */
using UnityEngine;



public class PassiveSkillSingleScrObj : ScriptableObject {
    public Enums.PassiveSkills PassiveSkillType;
    public float[] Multipliers;
    

}
