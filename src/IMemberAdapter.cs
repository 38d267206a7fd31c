using System;
using System.Reflection;

/// <summary>
/// A field or property read and written through one shape, for CurveField.
/// </summary>
public interface IMemberAdapter
{
	Type Type { get; }

	MemberInfo MemberInfo { get; }

	object GetValue(object obj);

	void SetValue(object obj, object value);
}
