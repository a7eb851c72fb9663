// Stand-in for the Pollfish survey SDK: logs what the game asks for.
using UnityEngine;

public static class Pollfish
{
    public static void PollfishInitFunction(int pollfishPosition, int indPadding, string apiKey, bool releaseMode, bool rewardMode) => Debug.Log("Pollfish: survey requested with key " + apiKey);
    public static void ShowPollfish() => Debug.Log("Pollfish: survey shown");
}
