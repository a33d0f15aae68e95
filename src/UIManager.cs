/*
 * Switches between menu screens by showing and hiding button GameObjects. back shows the main
 * menu, enterPlay shows the VR/non-VR choice, and enterTutorial, increment and decrement page
 * through the tutorial. The tutorial pages are the controls array, and the static index tracks
 * which page is visible. stop and plays mute and unmute the source named "Audio".
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    public Button VR;
    public Button NOVR;
    public Button PLAY;
    public Button TUTORIAL;
    public Button BACK;
    public Button INFO;
    public AudioSource audioSources;
    public Button MUTE;
    public Button dmute;
    public Button quit;
    public Button left;
    public Button right;
    public Button home;
    public Button quits;
    /// <summary>
    /// Static, so its value is kept across instances and scene reloads. enterTutorial resets it to
    /// 0.
    /// </summary>
    private static int index = 0;
    /// <summary>
    /// Holds the tutorial pages. increment and decrement use indices 0 through 3, so four entries
    /// are needed.
    /// </summary>
    public Button[] controls;
    // Use this for initialization

    void Start()
    {
        audioSources = GameObject.Find("Audio").GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {

    }


    /// <summary>
    /// Hides all tutorial pages and tutorial navigation, then shows PLAY, TUTORIAL, BACK and the
    /// mute and quit buttons.
    /// </summary>
    public void back()
    {
        for (int x = 0; x < controls.Length; x++)
        {
            controls[x].gameObject.SetActive(false);
        }

        home.gameObject.SetActive(false);
        quits.gameObject.SetActive(false);
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        quit.gameObject.SetActive(true);
        MUTE.gameObject.SetActive(true);
        dmute.gameObject.SetActive(true);
        INFO.gameObject.SetActive(false);
        BACK.gameObject.SetActive(true);
        VR.gameObject.SetActive(false);
        NOVR.gameObject.SetActive(false);
        PLAY.gameObject.SetActive(true);
        TUTORIAL.gameObject.SetActive(true);

    }
    /// <summary>
    /// Swaps PLAY and TUTORIAL for the VR and NOVR choices. home and quits are left unchanged.
    /// </summary>
    public void enterPlay()
    {
        for (int x = 0; x < controls.Length; x++)
        {
            controls[x].gameObject.SetActive(false);
        }
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(false);
        quit.gameObject.SetActive(true);
        MUTE.gameObject.SetActive(true);
        dmute.gameObject.SetActive(true);

        BACK.gameObject.SetActive(true);
        VR.gameObject.SetActive(true);
        NOVR.gameObject.SetActive(true);
        PLAY.gameObject.SetActive(false);
        TUTORIAL.gameObject.SetActive(false);
    }

    public void enterTutorial()
    {
        for (int x = 0; x < controls.Length; x++)
        {
            controls[x].gameObject.SetActive(false);
        }
        // Page 0 has nothing before it, so left starts hidden and right starts shown.
        index = 0;
        home.gameObject.SetActive(true);
        quits.gameObject.SetActive(true);
        left.gameObject.SetActive(false);
        right.gameObject.SetActive(true);
        quit.gameObject.SetActive(false);
        MUTE.gameObject.SetActive(false);
        dmute.gameObject.SetActive(false);
        controls[index].gameObject.SetActive(true);
        BACK.gameObject.SetActive(false);
        PLAY.gameObject.SetActive(false);
        TUTORIAL.gameObject.SetActive(false);

    }
    public void increment()
    {

        controls[index].gameObject.SetActive(false);
        index++;
        if (index >= 1)
        {
            left.gameObject.SetActive(true);
        }
        // For example, going from index 2 to 3 hides right and shows page 3. Going from 0 to 1
        // shows left and page 1.
        if (index >= 3)
        {
            right.gameObject.SetActive(false);
            controls[3].gameObject.SetActive(true);
        }
        else
        {
            right.gameObject.SetActive(true);
            controls[index].gameObject.SetActive(true);
        }
    }
    public void decrement()
    {
        if (index == 1)
        {
            left.gameObject.SetActive(false);
        }
        controls[index].gameObject.SetActive(false);
        // At index 0 the index stays at 0 and page 0 is shown again. Otherwise, going from 3 to 2
        // shows page 2, keeps left visible and shows right again.
        if (index == 0)
        {
            left.gameObject.SetActive(false);
            controls[0].gameObject.SetActive(true);
        }
        else
        {
            index--;
            left.gameObject.SetActive(index > 0);
            controls[index].gameObject.SetActive(true);
        }

        if (index <= 2)
        {
            right.gameObject.SetActive(true);

        }

    }
    public void stop()
    {
        audioSources.mute = true;
    }

    public void plays()
    {
        audioSources.mute = false;
    }

    public void exitGame()
    {
        Application.Quit();

    }

}
