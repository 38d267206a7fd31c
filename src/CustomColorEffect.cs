/*
 * Supplies the inspector-set SpriteColor and TextColor as the final colours, whatever initial
 * colour is passed in.
 */
using UnityEngine;

[RequireComponent(typeof(ITouchable))]
public class CustomColorEffect : AbstractColorEffect
{
    public Color TextColor;
    public Color SpriteColor;

    protected override Color GetFinalSpriteColor(Color initialColor) {
       return SpriteColor;
    }

    protected override Color GetFinalTextColor(Color initialColor) {
        return TextColor;
    }
}
