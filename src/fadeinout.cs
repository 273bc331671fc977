/*
 * Uses d, which grows by speed per second, as a timeline: the renderer's material alpha fades from
 * 1 to 0 when d reaches 2 and back from 0 to 1 at 28, and the next scene in build order loads once
 * d passes 34.
 */
using UnityEngine;
using System.Collections;

public class fadeinout : MonoBehaviour
{

    public int speed;
    float d;
    float t;
    bool fadedin;
    bool fadedout;

    // Use this for initialization
    void Start()
    {
        AudioListener.pause = false;
    }

    // Update is called once per frame
    void Update()
    {
        // With speed 2, the fade-in starts after 1 second, the fade-out after 14 and the load
        // after 17.
        d += speed * Time.deltaTime;

        // Each fade starts once, on the first frame d is within its window, and takes 6 seconds.
        if (d >= 2 && d <= 3 && fadedin == false)
        {
            fadedin = true;
            StartCoroutine(FadeIn());
        }

        if (d >= 28 && d <= 29 && fadedout == false)
        {
            fadedout = true;
            StartCoroutine(FadeOut());
        }

        if (d > 34)
        {
            End();
        }


    }

    IEnumerator FadeIn()
    {
        t = 1;
        while (t > 0)
        {
            t -= Time.deltaTime / 6;
            Color tempa = transform.GetComponent<Renderer>().material.color;
            tempa.a = t;
            transform.GetComponent<Renderer>().material.color = tempa;
            yield return null;
        }
    }

    IEnumerator FadeOut()
    {
        t = 0;
        while (t < 1)
        {
            t += Time.deltaTime / 6;
            Color tempa = transform.GetComponent<Renderer>().material.color;
            tempa.a = t;
            transform.GetComponent<Renderer>().material.color = tempa;
            yield return null;
        }
    }

    void End()
    {
        Application.LoadLevel(Application.loadedLevel + 1);
    }

}
