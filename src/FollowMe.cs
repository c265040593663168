/*
 * Trigger volume: whenever any collider enters, it plays the clip, sets FollowLeader on the Swat
 * of every listed transform, and destroys itself two seconds later.
 */
using UnityEngine;

public class FollowMe : MonoBehaviour {
	
	public Transform[] AllSwatMan;
	public AudioClip followToYourLeader;
	AudioSource source;
	// Use this for initialization
	void Start () {
		source = transform.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider other)
	{     
		int i = 0;
		Debug.Log("Ready to Follow");
		source.PlayOneShot(followToYourLeader);
		for(i = 0; i<AllSwatMan.Length;i++)
		{
		AllSwatMan[i].GetComponent<Swat>().FollowLeader=true;
		}
		Destroy(gameObject,2);
	}
}
