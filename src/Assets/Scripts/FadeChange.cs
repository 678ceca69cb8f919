using UnityEngine;

public class FadeChange : MonoBehaviour {
	//フェード要求(完了すると自動でfalseに戻る)
	public static bool isFadeIn;
	public static bool isFadeOut;

	//フェード1回のフレーム数
	private const int fadet = 30;
	//カバーの不透明度
	private float fadea;
	//画面を覆うカバー
	private SpriteRenderer coverSR;

	// Use this for initialization
	void Awake () {
		coverSR = GetComponent<SpriteRenderer>();
		//シーンは暗転した状態で始まる
		fadea = 1f;
		coverSR.color = new Color(0f, 0f, 0f, fadea);
	}

	// Update is called once per frame
	void Update () {
		if(isFadeOut){
			fadea = Mathf.Min(fadea + 1f / fadet, 1f);
			if(fadea >= 1f){
				isFadeOut = false;
			}
		}else if(isFadeIn){
			fadea = Mathf.Max(fadea - 1f / fadet, 0f);
			if(fadea <= 0f){
				isFadeIn = false;
			}
		}
		coverSR.color = new Color(0f, 0f, 0f, fadea);
	}
}
