/*
 * Plays background music on the attached AudioSource, by title from the serialized trackList
 * dictionary or by clip, without restarting a clip that is already loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;
using Sirenix.Serialization;

public class MusicManager : SerializedMonoBehaviour
{
    public Dictionary<string, AudioClip> trackList;
    public AudioSource audioSource;
    public float volume;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void StartMusic(string title)
    {
        // The check compares clip names, so it skips only when the asset name equals the
        // dictionary key.
        if(audioSource.clip && audioSource.clip.name == title) { return; }
        // An unknown title throws KeyNotFoundException from this indexer, so the exception below
        // is reached only for a key mapped to a null clip.
        audioSource.clip = trackList[title];
        UpdateVolume(volume);
        if(audioSource.clip != null) { audioSource.Play(); }
        else { throw new Exception("Track " + title + " doesn't seem to exist!"); }
    }

    public void StartMusic(AudioClip track)
    {
        if(audioSource.clip == track) {return;}
        if(audioSource)
        {
            audioSource.clip = track;
            audioSource.Play();
        }
    }

    public void StopMusic()
    {
        if(audioSource.isPlaying)
        {
            audioSource.Stop();
            audioSource.clip = null;
        }
    }

    public void UpdateVolume(float newVolume)
    {
        volume = newVolume;
        audioSource.volume = volume;
    }
}
