/*
 * Drives a survey offer panel around Pollfish: Start initializes a survey, and public callback
 * methods react to survey events by setting two static flags, showing or hiding the open-panel
 * button and closing the panel. A completed or closed survey hides the button, closes the panel
 * and initializes again, so the cycle can restart. Completion also grants 250 consumables and
 * saves PlayerPrefs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PollFish_Manager : MonoBehaviour
{
    [Header("Panel")]
    public GameObject surveyPanel;

    [Header("Buttons")]
    public Button openSurveyPanel_Btn;
    public Button closeSurveyPanel_Btn;
    public Button showSurvey_Btn;

    [Header("Pollfish")]
    public string apiKey;


    /// <summary>
    /// Static, so these flags are shared by every instance of the manager; each callback below sets
    /// both together.
    /// </summary>
    private static bool surveyOnDevice;
    private static bool surveyCompl;


    /// <summary>
    /// Created once, so the coroutine yields this cached 120-second wait instead of allocating a
    /// new one.
    /// </summary>
    readonly WaitForSeconds timeCheck = new WaitForSeconds(120f);
    void Awake()
    {
   
    }
    void Start()
    {
        StartCoroutine(IsAvailableSurvey_CR());
    }

    private void OnEnable()
    {
        // Adding here and removing in OnDisable keeps one listener per button when the object is
        // toggled; an unassigned button field throws here.
        openSurveyPanel_Btn.onClick.AddListener(OpenSurveyPanel);
        closeSurveyPanel_Btn.onClick.AddListener(CloseSurveyPanel);
        showSurvey_Btn.onClick.AddListener(ShowSurvey);
    }
    private void OnDisable()
    {
        openSurveyPanel_Btn.onClick.RemoveListener(OpenSurveyPanel);
        closeSurveyPanel_Btn.onClick.RemoveListener(CloseSurveyPanel);
        showSurvey_Btn.onClick.RemoveListener(ShowSurvey);
    }

    public void surveyCompleted(string playfulSurveyAndSurveyPrice)
    {

        // Splits on commas, so "true,150" gives "true" and "150"; text without a comma gives one
        // part and leaves both flags unchanged.
        string[] parts = playfulSurveyAndSurveyPrice.Split(',');

        if (parts.Length >= 2)
        {
            Debug.Log("PollfishEventListener: Survey was completed - Playful Survey: " + parts[0] + " with survey Price: " + parts[1]);
            surveyCompl = true;
            surveyOnDevice = false;
        }

        // The reward, save and reset below run whether or not the argument had two parts.
        PlayerPrefs_Saves.SaveConsumables(250);
        PlayerPrefs.Save();
        openSurveyPanel_Btn.gameObject.SetActive(false);
        CloseSurveyPanel();
        InitSurvey();
    }


    public void surveyReceived(string playfulSurveyAndSurveyPrice)
    {
        string[] parts = playfulSurveyAndSurveyPrice.Split(',');

        if (parts.Length >= 2)
        {
            Debug.Log("PollfishEventListener: Survey was received - Playful Survey: " + parts[0] + " with survey Price: " + parts[1]);
            surveyOnDevice = true;
            surveyCompl = false;
        }

        openSurveyPanel_Btn.gameObject.SetActive(true);
    }

    public void surveyOpened()
    {
        Debug.Log("PollfishEventListener: Survey was opened");
    }

    public void surveyClosed()
    {
        Debug.Log("PollfishEventListener: Survey was closed");
        openSurveyPanel_Btn.gameObject.SetActive(false);
        CloseSurveyPanel();
        InitSurvey();
    }

    public void surveyNotAvailable()
    {
        Debug.Log("PollfishEventListener: Survey not available");
        surveyOnDevice = false;
        surveyCompl = false;
        openSurveyPanel_Btn.gameObject.SetActive(false);
    }

    public void userNotEligible()
    {
        Debug.Log("PollfishEventListener: User not eligible");
        surveyOnDevice = false;
        surveyCompl = false;
    }

    public void InitSurvey()
    {
        // Called at start and again after each completed or closed survey, always with the
        // configured apiKey.
        Pollfish.PollfishInitFunction(0, 0, apiKey, true, true);
    }

    public void ShowSurvey()
    {
        Pollfish.ShowPollfish();
    }

    public void OpenSurveyPanel() 
    {
        surveyPanel.SetActive(true);
    }

    public void CloseSurveyPanel()
    {
        surveyPanel.SetActive(false);
    }

    IEnumerator IsAvailableSurvey_CR()
    {
        // Initializes once, then waits 120 seconds and ends.
        InitSurvey();
        yield return timeCheck;
    }

}
