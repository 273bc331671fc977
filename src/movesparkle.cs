using UnityEngine;

public class movesparkle : MonoBehaviour
{

    public float speed;
    float degree;
    float start;

    // Use this for initialization
    void Start()
    {
        start = transform.position.z;
    }

    // Update is called once per frame
    void Update()
    {
        // Movement stops once degree reaches 700, so the z offset is capped at 700 / 50 = 14
        // units.
        degree += speed * 10 * Time.deltaTime;

        if (degree < 700)
        {
            Vector3 tempvector = transform.position;
            tempvector.z = start + (degree / 50);
            transform.position = tempvector;
        }
    }

}
