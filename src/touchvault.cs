/*
 * Shows a hand prompt when the player is within 3 units of coll and faces it within 20 degrees.
 * Holding Space there plays the win clip, shows the win screen, disables player movement, frees
 * the cursor and hides the deactivate objects. Update checks distance and facing each frame before
 * calling Pickup.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class touchvault : MonoBehaviour {
	public Transform coll;
	public GameObject[] deactivate;
	public GameObject handscreen;
	public GameObject winscreen;
	/// <summary>
	/// Set to 1 while this script shows handscreen, so hiding happens once.
	/// </summary>
	private float h;
	private float t;
	public bool active = true;
	private AudioSource asource;
	private GameObject player;
	private PlayerUI pui;
	public AudioClip win;

	public virtual void Start() {
		player = GameObject.FindGameObjectWithTag("Player");
		pui = (PlayerUI)player.GetComponent(typeof(PlayerUI));
		asource = GetComponent<AudioSource>();
	}

	public virtual void Update() {
		float dist = Vector3.Distance(coll.position, player.transform.position);
		if (dist > 3 || !active) {
			if (h == 1) {
				handscreen.SetActive(false);
				h = 0;
			}
		}
		else {
			Vector3 relativePos = coll.position - player.transform.position;
			float faceangle = Quaternion.LookRotation(relativePos).eulerAngles.y;
			float playerangle = player.transform.eulerAngles.y;
			// DeltaAngle wraps around 360, so a face angle of 350 and a player angle of 10 give
			// 20, not 340.
			float wantangle = Mathf.Abs(Mathf.DeltaAngle(faceangle, playerangle));
			if (wantangle < 20) {
				Pickup();
			}
			else if (h == 1) {
				handscreen.SetActive(false);
				h = 0;
			}
		}
	}

	public virtual void Pickup() {
		if (t == 0) {
			handscreen.SetActive(true);
			h = 1;
		}
		if (Input.GetKey("space")) {
			if (!asource.isPlaying) {
				asource.clip = win;
				asource.Play();
			}
			handscreen.SetActive(false);
			// Once false, Update only hides the prompt and never calls Pickup again.
			active = false;
			winscreen.SetActive(true);
			PlayerUI.fpc.enabled = false;
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
			for (int i = 0; i < deactivate.Length; i++) {
				deactivate[i].SetActive(false);
			}
		}
	}
}
