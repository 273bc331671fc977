/*
 * Shows a hand prompt when the player is within 3 units of coll, faces it within 20 degrees and
 * the FirstPersonCharacter camera passes the tilt check. Holding space there sets PlayerUI.haskey
 * and swaps the prompt for a key message; 2 seconds later the message hides and this object is
 * destroyed. h records that this script turned the prompt on, so leaving hides it once.
 */
using UnityEngine;

public class pickupkey : MonoBehaviour
{

    public Transform coll;
    public GameObject handscreen;
    public GameObject keyscreen;

    float h;
    float t;
    AudioSource asource;

    GameObject camtilt;
    GameObject player;
    PlayerUI pui;

    // Use this for initialization
    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pui = (PlayerUI)player.GetComponent(typeof(PlayerUI));
        asource = GetComponent<AudioSource>();
    }

    void Start()
    {
        if (GameObject.Find("FirstPersonCharacter") != null)
        {
            // Update reads camtilt whenever the player is near and facing the key, so the scene
            // needs an object with this name.
            camtilt = GameObject.Find("FirstPersonCharacter");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (t > 0)
        {
            t -= Time.deltaTime;
            if (t < 0)
            {
                keyscreen.SetActive(false);
                Destroy(gameObject);
            }
        }

        float dist = Vector3.Distance(coll.position, player.transform.position);

        if (dist <= 3)
        {
            //check if direction is enough to open

            Vector3 relativePos = coll.position - player.transform.position;
            float faceangle = Quaternion.LookRotation(relativePos).eulerAngles.y;
            float playerangle = player.transform.eulerAngles.y;

            float wantangle = Mathf.Abs(Mathf.DeltaAngle(faceangle, playerangle));

            if (wantangle < 20)
            {
                // This is the x component of the rotation quaternion, not an angle in degrees.
                if (camtilt.transform.localRotation.x <= 0.44f)
                { Pickup(); return; }
            }
            if (h == 1) { handscreen.SetActive(false); h = 0; }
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
        if (t == 0)
        {
            handscreen.SetActive(true);
            h = 1;
        }


        if (Input.GetKey("space"))
        {

            handscreen.SetActive(false);

            keyscreen.SetActive(true);

            t = 2;
            pui.haskey = true;
        }

    }

}
