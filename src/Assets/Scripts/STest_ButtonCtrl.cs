/*
 * Drives the sound test screen. Clicks step through a BGM index and an SE index, show each as two
 * digits, and play the chosen track through the shared SoundManager. Pressing OK starts the same
 * 105-frame blink, fade and load countdown as the stage-select screen, which ends at the title
 * scene.
 */
using UnityEngine;

using UnityEngine.SceneManagement;


public class STest_ButtonCtrl : MonoBehaviour {


/// <summary>
/// BGM index 0 to 22, where 0 means silence and n plays clip n-1. SE index is 0 to 37.
/// </summary>
int bgmtrack;
int setrack;

int pbn;
int pbc;
Vector2 tp;
Collider2D col;

CharParent charPBGM;
CharParent charPSE;

SpriteRenderer buttonSR;

SoundManager  soundM;


void Start() {

  GameObject.Find("CharParent_STestNC").GetComponent<CharParent>().SetText("SOUND TEST MODE" ,1,1,1);
  GameObject.Find("CharParent_BGMNC").GetComponent<CharParent>().SetText("BGM" ,0.5F,0.5F,0.75F);
  GameObject.Find("CharParent_SENC").GetComponent<CharParent>().SetText("SE" ,0.75F,0.5F,0.5F);
  charPBGM      = GameObject.Find("CharParent_BGMTrack").GetComponent<CharParent>();
  charPSE      = GameObject.Find("CharParent_SETrack").GetComponent<CharParent>();
  soundM     = GameObject.Find("SoundManager").GetComponent<SoundManager>();
  // Any music carried over from the previous scene is stopped on entry.
  soundM.bgmStop();

  bgmtrack=0;
  setrack=0;
  charPBGM.SetText(bgmtrack.ToString("D2") ,1,1,1);
  charPSE.SetText(setrack.ToString("D2") ,1,1,1);

  pbn=-1;
  pbc=105;

  FadeChange.isFadeIn=true;

}

void Update() {
  if(pbn==-1) {
    if(Input.GetMouseButtonDown(0)) {
      tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
      col = Physics2D.OverlapPoint(tp);
      if (col != null) {
        if(col.gameObject.tag=="Button_OK") {
          buttonSR=col.gameObject.GetComponent<SpriteRenderer>();
          soundM.sePlay(2 ,0.75F);
          pbn=0;
        } else if(col.gameObject.tag=="Button_BNext") {
          // Wraps from 22 back to 0.
          bgmtrack=(bgmtrack+1)%23;
          charPBGM.SetText(bgmtrack.ToString("D2") ,1,1,1);
        } else if(col.gameObject.tag=="Button_BPrev") {
          // Adding 22 modulo 23 steps back by one without going negative, so 0 wraps to 22.
          bgmtrack=(bgmtrack+22)%23;
          charPBGM.SetText(bgmtrack.ToString("D2") ,1,1,1);
        } else if(col.gameObject.tag=="Button_BPlay") {
       if(bgmtrack==0) {
        soundM.bgmStop();
       } else {
        soundM.bgmPlay(bgmtrack-1 ,0.5F);
       }
        } else if(col.gameObject.tag=="Button_SNext") {
          setrack=(setrack+1)%38;
          charPSE.SetText(setrack.ToString("D2") ,1,1,1);
        } else if(col.gameObject.tag=="Button_SPrev") {
          // Same wrap for the 38 sound effects, so 0 becomes 37.
          setrack=(setrack+37)%38;
          charPSE.SetText(setrack.ToString("D2") ,1,1,1);
        } else if(col.gameObject.tag=="Button_SPlay") {
          soundM.sePlay(setrack ,0.75F);
        }
      }
    }
  } else {
    // Blinks the OK button until frame 46, asks for a fade at 45, and loads the title at 0.
    pbc--;
    if(pbc>45) {
      if((pbc-45)%10==9) {
        buttonSR.color = new Color(0.5F, 0.5F, 0.5F ,1);
      } else if((pbc-45)%10==4) {
        buttonSR.color = new Color(1, 1, 1 ,1);
      }
    } else if(pbc==45) {
      FadeChange.isFadeOut=true;
    } else if(pbc<=0) {
      soundM.bgmStop();
   DontDestroyOnLoad(GameObject.Find("SoundManager"));
  Application.LoadLevel("title");
    }
  }
}

}
