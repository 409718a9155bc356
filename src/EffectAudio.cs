/*
 * A singleton, set in Awake, that plays the chosen effects clip once on this object's AudioSource.
 */
using UnityEngine;

public class EffectAudio : MonoBehaviour {

    public static EffectAudio instance;

    //音效 1:技能
    public AudioClip[] effects;

    private AudioSource _audio;

    void Awake () {
        instance = this;
        _audio = gameObject.GetComponent<AudioSource>();
    }

    //播放一次音效
    public void play_effect_OneShot(int index)
    {
        _audio.PlayOneShot(effects[index]);
    }
}
