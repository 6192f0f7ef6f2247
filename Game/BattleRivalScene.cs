/*
 * Runs a single rival battle when battleSceneType is 2. Start passes the stored battleType and a
 * PPUtil.GetRandom(0, 4) value to BattleControlScene. popBattleScene stores the result in
 * MainGameData and loads DefaultScene without a report.
 */
using UnityEngine;

public class BattleRivalScene : MonoBehaviour
{
    SystemLayerMgr SLMgr;
		
    public GameObject goPanelBG;
    public GameObject goPanelBattle;

    void Awake()
    {
        // 씬 전환 체크
        if (MainGameData.Instance.battleSceneType != 2)
        {
            // For any other battleSceneType this component is removed and setup is skipped.
            GameObject.Destroy(this);
            return;
        }

        PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
        PPUtil.AddPanelLetterBoxLayer(this.gameObject);
        PPUtil.AddGlobalEventMgr(true);
    }

    void Start()
    {
        goPanelBG.SetActiveRecursively(true);
        goPanelBattle.SetActiveRecursively(true);
        goPanelBattle.GetComponent<BattleControlScene>().init(this, SLMgr, MainGameData.Instance.battleType, PPUtil.GetRandom(0, 4));
    }

    public void popBattleScene(int flag, int battleType)
    {
        goPanelBattle.SetActiveRecursively(false);
        SLMgr.SetOwerGameObject(this.gameObject);
        // The battle type and win/lose flag are stored in MainGameData for use after the scene
        // change.
        MainGameData.Instance.battleType = battleType;
        MainGameData.Instance.battleWinLoseFlag = flag;
        MainGameData.Instance.isShowReport = false;
        MainGameData.Instance.isReturnFromRivalBattleToDefaultScene = true;
        Application.LoadLevel("DefaultScene");
    }
}
