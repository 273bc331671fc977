/*
 * Turns the object about y from -180 up to 179 at speed × 15 degrees per second, setting world z
 * to -|degree| / 155: about -1.16 at both ends and 0 at degree 0. It then stops at 180.
 */
using UnityEngine;

public class rotateRight : MonoBehaviour
{

    public int speed;
    float degree;
    Vector3 curEuler;

    public rotateRight()
    {
        degree = -180;
    }

    // Update is called once per frame
    void Update()
    {
        degree += speed * 15 * Time.deltaTime;

        if (degree < 179)
        {
            Vector3 tempvector = transform.position;
            tempvector.z = -(Mathf.Abs(degree) / 155);
            transform.position = tempvector;

            curEuler.y = degree;
            transform.eulerAngles = curEuler;
        }
        else { degree = 180; }
    }

    // Use this for initialization
    void Start()
    {
        curEuler = transform.eulerAngles;
    }

}
