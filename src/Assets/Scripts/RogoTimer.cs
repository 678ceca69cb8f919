using UnityEngine;

public class RogoTimer : MonoBehaviour {
	private int rogocnt;

	// Use this for initialization
	void Start () {
		rogocnt = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// Frame count: fade in on frame 1, fade out at 200, and load the title at 240, giving the
		// fade 40 frames.
		rogocnt++;
		if(rogocnt == 1){
			FadeChange.isFadeIn = true;
		}else if(rogocnt == 200){
			FadeChange.isFadeOut = true;
		} else if(rogocnt == 240){
			Application.LoadLevel("title");
		}
	}
}
