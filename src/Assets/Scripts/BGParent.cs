/*
 * Builds a grid of tile sprites, one child per cell, and lets callers set a cell's sprite index
 * and tint, fill rectangles, change the sort order and move the whole grid. ChangeScr must run
 * first: it destroys the old tiles and sizes chipSR. SetChip indexes y*scrw+x, so x must stay
 * below the width and y below the height last given to ChangeScr.
 */
using UnityEngine;

public class BGParent : MonoBehaviour {
	//チップ画像(番号 = 行*32+列)
	public Sprite[] Chip_Chr;

	//フィールドサイズ(w&h)
	private int scrw;
	private int scrh;
	//表示優先度
	private int prio;
	//チップ表示スプライト
	private SpriteRenderer[] chipSR = new SpriteRenderer[0];

	//フィールド再構築(全チップ0)
	public void ChangeScr(int w, int h){
		for(int i = 0; i < chipSR.Length; i++){
			Destroy(chipSR[i].gameObject);
		}
		scrw = w;
		scrh = h;
		chipSR = new SpriteRenderer[w * h];
		for(int j = 0; j < h; j++){
			for(int i = 0; i < w; i++){
				GameObject chipGO = new GameObject("Chip");
				chipGO.transform.SetParent(transform);
				// Cell (i, j) is centred at ((16i+8)/100, (16j+8)/100); for example, (2, 1) sits
				// at (0.40, 0.24).
				chipGO.transform.localPosition = new Vector3((i * 16 + 8) * 0.01f, (j * 16 + 8) * 0.01f, 0f);
				chipSR[j * w + i] = chipGO.AddComponent<SpriteRenderer>();
				// The order set by an earlier PrioBG call also applies to tiles made here.
				chipSR[j * w + i].sortingOrder = prio;
				SetChip(i, j, 0, 1f, 1f, 1f);
			}
		}
	}

	public void SetChip(int x, int y, int chip, float r, float g, float b){
		chipSR[y * scrw + x].sprite = Chip_Chr[chip];
		chipSR[y * scrw + x].color = new Color(r, g, b, 1f);
	}

	public void FillChip(int x0, int y0, int x1, int y1, int chip, float r, float g, float b){
		for(int j = y0; j <= y1; j++){
			for(int i = x0; i <= x1; i++){
				SetChip(i, j, chip, r, g, b);
			}
		}
	}

	public void PrioBG(int order){
		prio = order;
		for(int i = 0; i < chipSR.Length; i++){
			chipSR[i].sortingOrder = prio;
		}
	}

	public void OfsBG(Vector3 pos){
		transform.position = pos;
	}
}
