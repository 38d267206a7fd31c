/*
 * Animates the particles it is given by age fraction (ElapsedTime / Lifetime). It scales each
 * sprite between its initial and final size and blends its colour along the Colors array as evenly
 * spaced keys. It returns at once when neither animation is enabled.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
public class TkSpriteAnimator : AbstractAnimator {
    public override void UpdateAnimation(IEnumerable<Particle> particleList) {
        if (!AnimateSize && !AnimateColor) {
            return;
        }
        using (IEnumerator<Particle> enumerator = particleList.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                Particle particle = enumerator.Current;
                if (AnimateSize) {
                    // Mathf.Lerp clamps the fraction to the range 0 to 1, so the size stays
                    // between InitialSize and FinalSize.
                    float size = Mathf.Lerp(particle.InitialSize, particle.FinalSize, particle.ElapsedTime / particle.Lifetime);
                    particle.Tk2dSprite.scale = new Vector3 {
                        x = size,
                        y = size,
                        z = size
                    };
                }
                if (AnimateColor) {
                    float age = particle.ElapsedTime / particle.Lifetime;
                    // For example, with 3 colours and an age of 0.75, fromIndex is floor(1.5) = 1
                    // and toIndex is 2. The keys are then 0.5 and 1, and t = (0.75 - 0.5) / 0.5 =
                    // 0.5.
                    int fromIndex = Mathf.FloorToInt(age * (Colors.Length - 1));
                    int toIndex = Mathf.Min(fromIndex + 1, Colors.Length - 1);
                    Color fromColor = Colors[fromIndex];
                    Color toColor = Colors[toIndex];
                    float fromKey = fromIndex / (float)(Colors.Length - 1);
                    float toKey = toIndex / (float)(Colors.Length - 1);
                    // At age 1, fromIndex reaches the last index and toIndex is clamped to it.
                    // Both keys then match, so t is forced to 1 instead of dividing by zero.
                    float t = (!Util.Aproximate(fromKey, toKey, 0.001f)) ? ((age - fromKey) / (toKey - fromKey)) : 1f;
                    particle.Tk2dSprite.color = Color.Lerp(fromColor, toColor, t);
                }
            }
        }
    }
}
