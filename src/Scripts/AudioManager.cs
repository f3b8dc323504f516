/*
 * Keeps one AudioManager alive across scene loads, gives each configured Sound its own AudioSource
 * on this object, and plays sounds by name. Other scripts reach it through the static instance.
 */
using System;
using UnityEngine;
using UnityEngine.Audio;

public class AudioManager : MonoBehaviour
{
    public AudioMixerGroup masterMixer;
    public AudioMixerGroup musicMixer;
    public AudioMixerGroup soundsMixer;
    public Sound[] sounds;
    public static AudioManager instance;

    private void Awake()
    {
        // A second copy, such as one placed in a newly loaded scene, destroys itself and returns
        // before adding any sources. Only the first instance ever owns AudioSources.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);

        foreach (Sound sound in sounds)
        {
            sound.source = gameObject.AddComponent<AudioSource>();

            sound.source.outputAudioMixerGroup = sound.output;
            sound.source.clip = sound.clip;
            sound.source.volume = sound.volume;
            sound.source.pitch = sound.pitch;
            sound.source.loop = sound.loop;
        }
    }

    void Start()
    {
        // Needs a Sound named "Music" in the array; otherwise Play only logs a warning.
        Play("Music");
    }

    public void Play (string name)
    {
        Debug.Log("dans AudioManager.Play, call for Sound " + name);
        // Array.Find returns the first Sound whose name matches, so any later entries with the
        // same name are never played.
        Sound sound = Array.Find(sounds, sound => sound.name == name);
        if (sound == null)
        {
            Debug.LogWarning("Sound " + name + " not found!");
            return;
        }
        sound.source.Play();
    }
}
