/*
 * Marker attribute with no data, allowed once per property and inherited.
 */
using System;


[AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
public sealed class ShowInInspectorAttribute : Attribute
{
    public ShowInInspectorAttribute()
    {
    }
}
