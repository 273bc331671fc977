/*
 * Swings a door about its y axis when the player stands within 4 units of coll, faces it within 20
 * degrees and presses space, then closes it again after a hold. A locked door shows a message
 * instead and unlocks when PlayerUI.haskey is set and nokey is false; the message hides after 1.5
 * seconds. opendir drives the motion, p times the hold, and angle 0 marks the door as closed and
 * ready.
 */
using UnityEngine;

public class checkDoor : MonoBehaviour
{

    public Transform coll;
    public GameObject lockedscreen;
    public GameObject unlockscreen;

    public AudioClip unlock;
    public AudioClip itslocked;
    public AudioClip opening;
    public AudioClip closing;
    AudioSource asource;

    public bool locked;
    public bool nokey;
    /// <summary>
    /// Hold time before closing: p starts at 0.1 and the door closes once p passes pause, so pause
    /// 3 keeps it open about 2.9 seconds.
    /// </summary>
    public float pause;

    float p;
    float t;
    float angle;
    float startangle;
    int opendir;

    GameObject player;
    PlayerUI pui;

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pui = (PlayerUI)player.GetComponent(typeof(PlayerUI));
        startangle = transform.localEulerAngles.y;

        asource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (opendir != 0)
        {
            // Moves 2 degrees per frame rather than per second; at 60 frames per second it passes
            // 90 after 46 frames, about 0.77 seconds.
            angle += opendir * 2;
            transform.localEulerAngles = Vector3.up * (startangle + angle);

            if (angle > 90)
            {
                opendir = 0;
                p = 0.1f;
            }

            // Closing ends below 0; the door is snapped back to its start angle.
            if (angle < 0)
            {
                transform.localEulerAngles = Vector3.up * startangle;
                angle = 0;
                opendir = 0;
                p = 0;


                asource.clip = closing;
                asource.Play();
            }
        }

        if (p > 0)
        {
            p += Time.deltaTime;
            if (p > pause)
            {
                opendir = -1;//close
                p = 0;
            }
        }

        // t counts down the 1.5 seconds a lock message stays on screen.
        if (t > 0)
        {
            t -= Time.deltaTime;
            if (t < 0)
            {
                lockedscreen.SetActive(false);
                unlockscreen.SetActive(false);
            }
        }

        float dist = Vector3.Distance(coll.position, player.transform.position);

        if (dist <= 4)
        {
            //check if direction is enough to open

            Vector3 relativePos = coll.position - player.transform.position;
            float faceangle = Quaternion.LookRotation(relativePos).eulerAngles.y;
            float playerangle = player.transform.eulerAngles.y;

            // DeltaAngle wraps across 0/360, so headings either side of it count as close.
            float wantangle = Mathf.Abs(Mathf.DeltaAngle(faceangle, playerangle));

            if (wantangle < 20)
            {
                // Both here and in OpenDoor, only a fully closed door responds.
                if (angle == 0) { OpenDoor(); }
            }
        }
    }

    public void OpenDoor()
    {


        // Space is read as pressed, so holding it acts only once.
        if (Input.GetKeyDown("space") && angle == 0)
        {

            //lock
            if (locked == true)
            {
                if (pui.haskey == true && nokey == false)
                {
                    unlockscreen.SetActive(true);
                    asource.clip = unlock;
                    asource.Play();
                    locked = false;
                }
                else
                {
                    lockedscreen.SetActive(true);
                    asource.clip = itslocked;
                    asource.Play();
                }
                // Returns after either message, so opening a door that has just been unlocked
                // takes a second space press.
                t = 1.5f;
                return;
            }


            //open
            opendir = 1;
            asource.clip = opening;
            asource.Play();
        }
    }

}
