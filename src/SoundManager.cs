/*
 * Keeps one persistent SoundManager that gives each configured Sound its own AudioSource and plays
 * sounds by name.
 */
using UnityEngine.Audio;
using System;
using UnityEngine;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    [HideInInspector]
    public AudioSource source;
    public bool loop;
}



public class SoundManager : MonoBehaviour {

    public Sound[] sounds;
    
    public static SoundManager _soundManager;
    /// <summary>
    /// The first instance becomes the shared one, and later ones are destroyed.
    /// </summary>
    void Awake()
    {
        if(_soundManager == null)
        {
            _soundManager = this;
        }    
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);
        foreach(Sound s in sounds)
        {
            // Each Sound gets a separate AudioSource, so different sounds can overlap and each
            // keeps its own clip and loop setting.
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
      

        }
    }

    public void play (string name)
    {
        // The name must match a Sound entry; otherwise Array.Find returns null and the call
        // throws.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        s.source.Play();
    }
}
