/*
 * Fades a black overlay image from opaque to clear when the scene starts, then, after eight
 * seconds, fades it back to opaque and loads the next scene in build order.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntroUI : MonoBehaviour
{
    public GameObject blackx;
    public Image blacki;

    float t;
    float fade;
    float a;

    // Use this for initialization
    void Start()
    {
        a = 1;
        fade = 1;
        print("startup...");
    }

    // Update is called once per frame
    void Update()
    {
        // The cast turns the fade code into a branch: 1 lowers alpha and 2 raises it, each at 0.6
        // per second, so a full fade takes about 1.7 seconds.
        if (fade > 0) { FadeScreen((int)fade); }
        t += Time.deltaTime;
        if (t > 8)
        {
            fade = 2;
        } //start fadeout
    }

    public void FadeScreen(int f)
    {
        if (f == 1)
        {
            a -= 0.6f * Time.deltaTime;
            if (a < 0) { a = 0; }
            Color temp = blacki.color;
            temp.a = a;
            blacki.color = temp;
            if (a == 0) { fade = 0; }
        }

        if (f == 2)
        { //fade to black
            a += 0.6f * Time.deltaTime;
            if (a > 1) { a = 1; }
            Color temp = blacki.color;
            temp.a = a;
            blacki.color = temp;
            if (a == 1)
            {
                fade = 0;
                Application.LoadLevel(Application.loadedLevel + 1);
            }
        }
    }
}
