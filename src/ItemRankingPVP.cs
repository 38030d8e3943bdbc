/*
 * Scroll list row that shows its rank number after the base class sets its data.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ItemRankingPVP : ScrollLoopItem
{
    public TMPro.TextMeshProUGUI txtSTT;

    public override void SetItemData(int itemIndex)
    {
        base.SetItemData(itemIndex);
        // Indices start at zero, so item 0 shows rank 1.
        txtSTT.SetText("{0}", itemIndex + 1);
    }
}
