/*
 * Each ShowEffect call makes the assigned particle emitter emit particles.
 */
using UnityEngine;

public class SpAnimEventHandle : MonoBehaviour {
	public ParticleEmitter fx;
	
	void ShowEffect() {
		fx.Emit();
	}
}
