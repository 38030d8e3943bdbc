/*
 * Ranking list that sets up its looping scroll view once, when Unity calls Start.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UIRankingPVP : ScrollLoopManager
{
    private void Start() {
        SetupScrollLoopView();
    }
}
