/*
 * Plays one random child AudioSource or stops all of them, reached through the static Main set in
 * Start.
 */
using System;
using UnityEngine;

public class SoundCollection : MonoBehaviour
{
    public static SoundCollection Main;
    void Start()
    {
        Main = this;
    }
    public void PlayRandom()
    {
        AudioSource[] srcs = GetComponentsInChildren<AudioSource>();
        // Range excludes its upper bound; with no child sources this index throws.
        srcs[UnityEngine.Random.Range(0,srcs.Length)].Play();
    }
    public void Stop()
    {
        foreach(AudioSource asr in GetComponentsInChildren<AudioSource>())
        {
            asr.Stop();
        }
    }

    void Update()
    {
        
    }
}
