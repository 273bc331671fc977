using UnityEngine;

public class movelight : MonoBehaviour
{

    public int speed;
    float degree;
    float start;

    // Use this for initialization
    void Start()
    {
        start = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Movement stops once degree reaches 1100, so the x offset is capped at 1100 / 50 = 22
        // units.
        degree += speed * 10 * Time.deltaTime;

        if (degree < 1100)
        {
            Vector3 tempvector = transform.position;
            tempvector.x = start + (degree / 50);
            transform.position = tempvector;
        }
    }

}
