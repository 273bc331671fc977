/*
 * Rocks the object about local y between -range and +range whole degrees; with speed 0.3 a full
 * cycle takes about 21 seconds.
 */
using UnityEngine;

public class swing : MonoBehaviour
{

    public float speed;
    public int range;
    int occillate;


    public swing()
    {
        speed = 0.3f;
        range = 90;
    }

    // Update is called once per frame
    void Update()
    {
        occillate = (int)(Mathf.Sin(Time.time * speed) * range);
        transform.localEulerAngles = Vector3.up * occillate;
    }
}
