/*
 * Plays press and release animation clips on the object's Animation component when the base Button
 * reports a press or release. A release plays its own clip when one is set; otherwise the press
 * clip runs in reverse.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class AnimatedButton : Button
{
    public AnimationClip Pressed;
    public AnimationClip Released;

    private void Awake()
    {}

    protected override void OnPressed()
    {
        Animate(Pressed, Way.Forward);
    }
    protected override void OnReleased()
    {
        if(Released != null)
            Animate(Released, Way.Forward);
        else
            Animate(Pressed, Way.Backward);
    }

    private void Animate(AnimationClip clip, Way way)
    {
        Animation anim = GetComponent<Animation>();
        string name = clip.name;
        if (anim.clip == clip)
        {
            // Casting Way gives a speed of 1 or -1, so the component's default clip plays forward
            // or reversed.
            anim[name].speed = (int)way;
            if (!anim.IsPlaying(name))
            {
                if(way == Way.Backward)
                    anim[name].normalizedTime = 1;
                anim.Play(name);
            }
        }
        else
        {
            anim.Play(name);
        }
    }

    private enum Way
    {
        Forward = (+1),
        Backward = (-1),
    }
}
