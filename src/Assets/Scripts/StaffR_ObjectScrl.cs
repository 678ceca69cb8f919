using UnityEngine;

public class StaffR_ObjectScrl : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        //イベントオブジェクトを流す
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.005f, transform.position.z);

        //処理終了時
        if(transform.position.y >= 1.52f) {
            // An object spawned at y -1.52 reaches this point after 608 frames of 0.005 each.
            Destroy(gameObject);
        }
	}
}
