using UnityEngine;

public class DataBaseScript : MonoBehaviour
{
    public static DataBaseScript instance;

    public static int[] TURRET_STAR = { 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2 }; //무기별 별. 0 흰별, 1 파란별, 2 금별
    public static int[] STAR_RATE_GEM = { 60, 30, 10 }; //젬 뽑기 별 확률(%)
    public static int[] STAR_RATE_GIFT = { 80, 17, 3 }; //기프트 박스 뽑기 별 확률(%)
    public static int[] PIECE_NUMB = { 10, 5, 2 }; //별별 파편 지급수량
    public static int[][] NEED_MATERIAL = { new int[] { 25, 30 }, new int[] { 26, 30 }, new int[] { 27, 30 } }; //별별 파편에 드는 강화석 종류, 수량
    public static int[][] STONE_RATE = { new int[] { 40, 30, 20, 8, 2 }, new int[] { 30, 30, 20, 15, 5 } }; //강화석 25~29 확률(%). 0 광고, 1 젬
    public static int[] STONE_NUMB = { 3, 5 }; //강화석 지급수량. 0 광고, 1 젬
    public static int[] TURRET_PRICE = { 300, 2700 }; //무기 뽑기 젬 가격. 1회, 10회
    public static int STONE_PRICE = 30; //강화석 뽑기 젬 가격
    public static int[] MAX_TICKET = { 5, 3 }; //방어, 레이드 티켓 최대
    public const int INVEN_SIZE = 30; //인벤토리 칸 수

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Picks an index from a percentage table that must sum to 100, because r runs from 0 to 99.
    /// For example, with {60, 30, 10} and r = 75, the first step leaves r = 15 at index 1, and
    /// since 15 &lt; 30 it returns 1. A table summing below 100 can read past its end.
    /// </summary>
    int Draw(int[] rate_) //확률표(합 100)에서 하나 뽑기
    {
        int i = 0;
        for (int r = Random.Range(0, 100); r >= rate_[i]; i++)
        {
            r -= rate_[i];
        }
        return i;
    }

    int Inven_Empty_Numb() //빈칸 수
    {
        // -1 marks an empty inventory slot.
        return System.Array.FindAll(Singleton<DataManager>.Instance.gameData.Inven_Turret_Index, n => n == -1).Length;
    }

    public bool Bool_Can_Get_Turret()
    {
        return Inven_Empty_Numb() >= 1;
    }

    public bool Bool_Can_Get_Turret_10x()
    {
        return Inven_Empty_Numb() >= 10;
    }

    public int Check_Inven_Empty() //첫 빈칸
    {
        return System.Array.IndexOf(Singleton<DataManager>.Instance.gameData.Inven_Turret_Index, -1);
    }

    public int Get_Star_Draw_Turret_Gift_0()
    {
        return Draw(STAR_RATE_GIFT);
    }

    public int Get_Star_Draw_Turret_Rare()
    {
        return Draw(STAR_RATE_GEM);
    }

    /// <summary>
    /// Picks the n_-th turret of that star. For example, star 1 covers indices 4 to 7, so n_ = 2
    /// gives 6. The loop has no bound, so star_ must occur in TURRET_STAR.
    /// </summary>
    public int Get_Index_Turret_By_Star(int star_) //그 별의 무기 중 하나
    {
        int n_ = Random.Range(0, System.Array.FindAll(TURRET_STAR, s => s == star_).Length);
        for (int i = 0; ; i++)
        {
            if (TURRET_STAR[i] == star_ && n_-- == 0)
            {
                return i;
            }
        }
    }

    public int Draw_Turret_Piece_Gem_Price()
    {
        return TURRET_PRICE[0];
    }

    public int Draw_Turret_Piece_Gem_Price10x()
    {
        return TURRET_PRICE[1];
    }

    public int[] Get_Need_Material_With_Star(int star_)
    {
        return NEED_MATERIAL[star_];
    }

    public int[] Get_Turret_Piece_Draw_With_Star(int star_) //무기 인덱스, 파편 수량
    {
        return new int[] { Get_Index_Turret_By_Star(star_), PIECE_NUMB[star_] };
    }

    public int[] Get_Turret_Piece_Draw_Ads()
    {
        return Get_Turret_Piece_Draw_With_Star(Draw(STAR_RATE_GIFT));
    }

    public int[] Get_Stone_Draw_End(int type_) //강화석 종류, 수량. type_ 0 광고, 1 젬
    {
        // The five STONE_RATE entries map to stone kinds 25 to 29.
        return new int[] { 25 + Draw(STONE_RATE[type_]), STONE_NUMB[type_] };
    }

    public int Draw_Stone_Gem_Price()
    {
        return STONE_PRICE;
    }

    public int Max_Ticket_Def()
    {
        return MAX_TICKET[0];
    }

    public int Max_Ticket_BR()
    {
        return MAX_TICKET[1];
    }

    public string SecondToTime(int second_) //"mm:ss"
    {
        // For example, 1199 gives "19:59". Minutes above 99 print with more digits.
        return (second_ / 60).ToString("00") + ":" + (second_ % 60).ToString("00");
    }
}
