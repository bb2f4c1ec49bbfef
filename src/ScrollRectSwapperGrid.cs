using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The grid inside a scroll view. It keeps one data entry per cell, in the order added; cells are
/// made by onCreateCellItem, laid out in rows of mColumnCount under the node named Content (or
/// under this node when there is none), and get their data through a SetData(object) message.
/// </summary>
public class ScrollRectSwapperGrid : MonoBehaviour
{
    public Func<GameObject> onCreateCellItem;
    public int mColumnCount = 3;
    public Vector2 mCellSize = new Vector2(200f, 240f);

    private List<object> mDatas = new List<object>();
    private List<GameObject> mCells = new List<GameObject>();

    /// <summary>
    /// With refresh set, the cells are brought up to date at once, provided the cell maker is
    /// already attached; otherwise the next ExcuteUpdate makes them.
    /// </summary>
    public void Add(object data, bool refresh)
    {
        mDatas.Add(data);
        if (refresh && onCreateCellItem != null)
        {
            ExcuteUpdate();
        }
    }

    public void ExcuteUpdate()
    {
        GameObject content = YHUtils.FindGameObjectByNameInAllChildren(gameObject, "Content");
        Transform parent = content ? content.transform : transform;
        // Only entries without a cell get one, so calling this again never duplicates cells.
        for (int i = mCells.Count; i < mDatas.Count; i++)
        {
            GameObject cell = onCreateCellItem();
            cell.transform.SetParent(parent, false);
            // Row-major from the top left: entry 4 of a 3-column grid sits in row 1, column 1.
            cell.transform.localPosition = new Vector3(i % mColumnCount * mCellSize.x, -(i / mColumnCount) * mCellSize.y, 0f);
            cell.SendMessage("SetData", mDatas[i]);
            mCells.Add(cell);
        }
    }
}
