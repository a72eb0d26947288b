using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class EndlessLevelModeCtrl : MonoBehaviour
{
    public enum ENextToGoType
    {
        Normal,
        BossP1Lv1,
        BossP1Lv2,
        BossP2Lv1,
        BossP2Lv2
    }

    public EndlessRuntimeExtra RuntimeExtra = new EndlessRuntimeExtra();

    public ObscuredInt BonusScoreThisLevel;

    public ObscuredInt ScoreGotInRuntime;

    public ENextToGoType NextToGoType;
}
