/*
 * Cycles an object's local rotation: it stays upright for the first nine seconds, then every nine
 * seconds turns to (-90, 90, 0) for three seconds before returning upright.
 */
using UnityEngine;
using System.Collections;

public class Dog_rotation : MonoBehaviour {
    public GameObject DogFinalPosition;
	// Use this for initialization
	void Start () {

        DogFinalPosition.transform.localEulerAngles = new Vector3(0f, 0f, 0);
        StartCoroutine(resetpos());
    }

    IEnumerator resetpos()
    {
        yield return new WaitForSeconds(3.0f);
        DogFinalPosition.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
        yield return new WaitForSeconds(6.0f);
        DogFinalPosition.transform.localEulerAngles = new Vector3(-90f, 90f, 0f);
        StartCoroutine(resetpos());
    }

   
}
