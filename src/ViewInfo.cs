/*
 * Holds a set of view names and hands them out through a shuffled index pool. InitIndexs must run
 * first so that Indexs and IndexList are filled; GetName then draws indices at random without
 * repeats until the pool runs out.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 视图信息
/// </summary>
public class ViewInfo
{
    /// <summary>
    /// 视图名称
    /// </summary>
    public string[] Names { get; set; }

    /// <summary>
    /// 视图索引
    /// </summary>
    public int[] Indexs { get; set; }

    /// <summary>
    /// 索引列表
    /// </summary>
    public List<int> IndexList { get; set; }

    /// <summary>
    /// 获取视图名称
    /// </summary>
    /// <returns>视图名称</returns>
    public string GetName()
    {
        // With a single name the pool is skipped entirely.
        if (Names.Length == 1) return Names[0];
        var name = string.Empty;

        int index;
        if (IndexList.Count == 1) index = IndexList[0];
        else
        {
            int listIndex = 0;
            int occupationMax = IndexList.Count;
            listIndex = Random.Range(0, occupationMax);
            // Only the second random draw is used; the range excludes occupationMax, so every list
            // slot is valid.
            listIndex = Random.Range(0, occupationMax);
            index = IndexList[listIndex];
        }

        // The pool is refilled from Indexs minus the index just drawn, so the same name never
        // comes twice in a row. Example: with 3 names and the pool [2], drawing 2 refills it to
        // [0,1].
        IndexList.Remove(index);
        if (IndexList.Count == 0)
        {
            IndexList = Indexs.ToList();
            IndexList.Remove(index);
            IndexList.TrimExcess();
        }

        name = Names[index];
        return name;
    }

    /// <summary>
    /// 初始化索引
    /// </summary>
    public void InitIndexs()
    {
        // With null Names nothing is set up, and GetName would fail on Names.Length.
        if (Names == null) return;
        // An existing list is appended to, not cleared, so calling this twice duplicates every
        // index.
        if (IndexList == null)
        {
            IndexList = new List<int>();
        }
        Indexs = new int[Names.Length];
        for (int i = 0; i < Indexs.Length; i++)
        {
            Indexs[i] = i;
            IndexList.Add(i);
        }
        IndexList.TrimExcess();
    }
}
