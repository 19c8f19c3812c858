/*
 * Reads the two numbered text tables once, when the singleton is first created, into maps from
 * number to sentence; every lookup then reads those maps.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataTableManager : Singleton<DataTableManager>
{
    private Dictionary<int, string> language = Load_Table("Language");
    private Dictionary<int, string> language_2 = Load_Table("Language_2");

    /// <summary>
    /// Lines that don't split into exactly two tab-separated cells, such as blank lines, are
    /// skipped, and Trim drops a trailing '\r'. If a number repeats, the later line's text wins.
    /// </summary>
    static Dictionary<int, string> Load_Table(string name_) //줄마다 "번호<탭>문장"
    {
        Dictionary<int, string> table_ = new Dictionary<int, string>();
        foreach (string line_ in (Resources.Load(name_) as TextAsset).text.Split('\n'))
        {
            string[] cell_ = line_.Trim().Split('\t');
            if (cell_.Length == 2)
            {
                table_[int.Parse(cell_[0])] = cell_[1];
            }
        }
        return table_;
    }

    public string GetLanguageData(int index_)
    {
        return language[index_];
    }

    public string GetLanguageData_2(int index_)
    {
        return language_2[index_];
    }
}
