/*
 * Draws a string as one child sprite per character, with the character code indexing Font_Chr,
 * spaced 0.08 units apart and in one colour; each call first destroys the earlier letters.
 */
using UnityEngine;

public class CharParent : MonoBehaviour {
	//ASCIIフォント(文字コード順)
	public Sprite[] Font_Chr;

	//文字列を1文字1スプライトで描画(前の文字列は消す)
	public void SetText(string text, float r, float g, float b){
		for(int i = 0; i < transform.childCount; i++){
			Destroy(transform.GetChild(i).gameObject);
		}
		for(int i = 0; i < text.Length; i++){
			GameObject charGO = new GameObject("Char_" + i.ToString());
			SpriteRenderer charSR = charGO.AddComponent<SpriteRenderer>();
			charSR.sprite = Font_Chr[text[i]];
			charSR.color = new Color(r, g, b, 1f);
			charGO.transform.SetParent(transform);
			charGO.transform.localPosition = new Vector3(i * 0.08f, 0f, 0f);
		}
	}
}
