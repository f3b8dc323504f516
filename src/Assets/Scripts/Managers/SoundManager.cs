/*
 * Describes one sound as serializable Inspector settings: clip, mixer output, name, volume from 0
 * to 1, pitch from 0.1 to 3, and looping.
 */
using UnityEngine;
using UnityEngine.Audio;

[System.Serializable]
public class Sound
{
       [HideInInspector]
       public AudioSource source;

       public AudioMixerGroup output;

       public AudioClip clip;

       public string name;

       [Range(0f, 1f)]
       public float volume;

       [Range(0.1f, 3f)]
       public float pitch;

       public bool loop;

}
