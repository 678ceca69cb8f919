/*
 * Plays music and sound effects through two AudioSources. Music replaces the current clip, while
 * effects overlap as one-shots.
 */
using UnityEngine;



public class SoundManager : MonoBehaviour {
 public AudioSource   bgmSource;
 public AudioSource   seSource;

 public AudioClip[] bgmtrack=new AudioClip[22];
 public AudioClip[] setrack=new AudioClip[38];

 /// <summary>
 /// Per-track loop flags; tracks 17 and 21 play once.
 /// </summary>
 public bool[] bgmloopf=new bool[22] {true ,true ,true ,true ,true ,true ,true ,true ,true ,true ,true ,true ,true ,true ,true ,true ,true ,false ,true ,true ,true ,false};


 // Use this for initialization
 void Start() {
 }

 public void bgmPlay(int track ,float vol) {
  bgmSource.clip=bgmtrack[track];
  bgmSource.volume=vol;
  bgmSource.loop=bgmloopf[track];
  bgmSource.Play();
 }
 public void bgmVolC(float vol) {
  bgmSource.volume=vol;
 }
 public void bgmStop() {
  bgmSource.Stop();
 }
 public bool bgmCheck() {
  return bgmSource.isPlaying;
 }

 public void sePlay(int track ,float vol) {
  // PlayOneShot does not interrupt effects already playing.
  seSource.PlayOneShot(setrack[track] ,vol);
 }
}
