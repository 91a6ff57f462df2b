/*
 * Serializable entry pairing a named audio clip with its playback volume.
 */
using UnityEngine;

[System.Serializable]
public class AudioInfo {
    public string clipName;
    public AudioClip audioClip;
    [Range(0f,1f)]
    public float audioVolume = 0.7f;
}
