/*
 * Runs the example program with scripted input and checks the last state line it prints. Each run
 * builds a new manager, but the static PlayerPrefs keeps consumables across runs and tests.
 */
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

    /// <summary>
    /// This reads consumables when called, before Run executes as the next argument, so these
    /// checks assume the run leaves the count unchanged.
    /// </summary>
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
        // Earlier runs may already have added consumables. Two completions, one with an unparsable
        // payload, must add 500 in total.
        int before = PlayerPrefs.GetInt("Consumables");
        Assert.EndsWith($"panel: False, open button: False, consumables: {before + 500}\n", Run("surveyReceived false,120\nopen\nsurveyCompleted false,120\nsurveyCompleted malformed\n"));
    }

    [Fact]
    public void ButtonsOpenAndCloseThePanelAndShowTheSurvey()
    {
        string output = Run("show\nopen\nclose\n");
        Assert.Contains("survey shown", output);
        Assert.Contains(State(true, false), output);
        Assert.EndsWith(State(false, false), output);
    }

    [Fact]
    public void StartCompletedAndClosedEachRequestASurvey()
    {
        // Split gives one more piece than there are matches. So 2 means only Start made a request,
        // and 4 means Start, surveyCompleted and surveyClosed each made one.
        Assert.Equal(2, Run("").Split("survey requested").Length);
        Assert.Equal(4, Run("surveyCompleted false,120\nsurveyClosed\n").Split("survey requested").Length);
    }
}
