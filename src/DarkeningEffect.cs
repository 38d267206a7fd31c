/*
 * Darkens the initial colour for both sprite and text by subtracting 100/255 from each of red,
 * green and blue.
 */
using UnityEngine;

[RequireComponent(typeof(ITouchable))]
public class DarkeningEffect : AbstractColorEffect
{
	/// <summary>
	/// White (1, 1, 1) becomes about (0.608, 0.608, 0.608).
	/// </summary>
	private const float DARKENING = 100 / 255f;

    protected override Color GetFinalSpriteColor(Color initialColor) {
        return new Color(initialColor.r - DARKENING, initialColor.g - DARKENING, initialColor.b - DARKENING);
    }

    protected override Color GetFinalTextColor(Color initialColor) {
        return new Color(initialColor.r - DARKENING, initialColor.g - DARKENING, initialColor.b - DARKENING);
    }
}
