/*
 * A one-use panel: while the player is within 3.8 units of coll and faces it within 20 degrees, a
 * hand prompt shows. Pressing space then plays a sound, clears PlayerUI.alert, deactivates every
 * object in deactivate and turns the panel off. Turning away or walking off hides the prompt.
 */
using UnityEngine;

public class touchpanel : MonoBehaviour
{

    public Transform coll;
    public GameObject[] deactivate;
    public GameObject handscreen;

    public AudioClip deactiv;
    AudioSource asource;

    float h;
    float t;
    bool active;

    GameObject player;
    PlayerUI pui;

    public touchpanel()
    {
        // Once this is false after use, Update returns at once, so the panel never prompts or
        // fires again.
        active = true;
    }

    // Use this for initialization
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pui = (PlayerUI)player.GetComponent(typeof(PlayerUI));
        asource = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        if (active == false)
            return;

        float dist = Vector3.Distance(coll.position, player.transform.position);

        if (dist <= 3.8f)
        {
            //check if direction is enough to open

            Vector3 relativePos = coll.position - player.transform.position;
            float faceangle = Quaternion.LookRotation(relativePos).eulerAngles.y;
            float playerangle = player.transform.eulerAngles.y;

            float wantangle = Mathf.Abs(Mathf.DeltaAngle(faceangle, playerangle));

            if (wantangle < 20)
            {
                Pickup();
            }
            else { if (h == 1) { handscreen.SetActive(false); h = 0; } }

        }
        else
        {
            if (h == 1)
            {
                handscreen.SetActive(false);
                h = 0;
            }
        }
    }

    public void Pickup()
    {
        // t is only read in this class, so the prompt shows on every frame the panel is faced.
        if (t == 0)
        {
            handscreen.SetActive(true);
            h = 1;
        }


        if (Input.GetKey("space"))
        {

            if (!asource.isPlaying)
            {
                asource.clip = deactiv;
                asource.Play();
            }
            handscreen.SetActive(false);
            pui.alert = false;
            active = false;

            // An empty array deactivates nothing.
            for (int i = 0; i < deactivate.Length; i++)
            {
                deactivate[i].SetActive(false);
            }

        }
    }

}
