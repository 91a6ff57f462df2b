// Stand-in for the ranking service: keeps the best value reported to each board and logs every report.
using System.Collections.Generic;
using UnityEngine;

public class FDGameService : MonoBehaviour
{
    public readonly Dictionary<string, int> Best = new Dictionary<string, int>();

    private void Report(string board, int value)
    {
        Debug.Log("Ranking: " + board + " " + value);
        if (!Best.TryGetValue(board, out int best) || value > best) Best[board] = value;
    }

    public void UpdateRich(int money) { Report("Rich", money); }
    public void UpdateHighScore(int score) { Report("HighScore", score); }
    public void UpdateComboHit(int combo) { Report("ComboHit", combo); }
    public void UpdateUnlimitedChallenge(int score) { Report("UnlimitedChallenge", score); }
}
