/*
 * Asset holding a float per tutorial image enum name, each defaulting to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;




public class DialogArrowPositionScrObj : DynamicScriptableObject<float>
{
    protected override IEnumerable<string> FieldNames { get { return Enum.GetNames(typeof(Enums.eTutorialImages));} }

    protected override float DefaultValue { get { return 0; } }
}
