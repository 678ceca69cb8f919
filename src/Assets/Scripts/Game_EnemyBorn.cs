/*
 * Spawns enemies from the template at "Prefabs/Enemy" as children of this object, so the children
 * of this transform are the live enemy list that ClashEnemys walks.
 */
using UnityEngine;

public class Game_EnemyBorn : MonoBehaviour
{
    private GameObject enemyOB;

    private void Awake()
    {
        this.enemyOB = Resources.Load("Prefabs/Enemy") as GameObject;
    }

    //敵を1体EnemyParentの下に生成して初期化する
    public GameObject EnemyBorn(int id, int num, float x, float y, bool die = false, float act0 = 0f, float act1 = 0f, GameObject parent = null)
    {
        GameObject ob = (GameObject)Object.Instantiate(this.enemyOB);
        ob.transform.parent = transform;
        ob.GetComponent<Game_EnemyCtrl>().EBorn(id, num, x, y, die, act0, act1, parent);
        return ob;
    }

    //ナイトの必殺技：画面内の敵すべてに衝撃を与える
    public void ClashEnemys()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Game_EnemyCtrl enemyEC = transform.GetChild(i).gameObject.GetComponent<Game_EnemyCtrl>();
            Vector3 pos = enemyEC.GetPos();
            // Uses a 400×240 window offset by the field scroll, e.g. scrx 100 accepts x from 100
            // up to 500. childCount is read on every pass, so enemies spawned inside this loop are
            // visited too.
            if (enemyEC.GetHitT(1) != 0 && !enemyEC.GetDie() && 0f <= pos.x - Game_FieldScrl.scrx && pos.x - Game_FieldScrl.scrx < 400f && 0f <= pos.y - Game_FieldScrl.scry && pos.y - Game_FieldScrl.scry < 240f)
            {
                this.EnemyBorn(-1, 97, pos.x + enemyEC.GetCol(0), pos.y + enemyEC.GetCol(1), false, 2f, 1f, null);
            }
        }
    }
}
