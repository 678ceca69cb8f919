/*
 * Opens a fixed web address when a click lands on this object's own 2D collider.
 */
using UnityEngine;
using UnityEngine.UI;

public class Title_PrivacyLink : MonoBehaviour
{
	Vector2 tp;
	Collider2D col;

	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			tp = Camera.main.ScreenToWorldPoint(Input.mousePosition);

			col = Physics2D.OverlapPoint(tp);
			if (col != null && col.gameObject == this.gameObject)
			{
				Application.OpenURL("https://maker.example/unity/privacy");
			}
		}
	}
}
