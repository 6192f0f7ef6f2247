using UnityEngine;
using ex2D;
#if PP_TEST_MODE
#endif

public partial class DefaultScene : MonoBehaviour
{
    private void NewWorkCallback0()
    {
        if (!SLMgr.CloseMessage())
        {
            return;
        }

        int year = 0;
        int month = 0;
        int day = 0; 
        PPUtil.GetCurrentDate(ref year, ref month, ref day);
        if (year > 1 && year < 6)
        {
            SLMgr.ShowTalkAge(actor.actorName, actor.GetAge(), "CloseCallback");
        }
        switch (year)
        {
            case 1:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", string.Empty),
                              PPUtil.NSLocalizedString("13살이 되었습니다. 이제부터 모든 교육을 하실 수 있습니다.", "집사"),
                              14,
                              "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", string.Empty),
                              PPUtil.NSLocalizedString("농장:물주기, 가정교사:초등교육, 가정일:화초물주기, 식당:계란후라이, 식당:카레, 주점:청소도 하실 수 있습니다.", "집사"),
                              14,
                              "NewWorkCompleteCallback");
                MainGameData.Instance.pmangPlus.updateArchievement(3940L);
                break;
            case 2:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", string.Empty),
                              PPUtil.NSLocalizedString("14살이 되었습니다. 이제부터 가정일:집청소, 농장:젖짜기, 돌보기:개구리를 하실 수 있습니다.", "집사"),
                              14,
                              "NewWorkCompleteCallback");
                MainGameData.Instance.pmangPlus.updateArchievement(3941L);
                break;
            case 3:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", string.Empty),
                              PPUtil.NSLocalizedString("15살이 되었습니다. 이제부터 농장:수확, 돌보기:강아지를 하실 수 있습니다.", "집사"),
                              14,
                              "NewWorkCompleteCallback");
                MainGameData.Instance.pmangPlus.updateArchievement(3942L);
                break;
            case 4:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", string.Empty),
                              PPUtil.NSLocalizedString("16살이 되었습니다. 이제부터 가정교사:중등교육, 가정일:뜨게질, 식당:갈비찜, 돌보기:호랑이를 하실 수 있습니다.", "집사"),
                              14,
                              "NewWorkCompleteCallback");
                MainGameData.Instance.pmangPlus.updateArchievement(3943L);
                break;
            case 5:
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", string.Empty),
                              PPUtil.NSLocalizedString("17살이 되었습니다. 이제부터 가정교사:고등교육, 주점:서빙, 주점:춤추기를 하실 수 있습니다.", "집사"),
                              14,
                              "NewWorkCompleteCallback");
                MainGameData.Instance.pmangPlus.updateArchievement(3944L);
                break;
        }
    }

    private void NewWorkCompleteCallback()
    {
        if (SLMgr.CloseMessage())
        {
            CheckBirthDay();
        }
    }
}
