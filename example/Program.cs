// The start: does the engine's part and sends the SDK's messages from typed lines.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Builds a survey manager with fresh panel and buttons, hides the panel and open button, and runs
// its private OnEnable and Start by reflection. It then handles typed lines until input ends and
// prints the panel state, the open button state and the consumables count after each line.
var manager = new PollFish_Manager { surveyPanel = new GameObject(), openSurveyPanel_Btn = new Button(), closeSurveyPanel_Btn = new Button(), showSurvey_Btn = new Button(), apiKey = "example-key" };
manager.surveyPanel.SetActive(false);
manager.openSurveyPanel_Btn.gameObject.SetActive(false);
var flags = BindingFlags.Instance | BindingFlags.NonPublic;
// OnEnable runs before Start, the same order Unity uses.
typeof(PollFish_Manager).GetMethod("OnEnable", flags).Invoke(manager, null);
typeof(PollFish_Manager).GetMethod("Start", flags).Invoke(manager, null);
string line;
while ((line = Console.ReadLine()) != null)
{
    // A limit of 2 keeps the rest of the line as one argument, so "surveyCompleted false,120"
    // passes "false,120".
    string[] words = line.Trim().Split(' ', 2);
    if (words[0] == "open")
        manager.openSurveyPanel_Btn.onClick.Invoke();
    else if (words[0] == "close")
        manager.closeSurveyPanel_Btn.onClick.Invoke();
    else if (words[0] == "show")
        manager.showSurvey_Btn.onClick.Invoke();
    else
        typeof(PollFish_Manager).GetMethod(words[0])?.Invoke(manager, words.Length > 1 ? new object[] { words[1] } : null);
    Console.WriteLine($"panel: {manager.surveyPanel.activeSelf}, open button: {manager.openSurveyPanel_Btn.gameObject.activeSelf}, consumables: {PlayerPrefs.GetInt("Consumables")}");
}
