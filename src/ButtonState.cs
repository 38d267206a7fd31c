using System;

/// <summary>
/// The state of an AbstractButton: Pressed is a flag set while a ray holds it down.
/// </summary>
[Flags]
public enum ButtonState
{
	Normal = 0,
	Pressed = 1
}
