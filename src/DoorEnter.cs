/*
 * Shows an image at start and, when a Player-tagged collider enters this trigger, destroys the
 * Start_Gate object and hides the image.
 */
using UnityEngine;

public class DoorEnter : MonoBehaviour {
    public GameObject dog;
    public GameObject Img;
	
	void Start () {
        Img.SetActive(true);
	
	}
    void Update () {
	
	}
    
    
void OnTriggerEnter (Collider col) {
    if (col.transform.tag == "Player")
      {
          Destroy(GameObject.Find("Start_Gate"));
          Img.SetActive(false);
      }
      
}
  


}
