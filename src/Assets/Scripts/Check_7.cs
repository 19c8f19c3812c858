using System;
using UnityEngine;

//7일 출석체크 (pk5 패키지, INAPP[8])
public class Check_7 : MonoBehaviour
{
    public static Check_7 instance;

    public GameObject[] DAY_GET; //받은 날
    public GameObject[] DAY_CAN_GET; //오늘 받을 수 있는 날

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        SetUI_CheckIn();
    }

    bool Can_Get() //구매했고, 7일 안 됐고, 오늘 아직 안 받음
    {
        GameData data_ = Singleton<DataManager>.Instance.gameData;
        return data_.INAPP[8] > 0 && data_.Day_7 < 7 && data_.Day_7_Date < DateTime.Today;
    }

    void get_check_in() //출석 보상 받기 버튼
    {
        if (Can_Get())
        {
            GameData data_ = Singleton<DataManager>.Instance.gameData;
            data_.Day_7_Date = DateTime.Today;
            data_.Day_7++;
            Shop_Script.instance.Get_Day_7(data_.Day_7 - 1); //저장도 여기서
        }
    }

    public void SetUI_CheckIn()
    {
        int day_ = Singleton<DataManager>.Instance.gameData.Day_7;
        for (int i = 0; i < 7; i++)
        {
            DAY_GET[i].SetActive(i < day_);
            DAY_CAN_GET[i].SetActive(i == day_ && Can_Get());
        }
    }
}
