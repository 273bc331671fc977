/*
 * When the player enters the trigger, disables their FirstPersonController and fades a black image
 * in at 0.5 per second, loading the scene at PlayerUI.nextlev once alpha passes 1.5, about 3
 * seconds later.
 */
using UnityEngine;
using UnityEngine.UI;

public class exit_level : MonoBehaviour
{

    public GameObject blackx;
    public Image blacki;
    float a;

    GameObject player;
    PlayerUI pui;

    public exit_level()
    {
        // a = 2 marks the exit as idle: Update skips it, and the trigger sets it to 0 only the
        // first time.
        a = 2;
    }

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pui = (PlayerUI)player.GetComponent(typeof(PlayerUI));
        print("exit_level awake");
    }

    // Update is called once per frame
    void Update()
    {
        if (a < 1.5f)
        {
            a += 0.5f * Time.deltaTime;

            print("alpha = " + a);

            Color temp = blacki.color;
            temp.a = a;
            blacki.color = temp;

            if (a > 1.5f)
            {
                Application.LoadLevel(pui.nextlev);
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Player")
        {
            if (a == 2)
            {
                a = 0;
                blackx.SetActive(true);
            }

            ((Behaviour)player.GetComponent("FirstPersonController")).enabled = false;
        }
    }

}
