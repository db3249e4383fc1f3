// Replacement for the EasyGesture swipe plug-in: reads the mouse from Input and reports left, right and down swipes.
using System;
using UnityEngine;

public class EasyGesture : MonoBehaviour
{
    public enum Gesture { SwipeLeft, SwipeRight, SwipeDown }

    public static event Action<Gesture, float> onSwipe;

    public float minSwipeDistance = 50f;
    Vector3 start;
    float startTime;
    bool pressed;

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            pressed = true;
            start = Input.mousePosition;
            startTime = Time.time;
        }
        if (!Input.GetMouseButtonUp(0) || !pressed) return;
        pressed = false;
        float dx = Input.mousePosition.x - start.x, dy = Input.mousePosition.y - start.y;
        float distance = (float)Math.Sqrt(dx * dx + dy * dy);
        if (distance < minSwipeDistance || onSwipe == null) return;
        float speed = distance / Math.Max(Time.time - startTime, 0.001f);
        if (Math.Abs(dx) > Math.Abs(dy)) onSwipe(dx < 0 ? Gesture.SwipeLeft : Gesture.SwipeRight, speed);
        else if (dy < 0) onSwipe(Gesture.SwipeDown, speed);
    }
}
