using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PollFish_ManagerTests
{
    static string Run(string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        typeof(PollFish_Manager).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });
        return output.ToString();
    }

    static string State(bool panel, bool openButton) => $"panel: {panel}, open button: {openButton}, consumables: {PlayerPrefs.GetInt("Consumables")}\n";

    [Fact]
    public void SurveyMessagesShowOrHideTheOpenButton()
    {
        Assert.EndsWith(State(false, true), Run("surveyReceived false,120\n"));
        Assert.EndsWith(State(false, false), Run("surveyReceived false,120\nsurveyNotAvailable\n"));
        Assert.EndsWith(State(false, true), Run("surveyReceived false,120\nuserNotEligible\n"));
        Assert.EndsWith(State(false, false), Run("surveyReceived false,120\nopen\nsurveyClosed\n"));
    }

    [Fact]
    public void CompletedSurveyGrants250EvenOnMalformedPayload()
    {
        int before = PlayerPrefs.GetInt("Consumables");
        string output = Run("surveyReceived false,120\nopen\nsurveyCompleted false,120\nsurveyCompleted malformed\n");
        Assert.Contains($"panel: False, open button: False, consumables: {before + 250}\n", output);
        Assert.EndsWith($"panel: False, open button: False, consumables: {before + 500}\n", output);
    }
}
