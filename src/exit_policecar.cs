/*
 * When the player enters this trigger, the end camera is switched on, the player hidden and a
 * siren played there. OnGUI then shows a message and fades a black texture over the screen before
 * loading "endmenu". t goes from 0 to 1 on contact and to 2 after the switch, so that work runs
 * once.
 */
using UnityEngine;

public class exit_policecar : MonoBehaviour
{
    public GameObject player;
    public Camera endcamera;
    public AudioClip s_siren;
    public Texture black;
    public GUIStyle button_tx1;


    private int t;
    private float time;

    // Update is called once per frame
    void Update()
    {
        if (t > 0)
            EndtheGame();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            t = 1;
            print("collided with player");
        }
    }

    void EndtheGame()
    {
        if (t == 1)
        {
            print("enabling ...");
            endcamera.gameObject.SetActive(true);
            player.gameObject.SetActive(false);
            AudioSource.PlayClipAtPoint(s_siren, endcamera.transform.position);
            t = 2;
            // time grows by 0.1 × deltaTime on each OnGUI call, which Unity can make several times
            // a frame; the black stays clear while time is below 0, is full at 1, and the scene
            // loads past 1.5.
            time = -0.3f;
        }
    }

    void OnGUI()
    {
        if (t != 2)
            return;

        int w = Screen.width;
        int h = Screen.height;

        string consoleText = "Congratulations!\n\n"; consoleText += "You made it to the police car\n"; consoleText += "and escaped with your life!\n\n";
        GUI.Label(new Rect(w / 2 - 140, h / 2 - 100, 280, 100), consoleText, button_tx1);

        time += Time.deltaTime * 0.1f;
        print("time=" + time);
        float a = 0;

        if (time > 0 && time < 1f)
            a = time;
        if (time > 1f)
            a = 1f;

        GUI.color = new Color(1, 1, 1, a);
        GUI.DrawTexture(new Rect(0, 0, w, h), black);

        if (time > 1.5f)
        {
            Cursor.lockState = CursorLockMode.None;
            Application.LoadLevel("endmenu");
        }
    }

}
