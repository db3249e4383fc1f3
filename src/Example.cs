/*
 * Drives a character's attack jump from swipe gestures or the Left Shift key, and otherwise keeps
 * a "run" clip playing. OnEnable subscribes to EasyGesture.onSwipe and OnDisable unsubscribes, so
 * swipes are handled only while the component is enabled. A down, left or right swipe sets
 * attack.isAttack, plays "Attack Jump" at speed 1 with a bark, then starts a coroutine that clears
 * the flag when the clip ends.
 */
using UnityEngine;
using System.Collections;

public class Example : MonoBehaviour {

private Transform myTransform;

public AudioClip dogbark;

    void OnEnable()
    {
        // Cached here because Update and the coroutine both read myTransform.
        myTransform = transform;

        EasyGesture.onSwipe += OnSwipe;
    }
	
    void OnDisable()
    {
        // Removing the handler stops the static event from calling into a disabled object.
        EasyGesture.onSwipe -= OnSwipe;
    }

    void OnSwipe(EasyGesture.Gesture type, float speed)
    {
        // Gesture values without a case here do nothing.
        switch (type)
        {
            case EasyGesture.Gesture.SwipeDown:
                attack.isAttack = true;
                GetComponent<Animation>()["Attack Jump"].speed = 1f;
                myTransform.GetComponent<Animation>().Play("Attack Jump");
                GetComponent<AudioSource>().PlayOneShot(dogbark);
                StartCoroutine("waitToChangeAnim");
                break;
            case EasyGesture.Gesture.SwipeLeft:
                attack.isAttack = true;
                GetComponent<Animation>()["Attack Jump"].speed = 1f;
                myTransform.GetComponent<Animation>().Play("Attack Jump");
                GetComponent<AudioSource>().PlayOneShot(dogbark);
                StartCoroutine("waitToChangeAnim");
                break;
            case EasyGesture.Gesture.SwipeRight:
                attack.isAttack = true;
                GetComponent<Animation>()["Attack Jump"].speed = 1f;
                myTransform.GetComponent<Animation>().Play("Attack Jump");
                GetComponent<AudioSource>().PlayOneShot(dogbark);
                StartCoroutine("waitToChangeAnim");
                break;
        }
    }

    void Update()
    {
        // Checked every frame, so the character goes back to "run" whenever the attack clip is not
        // playing.
        if (!myTransform.GetComponent<Animation>().IsPlaying("Attack Jump"))
        {
          myTransform.GetComponent<Animation>().Play("run");
        }

        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            attack.isAttack = true;
            GetComponent<Animation>()["Attack Jump"].speed = 1f;
            myTransform.GetComponent<Animation>().Play("Attack Jump");
            GetComponent<AudioSource>().PlayOneShot(dogbark);
        }

    }

    IEnumerator waitToChangeAnim()
    {
        // Checks once per frame until the attack clip stops.
        while (myTransform.GetComponent<Animation>().IsPlaying("Attack Jump"))
        {
            yield return null;
        }
        myTransform.GetComponent<Animation>().Play("run");
        attack.isAttack = false;
    }
}
