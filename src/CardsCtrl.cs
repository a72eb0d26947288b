using UnityEngine;

/// <summary>
/// The cards of the level-complete panel: one child a modifier of the endless run, named as its
/// EndlessRuntimeExtra flag (NextWaveJumper, NextLevelReduceEnemyRate, ...). Only the cards of the
/// modifiers that hold for the next level show.
/// </summary>
public class CardsCtrl : MonoBehaviour
{
    public void CheckAndShowCards()
    {
        EndlessRuntimeExtra extra = MonoSingleton<GamePlayCtrl>.Instance.EndlessLevelMode.RuntimeExtra;
        ShowCard("NextWaveWormDisaster", extra.NextWaveWormDisaster);
        ShowCard("NextWaveJumper", extra.NextWaveJumper);
        ShowCard("NextWaveUnderground", extra.NextWaveUnderground);
        ShowCard("NextWaveSmoke", extra.NextWaveSmoke);
        ShowCard("NextWaveRacing", extra.NextWaveRacing);
        ShowCard("NextWaveMothers", extra.NextWaveMothers);
        ShowCard("NextLevelReduceEnemyRate", extra.NextLevelReduceEnemyRate > 0.01f);
        ShowCard("NextLevelIncreaseEnemyRate", extra.NextLevelIncreaseEnemyRate > 0.01f);
    }

    private void ShowCard(string cardName, bool show)
    {
        Transform card = transform.Find(cardName);
        if (card != null)
        {
            card.gameObject.SetActive(show);
        }
    }
}
