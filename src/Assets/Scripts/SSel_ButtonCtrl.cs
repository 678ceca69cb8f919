/*
 * Runs the stage-select screen: Start builds a tile background from a CSV file, marks which stage
 * buttons are lit, places the stage label and three decorative transforms for the current stage,
 * and starts music. Update handles clicks on tagged colliders to pick a character or step through
 * stages. Clicks on start, shop or OK instead begin a blinking countdown, which fades out and then
 * loads another scene. The OK path first writes the whole Game_WarpJudge save state to
 * PlayerPrefs. The selected character and stage are kept in static fields on Game_MyCtrl and
 * Game_WarpJudge, so they carry across scenes.
 */
using UnityEngine;

using UnityEngine.SceneManagement;



public class SSel_ButtonCtrl : MonoBehaviour {
 /// <summary>
 /// Width and height of the background in tiles; the width grows with stage progress, and the
 /// height comes from the CSV.
 /// </summary>
 int fldw;
 int fldh;

 /// <summary>
 /// Index of the pressed action button, or -1 while the screen still accepts clicks; once it is 0,
 /// 1 or 2, Update only runs the countdown.
 /// </summary>
 int pbn;
 /// <summary>
 /// Frames left in the exit countdown, starting at 105.
 /// </summary>
 int pbc;

 Vector2 tp;
 Collider2D col;

 CSVReader csvCB = new CSVReader();

 CharParent stagesCP;
 BGParent stagesBGP;

 SpriteRenderer buttonSR;

 /// <summary>
 /// Sprites of the five character buttons, indexed the same way as Game_MyCtrl.mychr.
 /// </summary>
 SpriteRenderer[] charaSR =new SpriteRenderer[5];

 SoundManager soundM;

 Transform[] syakinTR=new Transform[3];

 
 void Start() {
  charaSR[0]=GameObject.Find("button_mona").GetComponent<SpriteRenderer>();
  charaSR[1]=GameObject.Find("button_giko").GetComponent<SpriteRenderer>();
  charaSR[2]=GameObject.Find("button_moraler").GetComponent<SpriteRenderer>();
  charaSR[3]=GameObject.Find("button_ci").GetComponent<SpriteRenderer>();
  charaSR[4]=GameObject.Find("button_fusa").GetComponent<SpriteRenderer>();
  stagesCP     = GameObject.Find("CharParent_Stage").GetComponent<CharParent>();
  stagesBGP     = GameObject.Find("BGParent_StageSel").GetComponent<BGParent>();
  syakinTR[0] = GameObject.Find("StageSel_plain0").transform;
  syakinTR[1] = GameObject.Find("StageSel_plain1").transform;
  syakinTR[2] = GameObject.Find("StageSel_syakin").transform;
  soundM     = GameObject.Find("SoundManager").GetComponent<SoundManager>();
  soundM.bgmPlay(1 ,0.5F);


  pbn=-1;
  pbc=105;

  // Only the selected character is set to full white; the others are presumably dimmed in the
  // scene, just as a character click dims all of them to 0.5 grey.
  charaSR[Game_MyCtrl.mychr].color = new Color(1, 1, 1, 1);


  // Each label is seven characters wide: stage 13 shows " EXTRA ", stages 9 to 12 show "STAGE10"
  // to "STAGE13" with no space, and lower stages show "STAGE 1" to "STAGE 9".
  if(Game_WarpJudge.stage==13) {
   stagesCP.SetText(" EXTRA " ,1,1,1);
  } else if(Game_WarpJudge.stage>=9) {
   stagesCP.SetText("STAGE"+(Game_WarpJudge.stage+1).ToString() ,1,1,1);
  } else {
   stagesCP.SetText("STAGE "+(Game_WarpJudge.stage+1).ToString() ,1,1,1);
  }


  csvCB.CSVRead("Stages/stagesel_field");
  // When estagef is set, the width is 13*13+10-1 = 178. Otherwise it is 13 columns per cleared
  // stage plus 10, with cstage capped at 12, so cstage 2 gives 36.
  if(Game_WarpJudge.estagef>=1) {
   fldw=13*13+10-1;
  } else {
   fldw=Mathf.Min(Game_WarpJudge.cstage,12)*13+10;
  }
  // The CSV's first row is a header, and its third field holds the tile height.
  fldh=int.Parse(csvCB.csvDatas[0][2]);
  stagesBGP.ChangeScr(fldw ,fldh);
  for(int j=0; j<fldh; j++) {
   for(int i=0; i<fldw; i++) {
    // Data rows start at 1 and are read bottom-up, so j=0 takes the file's last row. Each tile
    // uses two CSV fields, i*3+1 and i*3+2, combined as second*32+first; values 5 and 3 give chip
    // 101.
    stagesBGP.SetChip(i ,j
     ,int.Parse(csvCB.csvDatas[fldh-1-j+1][i*3+2])*32
     +int.Parse(csvCB.csvDatas[fldh-1-j+1][i*3+1])
     ,1,1,1
    );
   }
  }
  // Places one stage button every 13 columns in row 6, at column 9 onward, for each reached stage
  // up to 13. A set sclbtnf flag shows chip 415 and an unset one shows 414.
  for(int i=0; i<Mathf.Min(Game_WarpJudge.cstage+1,13); i++) {
   if(Game_WarpJudge.sclbtnf[i]==true) {
    stagesBGP.SetChip(i*13+0+9 ,6 ,415 ,1,1,1);
   } else {
    stagesBGP.SetChip(i*13+0+9 ,6 ,414 ,1,1,1);
   }
  }
  // Scrolls the background 2.08 units per stage, so stage 3 gives an x offset of -7.04. The SPrev
  // and SNext handlers repeat this same formula.
  stagesBGP.OfsBG(new Vector3(Game_WarpJudge.stage*-2.08F-0.8F ,-0.6F ,0));

  // These three transforms move with the background by the same -2.08 per stage step, so they stay
  // fixed relative to the tiles.
  syakinTR[0].position = new Vector3(Game_WarpJudge.stage*-2.08F+25.48F ,-0.08F,0);
  syakinTR[1].position = new Vector3(Game_WarpJudge.stage*-2.08F+27.32F ,0.08F,0);
  syakinTR[2].position = new Vector3(Game_WarpJudge.stage*-2.08F+27.72F ,0.04F,0);


  FadeChange.isFadeIn=true;
 }
 
 void Update() {
  if(pbn==-1) {
//-------------------------------------------------
   if(Input.GetMouseButtonDown(0)) {
    // Picks the topmost 2D collider under the cursor; tags tell the buttons apart.
    tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
    col = Physics2D.OverlapPoint(tp);

    if (col != null) {

     if(col.gameObject.tag=="Button_NewGame") {
      soundM.sePlay(0 ,0.75F);
      // Each character button writes its own index into mychr, dims all five sprites, then
      // relights only the chosen one.
      Game_MyCtrl.mychr=0;
      for(int i=0; i<5; i++) {
       charaSR[i].color = new Color(0.5F, 0.5F, 0.5F ,1);
      }
      charaSR[Game_MyCtrl.mychr].color = new Color(1, 1, 1, 1);
     } else if(col.gameObject.tag=="Button_Continue") {
      soundM.sePlay(0 ,0.75F);
      Game_MyCtrl.mychr=1;
      for(int i=0; i<5; i++) {
       charaSR[i].color = new Color(0.5F, 0.5F, 0.5F ,1);
      }
      charaSR[Game_MyCtrl.mychr].color = new Color(1, 1, 1, 1);
     } else if(col.gameObject.tag=="Button_Manual") {
      soundM.sePlay(0 ,0.75F);
      Game_MyCtrl.mychr=2;
      for(int i=0; i<5; i++) {
       charaSR[i].color = new Color(0.5F, 0.5F, 0.5F ,1);
      }
      charaSR[Game_MyCtrl.mychr].color = new Color(1, 1, 1, 1);
     } else if(col.gameObject.tag=="Button_STest") {
      soundM.sePlay(0 ,0.75F);
      Game_MyCtrl.mychr=3;
      for(int i=0; i<5; i++) {
       charaSR[i].color = new Color(0.5F, 0.5F, 0.5F ,1);
      }
      charaSR[Game_MyCtrl.mychr].color = new Color(1, 1, 1, 1);
     } else if(col.gameObject.tag=="Button_Delete") {
      soundM.sePlay(0 ,0.75F);
      Game_MyCtrl.mychr=4;
      for(int i=0; i<5; i++) {
       charaSR[i].color = new Color(0.5F, 0.5F, 0.5F ,1);
      }
      charaSR[Game_MyCtrl.mychr].color = new Color(1, 1, 1, 1);

     } else if(col.gameObject.tag=="Button_SPrev") {
      soundM.sePlay(0 ,0.75F);
      // Clamped at 0. From the extra stage (13) it steps back to 12.
      Game_WarpJudge.stage=Mathf.Max(Game_WarpJudge.stage-1,0);
  if(Game_WarpJudge.stage==13) {
   stagesCP.SetText(" EXTRA " ,1,1,1);
  } else if(Game_WarpJudge.stage>=9) {
   stagesCP.SetText("STAGE"+(Game_WarpJudge.stage+1).ToString() ,1,1,1);
  } else {
   stagesCP.SetText("STAGE "+(Game_WarpJudge.stage+1).ToString() ,1,1,1);
  }


      // After these two calls the final offset matches the one set in Start.
      stagesBGP.OfsBG(new Vector3(Game_WarpJudge.stage*-2.08F-0.79F ,-0.6F ,0));
      stagesBGP.OfsBG(new Vector3(Game_WarpJudge.stage*-2.08F-0.8F ,-0.6F ,0));

      syakinTR[0].position = new Vector3(Game_WarpJudge.stage*-2.08F+25.48F ,-0.08F,0);
      syakinTR[1].position = new Vector3(Game_WarpJudge.stage*-2.08F+27.32F ,0.08F,0);
      syakinTR[2].position = new Vector3(Game_WarpJudge.stage*-2.08F+27.72F ,0.04F,0);

     } else if(col.gameObject.tag=="Button_SNext") {
      soundM.sePlay(0 ,0.75F);
      // Past stage 12, next leads only to the extra stage, and only when estagef is set. Otherwise
      // the stage cannot pass cstage or 12.
      if(Game_WarpJudge.stage>=12 && Game_WarpJudge.estagef>=1) {
       Game_WarpJudge.stage=13;
      } else {
       Game_WarpJudge.stage=Mathf.Min(Game_WarpJudge.stage+1,Game_WarpJudge.cstage ,12);
      }

  if(Game_WarpJudge.stage==13) {
   stagesCP.SetText(" EXTRA " ,1,1,1);
  } else if(Game_WarpJudge.stage>=9) {
   stagesCP.SetText("STAGE"+(Game_WarpJudge.stage+1).ToString() ,1,1,1);
  } else {
   stagesCP.SetText("STAGE "+(Game_WarpJudge.stage+1).ToString() ,1,1,1);
  }


      stagesBGP.OfsBG(new Vector3(Game_WarpJudge.stage*-2.08F-0.81F ,-0.6F ,0));
      stagesBGP.OfsBG(new Vector3(Game_WarpJudge.stage*-2.08F-0.8F ,-0.6F ,0));

      syakinTR[0].position = new Vector3(Game_WarpJudge.stage*-2.08F+25.48F ,-0.08F,0);
      syakinTR[1].position = new Vector3(Game_WarpJudge.stage*-2.08F+27.32F ,0.08F,0);
      syakinTR[2].position = new Vector3(Game_WarpJudge.stage*-2.08F+27.72F ,0.04F,0);
     } else if(col.gameObject.tag=="Button_Start") {
      // The pressed sprite is stored so the countdown can blink it.
      buttonSR=col.gameObject.GetComponent<SpriteRenderer>();
      soundM.sePlay(1 ,0.75F);
      pbn=0;
     } else if(col.gameObject.tag=="Button_Shop") {
      buttonSR=col.gameObject.GetComponent<SpriteRenderer>();
      soundM.sePlay(1 ,0.75F);
      pbn=1;
     } else if(col.gameObject.tag=="Button_OK") {
      buttonSR=col.gameObject.GetComponent<SpriteRenderer>();
      soundM.sePlay(2 ,0.75F);
      pbn=2;
     }
    }
   }
//-------------------------------------------------
  } else {
   // The blink runs for 60 frames, from 104 down to 46. When (pbc-45)%10 is 9 the button dims, and
   // when it is 4 it relights, giving six blinks. At 45 a fade-out is requested, and the scene
   // change comes 45 frames later.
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
    // Keeps the SoundManager object alive through the scene load; its music is stopped first.
    DontDestroyOnLoad(GameObject.Find("SoundManager"));
    soundM.bgmStop();
    switch(pbn) {
     case 0:
      Game_WarpJudge.area=-1;
     Application.LoadLevel("game");
      break;
     case 1:
     Application.LoadLevel("ishop");
      break;
     case 2:
      // Keys are prefixed with the save slot as a letter, so savedn 1 writes "File_B_Coin".
      // Booleans are stored as 1 or 0.
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_CStage" ,Game_WarpJudge.cstage);
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_EStageF" ,Game_WarpJudge.estagef);
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_Coin" ,Game_WarpJudge.coin);
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_Zanki" ,Game_WarpJudge.zanki);
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_PDrink" ,Game_WarpJudge.pdrink);
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_SDrink" ,Game_WarpJudge.sdrink);
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_FallG" ,Game_WarpJudge.fallg);
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_LifeUp" ,Game_WarpJudge.lifeup);
      PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_AtkUp" ,Game_WarpJudge.atkup);
      if(Game_WarpJudge.wpnp[0]==true) {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_R" ,1);
      } else {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_R" ,0);
      }
      if(Game_WarpJudge.wpnp[1]==true) {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_Y" ,1);
      } else {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_Y" ,0);
      }
      if(Game_WarpJudge.wpnp[2]==true) {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_S" ,1);
      } else {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_S" ,0);
      }
      if(Game_WarpJudge.wpnp[3]==true) {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_G" ,1);
      } else {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_G" ,0);
      }
      if(Game_WarpJudge.wpnp[4]==true) {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_K" ,1);
      } else {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_WpnP_K" ,0);
      }
      if(Game_WarpJudge.exitp==true) {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_ExitP" ,1);
      } else {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_ExitP" ,0);
      }
      if(Game_WarpJudge.cchange==true) {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_CChange" ,1);
      } else {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_CChange" ,0);
      }
      if(Game_WarpJudge.spow==true) {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_SPow" ,1);
      } else {
       PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_SPow" ,0);
      }
      for(int i=0; i<13; i++) {
       if(Game_WarpJudge.sclbtnf[i]==true) {
        // Stage-button flags use two-digit indexes, such as "_SclBtnF_07".
        PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_SclBtnF_"+i.ToString("D2") ,1);
       } else {
        PlayerPrefs.SetInt("File_"+((char)('A'+Game_WarpJudge.savedn)).ToString()+"_SclBtnF_"+i.ToString("D2") ,0);
       }
      }
      // Flushes PlayerPrefs to storage before leaving for the title scene.
      PlayerPrefs.Save();
     Application.LoadLevel("title");
      break;
    }
   }
  }
 }
}
