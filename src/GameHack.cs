/*
 * Pressing Escape during the play scene refills hint points to the maximum through the ads
 * manager's set-and-save call.
 */
using UnityEngine;

public class GameHack : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameMgr.GetInstance().SceneCS.CurSceneType_ == SceneType.씬플레이)
            {
                GameMgr.GetInstance().AdsMgrCS.힌트포인트_세팅및저장((int)emDefine.MAX_HINT_POINT);
            }
        }
            
    }
}
