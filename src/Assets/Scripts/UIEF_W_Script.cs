/*
 * Replays UI effects by index: switching an object off and then on again restarts it, even when it
 * was already showing.
 */
using UnityEngine;

public class UIEF_W_Script : MonoBehaviour
{
    public static UIEF_W_Script instance;

    public GameObject[] UI_EFFECT; //UI 파티클

    void Awake()
    {
        instance = this;
    }

    public void Make_UI_Effect(int index_) //껐다 켜서 다시 재생
    {
        UI_EFFECT[index_].SetActive(false);
        UI_EFFECT[index_].SetActive(true);
    }
}
