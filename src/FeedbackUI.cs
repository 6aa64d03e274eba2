/*
 * A panel that collects text feedback and sends it as a query string to FeedbackServerUrl. Send
 * ignores empty text, sets the button to "Sending..." and disables it, then SubmitSurvey builds
 * the query and starts SendWWW. When the request finishes, SendWWW logs any error and shows
 * "Thanks!" either way. After one more second it hides the panel. SendForm does the same with a
 * posted form.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FeedbackUI : MonoBehaviour
{
    public string FeedbackServerUrl = "https://api.feedback.example/feedback/v1/feedback";

    public int promoId;

    public InputField comments;
    public Button sendButton;

    public bool test;
    public int gameId = 5;

    public void OnBackClicked()
    {
        gameObject.SetActive(false);
    }

    public void OnToggleClicked()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }

    public void OnSendClicked()
    {
        if (string.IsNullOrEmpty(comments.text))
        {
            // Do not allow send if nothing has been written
            return;
        }

        // Disable the button while it's in progress
        sendButton.GetComponentInChildren<Text>().text = "Sending...";
        sendButton.interactable = false;

        // Send the request made up of promotion, game and comments
        SubmitSurvey(comments.text);
    }

    // Sends the feedback to the server
    public void SubmitSurvey(string contents)
    {
        Debug.Log("Survey says: " + contents);

        string getString = string.Empty;
        getString += "g="+gameId;
        // Example: gameId 5, promoId 0, text "hi" gives "g=5&f=hi&p=0"; in test mode "&t=1" is
        // appended.
        getString += "&f=" + WWW.EscapeURL(contents ?? string.Empty);
        getString += "&p=" + promoId;
        if (test)
        {
            getString += "&t=" + 1;
        }

        // The coroutine runs on this GameObject, so hiding the panel with Back or Toggle before
        // the reply stops it, and the "Thanks!" label and auto-hide never happen.
        StartCoroutine(SendWWW(getString));
    }

    IEnumerator SendForm(WWWForm form)
    {
        // Passing a WWWForm makes this a POST with the fields in the body, unlike SendWWW, which
        // puts them in the URL.
        WWW www = new WWW(FeedbackServerUrl, form);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
        }

        sendButton.GetComponentInChildren<Text>().text = "Thanks!";

        yield return new WaitForSeconds(1.0f);

        gameObject.SetActive(false);
    }

    IEnumerator SendWWW(string getString)
    {
        WWW www = new WWW(FeedbackServerUrl+"?"+getString);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
        }

        sendButton.GetComponentInChildren<Text>().text = "Thanks!";

        yield return new WaitForSeconds(1.0f);

        gameObject.SetActive(false);
    }
}
