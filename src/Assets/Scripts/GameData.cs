//저장 데이터
public class GameData
{
    public int GEM, RED_GEM, GOLD;
    public int playerLevel = 1;
    public int[] INAPP = new int[9]; //인앱 구매 횟수 (sku 순서)
    public bool[] ITEM_BUY = new bool[1]; //0 자동사냥
    public int[] Gift = new int[1]; //0 뽑기권
    public bool[] GOALPACK_END = new bool[5]; //목표팩 수령
    public int[] Turret_Piece_Numb = new int[DataBaseScript.TURRET_STAR.Length]; //무기별 파편
    public bool[] Turret_Book = new bool[DataBaseScript.TURRET_STAR.Length]; //도감
    public int[] Inven_Turret_Index = new int[DataBaseScript.INVEN_SIZE]; //인벤토리 무기 인덱스, -1 = 빈칸
    public int[] material_etc = new int[30]; //강화석 25~29
    public int DefTicket, RaidTicket;
    public int Day_7; //7일 출석체크 받은 날 수
    public System.DateTime Day_7_Date; //마지막으로 받은 날

    public GameData()
    {
        System.Array.Fill(Inven_Turret_Index, -1);
    }
}
