/*
 * Shows a speaker name and a body text either all at once or one more character per frame, and
 * talkf stays true until the whole body is on screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharaTalk : MonoBehaviour {
	//文字送り中ならtrue
	public bool talkf;
	//名前欄・本文欄
	public Text nameText;
	public Text talkText;

	//表示する本文と表示済み文字数
	private string talks = "";
	private int talkc;

	//会話開始(flag = true:1文字ずつ表示 / false:一度に表示)
	public void StartCT(string name, string text, bool flag){
		nameText.text = name;
		talks = text;
		if(flag){
			talkc = 0;
			talkText.text = "";
			talkf = true;
		}else{
			talkc = talks.Length;
			talkText.text = talks;
			talkf = false;
		}
	}

	// Update is called once per frame
	void Update () {
		if(talkf){
			talkc++;
			// Min keeps Substring in range, so empty text shows nothing on the first frame and
			// then stops.
			talkText.text = talks.Substring(0, Mathf.Min(talkc, talks.Length));
			if(talkc >= talks.Length){
				talkf = false;
			}
		}
	}
}
