/*
 * Activates this object, then starts every particle system, CurveAnimator and Animation on it or
 * beneath it, so one call plays the whole effect.
 */
using UnityEngine;


public class PlayScoreParticles : MonoBehaviour
{
	public void Play()
	{
		gameObject.SetActive(true);
		GetComponentsInChildren<ParticleSystem>().ForEach(particle => particle.Play());
		GetComponentsInChildren<CurveAnimator>().ForEach(curveAnim => curveAnim.Play());
		GetComponentsInChildren<Animation>().ForEach(anim => anim.Play());		
	}
}
