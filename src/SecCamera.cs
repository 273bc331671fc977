/*
 * Sets PlayerUI.alert while the player stays in this trigger and a ray from spot toward them,
 * reaching up to 22 units, hits the player before any other collider; it only ever sets alert,
 * never clears it.
 */
using UnityEngine;

public class SecCamera : MonoBehaviour
{
    public GameObject spot;

    GameObject player;
    PlayerUI pui;

    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        pui = (PlayerUI)player.GetComponent(typeof(PlayerUI));
    }

    void OnTriggerStay(Collider other)
    {

        if (other.gameObject == player)
        {
            RaycastHit hit;
            Vector3 fwd = player.transform.position - spot.transform.position;
            Debug.DrawRay(spot.transform.position, fwd, Color.green);


            Physics.Raycast(spot.transform.position, fwd, out hit, 22);

            if (hit.collider != null && hit.collider.gameObject == player)
            {
                pui.alert = true;
            }
        }

    }

}
