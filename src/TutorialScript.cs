/*
 * Runs a tap-through tutorial whose text appears in a single Text element. While the tutorial is
 * unfinished, Awake builds a list of windows, each holding pages made by splitting one long string
 * on '-'. Update advances through those pages on each mouse press, skipping blank ones, and
 * records completion in PlayerPrefs once they are used up. currentTuts and currentText keep the
 * reading position between frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour
{
    public Text myText;
    public List<Tuts> ListOfTuts = new List<Tuts>();
    /// <summary>
    /// Index of the window being read; together with currentText it marks the next page to show.
    /// </summary>
    private int currentTuts = 0;
    /// <summary>
    /// Index of the next page inside that window; reset to 0 whenever the window index advances.
    /// </summary>
    private int currentText = 0;

    /// <summary>
    /// One tutorial window: the swipe settings stored with it and the pages shown one per tap.
    /// </summary>
    public struct Tuts
    {
        public bool SwipeScreen;
        public SwipeManager.SwipeDir Screen;
        public List<string> TextList;
    }

    private void Awake()
    {
        // Only logs; the component keeps running without the text.
        if (myText == null)
        {
            Debug.LogError("Empty reference");
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so the tutorial starts on every run
        // until it has been read to its end and "Tutorial" is stored as 1.
        if (PlayerPrefs.GetInt("Tutorial") == 0)
        {
            Debug.Log("STARTING TUTORIAL!");
            AddDataToList();
        }


    }
    /// <summary>
    /// Each tap shows the next non-empty page, window after window; past the last page the text
    /// stays as it is and "Tutorial" is stored as 1.
    /// </summary>
    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // The loop resumes from the saved position rather than from the start. In the first
            // window, index 0 is the empty piece before the leading '-', so the first tap skips
            // it, shows index 1 and leaves currentText at 2.
            for (; currentTuts < ListOfTuts.Count; currentTuts++, currentText = 0)
            {
                List<string> pages = ListOfTuts[currentTuts].TextList;
                while (currentText < pages.Count)
                {
                    string page = pages[currentText++];
                    if (page.Trim().Length > 0)
                    {
                        UpdateText(page);
                        return;
                    }
                }
            }
            // Also runs on every tap when the list is empty, as after a finished tutorial, storing
            // 1 again.
            PlayerPrefs.SetInt("Tutorial", 1);
        }
    }


    private void UpdateText(string value)
    {
        myText.text = value;
    }

    private void AddDataToList()
    {
        string windowText = "- Hello there, fellow human. How’s the humaning going today? I’m very human myself, thank you. - I see your uncle has died and left you a zoo.Congratulations!Sorry about the uncle though.Us, humans, am I right ? Always dying. - Now, this is the main screen of this human game.When you tap here, you get a dollar.Pretty neat, right ? -Or at least pretty human if I can say so myself. -Now, swipe to the right, okay?";
        FillData(false, SwipeManager.SwipeDir.down, windowText);

        windowText = "- This is the screen where you can buy upgrades and animals. That’s what we humans do, right?- Just today I bought three upgrades for my lovely human wife.And a goat!Or was it a dog ?- But enough about my human family life.Let’s swipe to the left!";
        FillData(true, SwipeManager.SwipeDir.right, windowText);
    }

    private void FillData(bool swipeScreen, SwipeManager.SwipeDir swipePos, string textToParse)
    {
        Tuts tutsScreen;
        tutsScreen = new Tuts();
        tutsScreen.SwipeScreen = swipeScreen;
        tutsScreen.Screen = swipePos;
        tutsScreen.TextList = new List<string>();
        // Splitting on '-' breaks the text at every dash and leaves an empty first piece when the
        // text opens with '-'; blank pieces are kept here and skipped by Update.
        string[] splits = textToParse.Split('-');
        foreach (string s in splits)
        {
            tutsScreen.TextList.Add(s);
        }
        ListOfTuts.Add(tutsScreen);

    }
}
