/*
 * Shows game messages in one label and plays sounds by index. Every message helper builds its text
 * and ends in SystemMessage, which replaces the label's text, so only the latest message is
 * visible. The goal-pack message takes its prefix from the language table.
 */
using UnityEngine;

public class EffectManager : MonoBehaviour
{
    public static EffectManager instance;

    public UILabel Label_Message; //시스템 메시지 팝업
    public AudioSource[] AUDIO; //효과음 1 성공, 2 실패

    void Awake()
    {
        instance = this;
    }

    public void SystemMessage(string msg_, int type_) //1 알림, 2 경고
    {
        // Any type other than 2 shows plain text; for example ("No gems", 2) becomes "[ff0000]No
        // gems[-]".
        Label_Message.text = type_ == 2 ? "[ff0000]" + msg_ + "[-]" : msg_;
    }

    public void SystemMessage_Gem(string numb_, int type_) //0 보석, 1 레드보석
    {
        SystemMessage("+" + numb_ + (type_ == 0 ? " Gem" : " Red Gem"), 1);
    }

    public void SystemMessage_GetGem_Msg(int numb_)
    {
        SystemMessage_Gem(numb_ + "", 0);
    }

    public void SystemMessage_GET_GOAL_PACK(int numb_)
    {
        // The pack index is zero-based, so numb_ 0 is shown as 1.
        SystemMessage(DataTableManager.Instance.GetLanguageData(479) + " " + (numb_ + 1), 1);
    }

    public void SystemMessage_GET_TURRET_DRAW(int index_)
    {
        SystemMessage("Turret " + index_, 1);
    }

    public void SystemMessage_GET_TURRET_DRAW_10X(int[] index_)
    {
        SystemMessage("Turret " + string.Join(", ", index_), 1);
    }

    public void SystemMessage_GET_TURRET_PIECE(int index_, int numb_)
    {
        SystemMessage("Turret " + index_ + " piece x" + numb_, 1);
    }

    public void SystemMessage_GetMat_Full_One(int mat_, int numb_)
    {
        SystemMessage("Stone " + mat_ + " x" + numb_, 1);
    }

    public void SystemMessage_GetMat_Full_10x(int[] mat_, int[] numb_)
    {
        string msg_ = "";
        for (int i = 0; i < mat_.Length; i++)
        {
            // Pairs mat_ and numb_ by index, so numb_ needs at least as many entries as mat_; for
            // example {25, 26} with {3, 1} gives "Stone 25 x3, Stone 26 x1".
            msg_ += (i > 0 ? ", " : "") + "Stone " + mat_[i] + " x" + numb_[i];
        }
        SystemMessage(msg_, 1);
    }

    public void AudioPlay(int index_)
    {
        AUDIO[index_].Play();
    }

    public void AudioPlay_Success(int index_)
    {
        AudioPlay(index_);
    }
}
