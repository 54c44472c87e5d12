/*
 * Holds one loading-screen hint string; LevelProps.LoadingTips is an array of these.
 */
using UnityEngine;

public class LoadTip {
    public string hint;
}
