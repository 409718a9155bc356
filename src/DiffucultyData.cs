/*
 * Holds each level's difficulty row, read from a CSV resource, in a lazily created singleton. load
 * fills the list and getDiffData returns a row from it, so load must have run and kept at least
 * one row before the first lookup. Each row gives the three skills' chances and two lists of face
 * chances.
 */
using System.Collections.Generic;
using UnityEngine;

// 難度資料：每一關技能騙到AI的機率(%)，與AI在鬼牌、一般牌上露出各表情的機率(%)
public class DiffucultyData
{
    public const string FilePath = "Difficulty/DiffucultyData.csv";
    /// <summary>
    /// Created on the first read of Instance. Each later read returns the same object.
    /// </summary>
    private static DiffucultyData m_Instance;

    private List<LevelData> m_Levels = new List<LevelData>();

    public static DiffucultyData Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new DiffucultyData();
            }
            return m_Instance;
        }
    }

    /// <summary>
    /// One CSV row: the three skill percentages and two lists of face percentages.
    /// </summary>
    public class LevelData
    {
        public int Doubt;
        public int Nervous;
        public int Snirk;
        //鬼牌上的表情機率 (Ghost Card)
        internal List<int> GCA = new List<int>();
        //一般牌上的表情機率 (Common Card)
        internal List<int> CCA = new List<int>();

        public List<int> getGCA()
        {
            return GCA;
        }

        public List<int> getCCA()
        {
            return CCA;
        }
    }

    public void load()
    {
        var csv = (Resources.Load(FilePath) as TextAsset);
        // The grid is indexed as [column, row], so GetLength(1) is the number of rows.
        string[,] data = Utility.CSVReader.SplitCsvGrid(csv.text);

        // Clearing first means a second load replaces the levels instead of appending to them.
        m_Levels.Clear();
        //第0列是欄位名稱，之後一列一關
        for (int row = 1; row < data.GetLength(1); row++)
        {
            // Rows whose first column is empty are skipped. Apart from this check, the first
            // column is not read.
            if (data[0, row] == string.Empty)
            {
                continue;
            }
            LevelData level = new LevelData();
            // int.Parse throws on an empty or non-numeric cell, which stops the rest of the load.
            level.Doubt = int.Parse(data[1, row]);
            level.Nervous = int.Parse(data[2, row]);
            level.Snirk = int.Parse(data[3, row]);
            level.GCA = ParseList(data[4, row]);
            level.CCA = ParseList(data[5, row]);
            m_Levels.Add(level);
        }
    }

    private List<int> ParseList(string cell)
    {
        List<int> list = new List<int>();
        // Cells are split on single spaces, so "10 20 70" gives [10, 20, 70]. A doubled space
        // yields an empty piece, and int.Parse rejects it.
        foreach (string s in cell.Split(' '))
        {
            list.Add(int.Parse(s));
        }
        return list;
    }

    //超過表格的關卡用最接近的那一列
    public LevelData getDiffData(int level)
    {
        // Out-of-range levels are clamped. With five rows, level 9 reads row 4 and level -2 reads
        // row 0.
        if (level < 0)
        {
            level = 0;
        }
        else if (level >= m_Levels.Count)
        {
            level = m_Levels.Count - 1;
        }
        return m_Levels[level];
    }
}
