/*
 * Runs the main menu: Start unlocks the cursor, resets audio and time scale, copies the saved
 * volume from a "keeper" object when one exists, and begins fading the black overlay out. Buttons
 * call newGame or quitGame with step 1, which plays a sound and sets fade; Update then drives
 * FadeScreen every frame, and at full black it calls the same method with step 2 to load scene 3
 * or quit. The how-to and art handlers take 1 to show a panel and 2 to hide it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuUI : MonoBehaviour
{

    public GameObject blackx;
    public Image blacki;
    public AudioSource bsource;
    public AudioClip blip;
    public AudioClip deactive;
    public GameObject howtox;
    public GameObject artx;
    public GameObject quitx;

    float t;
    float fade;
    float a;
    /// <summary>
    /// Static, so once set, every MenuUI instance skips its fading in Update for the rest of the
    /// process.
    /// </summary>
    public static bool quit;
    public static keepitems keepScript;

    // Use this for initialization
    void Start()
    {
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        if (GameObject.Find("keeper") != null)
        {
            keepScript = (keepitems)GameObject.Find("keeper").GetComponent(typeof(keepitems));
            AudioListener.volume = keepScript.vol;
        }

        AudioListener.pause = false;
        // Time scale is global, and PlayerUI can leave it at 0.0001 or 0, which would stall the
        // fades here.
        Time.timeScale = 1;
        blackx.SetActive(true);
        a = 1;
        fade = 1;
        print("startup...");
    }

    // Update is called once per frame
    void Update()
    {
        if (quit == true) { return; }
        // Fade codes: 1 clears the overlay and hides it, 2 darkens it then starts a game, and 3
        // darkens it then quits; at 0.8 per second each takes 1.25 seconds.
        if (fade > 0) { FadeScreen((int)fade); }
    }

    public void FadeScreen(int f)
    {
        if (f == 1)
        {
            a -= 0.8f * Time.deltaTime;
            if (a < 0) { a = 0; }
            Color temp = blacki.color;
            temp.a = a;
            blacki.color = temp;
            if (a == 0) { fade = 0; blackx.SetActive(false); }
        }

        if (f == 2)
        { //start
            a += 0.8f * Time.deltaTime;
            if (a > 1) { a = 1; }
            Color temp = blacki.color;
            temp.a = a;
            blacki.color = temp;
            if (a == 1)
            {
                fade = 0;
                newGame(2);
            }
        }

        if (f == 3)
        { //quit
            a += 0.8f * Time.deltaTime;
            if (a > 1) { a = 1; }
            Color temp = blacki.color;
            temp.a = a;
            blacki.color = temp;
            if (a == 1)
            {
                fade = 0;
                quitGame(2);
            }
        }
    }

    public void newGame(int n)
    {
        if (n == 1)
        {
            blackx.SetActive(true);
            // Alpha restarts at 0 so the darkening always runs its full length; quitGame does the
            // same.
            a = 0;
            fade = 2;
        }

        if (n == 2)
        {
            Application.LoadLevel(3);
        }
    }

    public void howtoScreen(int h)
    {
        if (h == 1)
        {
            bsource.PlayOneShot(blip);
            howtox.SetActive(true);

        }

        if (h == 2)
        {
            bsource.PlayOneShot(blip);
            howtox.SetActive(false);
        }
    }

    public void artScreen(int h)
    {
        if (h == 1)
        {
            bsource.PlayOneShot(blip);
            artx.SetActive(true);

        }

        if (h == 2)
        {
            bsource.PlayOneShot(blip);
            artx.SetActive(false);
        }
    }

    public void quitGame(int q)
    {
        if (q == 1)
        {
            bsource.PlayOneShot(deactive);
            blackx.SetActive(true);
            a = 0;
            fade = 3;
        }

        if (q == 2)
        {
            quitx.SetActive(true);
            quit = true;
            AudioListener.pause = true;
            Time.timeScale = 0;
            Application.Quit();
            print("quitting...");
        }

    }

}
