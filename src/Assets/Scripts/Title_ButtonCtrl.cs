/*
 * Runs the title screen: a click on a tagged button plays a select sound, flashes that button,
 * fades out and loads the chosen scene.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Title_ButtonCtrl : MonoBehaviour
{
	/// <summary>
	/// pbn stays -1 until a button is chosen, then becomes 0 or 1; pbc counts down the frames left
	/// after the press.
	/// </summary>
	int pbn, pbc;
	Vector2 tp;
	Collider2D col;
	SpriteRenderer buttonSR;
	SoundManager soundM;

	// Use this for initialization
	void Start()
	{
		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		soundM.bgmStop();

		pbn = -1;
		// 105 frames: 60 of flashing, then 45 for the fade-out before the load.
		pbc = (15 * 7);

		GameObject.Find("Copyright").GetComponent<Text>().text = "(C) Sample Maker 2019-" + (DateTime.Now.Year).ToString();

		FadeChange.isFadeIn = true;
	}

	// Update is called once per frame
	void Update()
	{
		if (pbn == -1)
		{
			if (Input.GetMouseButtonDown(0))
			{
				tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);

				col = Physics2D.OverlapPoint(tp);
				if (col != null)
				{
					if (col.gameObject.tag == "Button_NewGame")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f); // 選択音
						pbn = 0;
					}
					else if (col.gameObject.tag == "Button_STest")
					{
						buttonSR = col.gameObject.GetComponent<SpriteRenderer>();
						soundM.sePlay(1, 0.75f); // 選択音
						pbn = 1;
					}
				}
			}
		}
		else
		{
			pbc--;
			// for pressed button.
			if (pbc > 45)
			{
				// The button turns gray when pbc-45 ends in 9 and white when it ends in 4: pbc 104
				// grays it and 99 restores it, a 10-frame blink repeated six times.
				if ((pbc - 45) % 10 == 9)
				{
					buttonSR.color = new Color(0.5f, 0.5f, 0.5f, 1.0f);
				}
				else if ((pbc - 45) % 10 == 4)
				{
					buttonSR.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
				}
			}
			// for page change.
			else if (pbc == 45)
			{
				FadeChange.isFadeOut = true;
			}
			else if (pbc <= 0)
			{
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				switch (pbn)
				{
					case 0:
						SceneManager.LoadScene("fsel");
						break;

					case 1:
						soundM.bgmStop();
						SceneManager.LoadScene("stest");
						break;
				}
			}
		}
	}
}
