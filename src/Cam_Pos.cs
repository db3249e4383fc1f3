/*
 * At start, plays the attached AudioSource after three seconds, and after fifteen seconds brings
 * the initial camera forward for two seconds.
 */
using UnityEngine;
using System.Collections;

public class Cam_Pos : MonoBehaviour {

    public GameObject Depth;
    public Camera Maincamera;
    public Camera Initialcamera;
 

	// Use this for initialization
	void Start () {
        Invoke("CameraDepth", 15.0f);
        StartCoroutine("audioPlaying");
    }

    // Update is called once per frame
    void Update () {

	
	}

    void CameraDepth()
    {
       
        StartCoroutine("CameraDepths");
    }

    IEnumerator CameraDepths()
    {
       Initialcamera.depth = 0;
        yield return new WaitForSeconds(2.0f);
         // Cameras with a higher depth draw over those with a lower one, so dropping to -1 lets
         // the others show over this camera again.
         Initialcamera.depth = -1;
    }


   IEnumerator audioPlaying()
    {
        yield return new WaitForSeconds(3.0f);
       GetComponent<AudioSource>().Play();
    }


}
