using UnityEngine;

public class DataStreamManager : MonoBehaviour
{
    public static DataStreamManager instance;

    //0 무료보석, 1 10젬 광고, 2 레드젬 광고, 3 파편 광고, 4 강화석 광고, 5 20젬 광고
    public float[] TimeBuff = new float[6]; //남은 대기 시간(초)
    public bool[] BuffBool = { true, true, true, true, true, true }; //true = 지금 무료

    void Awake()
    {
        instance = this;
    }

    void Update() //대기 시간 줄이고, 끝나면 버튼 다시 켬
    {
        for (int i = 0; i < 6; i++)
        {
            if (BuffBool[i] == false)
            {
                TimeBuff[i] -= Time.deltaTime;
                if (TimeBuff[i] <= 0)
                {
                    TimeBuff[i] = 0;
                    BuffBool[i] = true;
                    Shop_Script.instance.Check_Shop_Time();
                }
            }
        }
    }
}
