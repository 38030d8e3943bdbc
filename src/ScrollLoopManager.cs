using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A scroll list: its row views, in the order the screen holds them.
/// </summary>
public class ScrollLoopManager : MonoBehaviour
{
    public List<ScrollLoopItem> items = new List<ScrollLoopItem>();

    /// <summary>
    /// Binds each row view to its row, the first to row 0.
    /// </summary>
    public void SetupScrollLoopView()
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].SetItemData(i);
        }
    }
}
