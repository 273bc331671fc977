/*
 * Drives the in-level interface. Start copies volume and mouse sensitivity from a "keeper" object
 * when present, applies them to the audio listener and the Player's FirstPersonController, locks
 * the cursor and starts the intro timer. Update toggles the spotlight on F, pauses on Escape, and
 * once alert is set elsewhere shows the caught screen with an alarm. Restart, main menu and quit
 * run in two steps: step 1 sets fade, FadeScreen darkens the overlay each frame, and at full black
 * it calls step 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerUI : MonoBehaviour
{

    /// <summary>
    /// Scene index that exit_level loads when the player reaches the exit.
    /// </summary>
    public int nextlev;
    public GameObject spotlight;
    public AudioSource msource;
    public AudioSource bsource;
    public AudioClip blip;
    public AudioClip alarm;
    public GameObject alarmlight;
    public AudioClip deactive;
    public GameObject pausex;
    public GameObject optionx;
    public GameObject caughtx;
    public GameObject quitx;
    public GameObject blackx;
    public Image blacki;
    public CanvasGroup introx;

    float t;
    float introz;
    float fade;
    float a;
    GameObject keep;
    public static keepitems keepScript;
    public float vol = 0.5f;
    public float sen = 6f;

    /// <summary>
    /// Set by pickupkey; checkDoor reads it to unlock locked doors.
    /// </summary>
    public bool haskey;
    public static bool spoton;
    /// <summary>
    /// Set true by SecCamera when it sees the player, and false by touchpanel.
    /// </summary>
    public bool alert;
    public static bool pause;
    public static bool options;
    public static FirstPersonController fpc;
    public Slider slider1;
    public Slider slider2;

    // Use this for initialization
    void Start()
    {

        if (GameObject.Find("keeper") != null)
        {
            keepScript = (keepitems)GameObject.Find("keeper").GetComponent(typeof(keepitems));
            vol = keepScript.vol;
            slider1.value = vol;

            sen = keepScript.sen;
            slider2.value = sen;
        }

        // Needs an object tagged Player carrying a FirstPersonController, or the next line throws;
        // only X sensitivity is taken from the setting.
        fpc = (FirstPersonController)GameObject.FindGameObjectWithTag("Player").GetComponent(typeof(FirstPersonController));
        fpc.m_MouseLook.XSensitivity = sen;

        AudioListener.pause = false;
        AudioListener.volume = vol;
        bsource.volume = 1f;

        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        Time.timeScale = 1;
        fpc.enabled = true;

        pause = false;
        introx.alpha = 1;
        // A small positive value starts the intro timer; 0 means the intro is over.
        introz = 0.001f;

    }

    // Update is called once per frame
    void Update()
    {
        if (pause == true) { pauseGame(0); return; }

        if (introz > 0)
        {
            // introz rises 0.25 per second: the panel stays opaque for about 4 seconds, then alpha
            // = 2 - introz fades it over the next 4 (introz 1.5 gives 0.5), and past 2.1, about
            // 8.4 seconds in, the timer stops and Escape can pause.
            introz += 0.25f * Time.deltaTime;
            if (introz > 1)
            {
                introx.alpha = 2 - introz;
            }
            if (introz > 2.1f) { introz = 0; }
        }

        if (Input.GetKeyDown("f"))
        {
            spoton = !spoton;
            if (spoton == true) { spotlight.SetActive(true); }
            else if (spoton == false) { spotlight.SetActive(false); }
        }

        if (Input.GetKeyDown(KeyCode.Escape) && alert != true && introz == 0)
        { //start pause option
            pause = true;
            pausex.SetActive(true);

            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            fpc.enabled = false;
            // Game time nearly stops, so anything using scaled Time.deltaTime, such as FadeScreen
            // and the intro timer, barely advances until time scale returns to 1.
            Time.timeScale = 0.0001f;
            AudioListener.volume = 0.2f;
            bsource.PlayOneShot(blip, 0.5f);
        }

        // Play makes bsource busy, so this block runs again, restarting the alarm, each time the
        // clip ends while alert stays true.
        if (alert == true && !bsource.isPlaying)
        { //start busto
            alarmlight.SetActive(true);
            caughtx.SetActive(true);

            Cursor.lockState = CursorLockMode.None;
            Cursor.visible = true;
            fpc.enabled = false;

            msource.Stop();
            bsource.clip = alarm;
            bsource.volume = 0.25f;
            bsource.Play();
        }

        if (fade > 0) { FadeScreen((int)fade); }
    }

    public void pauseGame(int p)
    {
        // With the options panel open, Escape is routed to gameOptions, which goes back to the
        // pause panel instead of resuming.
        if (options == true)
        {
            gameOptions(0);
            return;
        }

        // p is 0 for the per-frame call from Update, which resumes only on Escape, 1 for the
        // resume button and 3 for the options button.
        if (Input.GetKeyDown(KeyCode.Escape) || p == 1)
        {//resume
            print("resume");
            pause = false;
            // Clears input state so keys and axes held during the pause do not act on the first
            // resumed frame.
            Input.ResetInputAxes();
            pausex.SetActive(false);
            fpc.enabled = true;
            Time.timeScale = 1;
            // The slider volume and sensitivity take effect only on resume; while paused the volume
            // stays at 0.2.
            AudioListener.volume = vol;
            fpc.m_MouseLook.XSensitivity = sen;
            bsource.PlayOneShot(blip, 0.2f);

            //to lock mouse cursor and hide it...
            Cursor.lockState = CursorLockMode.Locked;
            Cursor.visible = false;
        }

        if (p == 3)
        {
            optionx.SetActive(true);
            options = true;
            pausex.SetActive(false);
            bsource.PlayOneShot(blip);
        }//options
    }

    public void gameOptions(int p)
    {
        if (Input.GetKeyDown(KeyCode.Escape) || p == 1)
        {//back to game


            optionx.SetActive(false);
            options = false;

            // Saves settings into the persistent object when Start found one.
            if (keepScript != null)
            {
                keepScript.vol = vol;
                keepScript.sen = sen;
            }
            pausex.SetActive(true);
            bsource.PlayOneShot(blip);
        }
    }

    /// <summary>
    /// Slider values are only stored here; pauseGame applies them on resume and gameOptions saves
    /// them to the keeper.
    /// </summary>
    public void Slider1Changed(float v)
    {
        vol = v;
    }

    public void Slider2Changed(float x)
    {
        sen = x;
    }

    public void FadeScreen(int f)
    {
        if (f == 1)
        { //restart
            // Each branch raises alpha 0.8 per second from 0, reaching black in 1.25 seconds, then
            // runs step 2 of its action once, because fade is cleared first.
            a += 0.8f * Time.deltaTime;
            if (a > 1) { a = 1; }
            Color temp = blacki.color;
            temp.a = a;
            blacki.color = temp;
            if (a == 1)
            {
                fade = 0;
                restartLevel(2);
            }
        }

        if (f == 2)
        { //exit
            a += 0.8f * Time.deltaTime;
            if (a > 1) { a = 1; }
            Color temp = blacki.color;
            temp.a = a;
            blacki.color = temp;
            if (a == 1)
            {
                fade = 0;
                mainMenu(2);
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
                quit(2);
            }
        }
    }

    public void restartLevel(int r)
    {
        if (r == 1)
        {
            print("restart");
            pause = false;
            // Time scale returns to 1 before the fade starts; at the paused 0.0001 the fade would
            // take about 3.5 hours.
            Time.timeScale = 1;
            bsource.PlayOneShot(blip);
            blackx.SetActive(true);
            a = 0;
            fade = 1;
        }

        if (r == 2)
        {
            pausex.SetActive(false);
            Application.LoadLevel(Application.loadedLevel);
        }
    }

    public void mainMenu(int m)
    {

        if (m == 1)
        {
            print("main menu");
            pause = false;
            Time.timeScale = 1;
            bsource.PlayOneShot(blip);
            blackx.SetActive(true);
            a = 0;
            fade = 2;
        }

        if (m == 2)
        {
            pausex.SetActive(false);
            Application.LoadLevel(1);
        }
    }

    public void quit(int q)
    {
        if (q == 1)
        {
            pause = false;
            Time.timeScale = 1;
            blackx.SetActive(true);
            a = 0;
            fade = 3;
        }

        if (q == 2)
        {
            quitx.SetActive(true);
            pause = true;
            AudioListener.pause = true;
            Time.timeScale = 0;
            Application.Quit();
            print("quitted");
        }

    }

}
