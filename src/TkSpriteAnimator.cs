using System.Collections.Generic;
using System.Linq;
using UnityEngine;
/// <summary>
/// Scales and recolours particles by their age divided by their lifetime.
/// </summary>
public class TkSpriteAnimator : AbstractAnimator {
    public override void UpdateAnimation(IEnumerable<Particle> particleList) {
        if (!AnimateSize && !AnimateColor) {
            return;
        }
        using (IEnumerator<Particle> enumerator = particleList.GetEnumerator()) {
            while (enumerator.MoveNext()) {
                Particle _current = enumerator.Current;
                if (AnimateSize) {
                    // Mathf.Lerp clamps t to [0,1], so a particle past its lifetime keeps its
                    // final size.
                    float num = Mathf.Lerp(_current.InitialSize, _current.FinalSize, _current.ElapsedTime / _current.Lifetime);
                    _current.Tk2dSprite.scale = new Vector3 {
                        x = num,
                        y = num,
                        z = num
                    };
                }
                if (AnimateColor) {
                    float num2 = _current.ElapsedTime / _current.Lifetime;
                    // Colors are evenly spaced keys. With 3 colours at age 0.75: key 1 is at 0.5
                    // and key 2 at 1.0, so t is (0.75-0.5)/0.5 = 0.5.
                    int num3 = Mathf.FloorToInt(num2 * (float)(Colors.Length - 1));
                    int num4 = Mathf.Min(num3 + 1, Colors.Length - 1);
                    Color color = Colors[num3];
                    Color a = Colors[num4];
                    float num5 = (float)num3 / (float)(Colors.Length - 1);
                    float num6 = (float)num4 / (float)(Colors.Length - 1);
                    // At the last key both indices match. t is forced to 1 so nothing is divided
                    // by zero.
                    float t = (!Util.Aproximate(num5, num6, 0.001f)) ? ((num2 - num5) / (num6 - num5)) : 1f;
                    _current.Tk2dSprite.color = Color.Lerp(color, a, t);
                }
            }
        }
    }
}
