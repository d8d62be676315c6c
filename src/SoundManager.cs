/*
 * Holds the level's clip arrays and two AudioSources made in Awake. One loops background music
 * through PlayBGM and StopBGM; the other plays one-shot effects and voices.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public static SoundManager Instance;
	public AudioClip[] bgm;
	public AudioClip[] se;
	public AudioClip[] voice;
	AudioSource music;
	AudioSource sound;
	void Awake(){
		Instance=this;
		music=gameObject.AddComponent<AudioSource>();
		music.loop=true;
		sound=gameObject.AddComponent<AudioSource>();
	}
	public void PlayBGM(int i){
		music.clip=bgm[i];
		music.Play();
	}
	public void StopBGM(){
		music.Stop();
	}
	public void PlaySE(int i){
		sound.PlayOneShot(se[i]);
	}
	public void PlayVoice(int i){
		sound.PlayOneShot(voice[i]);
	}
}
