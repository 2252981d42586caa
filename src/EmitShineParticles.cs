/*
 * Plays a one-second burst from the legacy ParticleEmitter together with the AudioSource on the
 * same object; Start registers the static instance, and the getter otherwise finds one in the
 * scene.
 */
using UnityEngine;

public class EmitShineParticles : MonoBehaviour {
    private static EmitShineParticles instance;

    public static EmitShineParticles Instance {
        get {
            if (instance == null)
                instance = FindObjectOfType<EmitShineParticles>();
            return instance;
        }

        set {
            instance = value;
        }
    }

    void Start() {
        instance = this;
    }

    public void EmitTheParticles() {
        GetComponent<ParticleEmitter>().emit = true;
        GetComponent<AudioSource>().Play();
        Invoke("StopEmittingParticles", 1);
    }

    void StopEmittingParticles() {
        GetComponent<ParticleEmitter>().emit = false;
    }
}
