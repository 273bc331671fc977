/*
 * Keeps volume and sensitivity on an object that survives scene loads.
 */
using UnityEngine;

public class keepitems : MonoBehaviour
{

    public float vol = 0.5f;
    public float sen = 4f;

    void Awake()
    {
        DontDestroyOnLoad(this);
    }

}
