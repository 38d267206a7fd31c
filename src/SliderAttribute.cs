/*
 * Property attribute carrying a minimum and maximum float range.
 */
using System;


[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
public sealed class SliderAttribute : Attribute
{
    public float Min;
    public float Max;
    
    
    public SliderAttribute(float min, float max)
    {
        Min = min;
        Max = max;
    }
}
