using UnityEngine;

/// <summary>
/// One row view of a scroll list.
/// </summary>
public class ScrollLoopItem : MonoBehaviour
{
    public int itemIndex;

    public virtual void SetItemData(int itemIndex)
    {
        this.itemIndex = itemIndex;
    }
}
