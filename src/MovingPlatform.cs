/*
 * A Start coroutine moves the object diagonally forever, shifting x opposite to z, and reverses
 * when z leaves the range from pointA's to pointB's.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MovingPlatform : MonoBehaviour {
    public Transform pointB;
    public Transform pointA;
    private Transform myTransform;
    public float speed = 1f;
    private float direction = 1f;
    private IEnumerator Start() {
        myTransform = transform;
        for (;;) {
            // Only z is checked, so pointA's z must be below pointB's; direction starts at 1,
            // moving z upward.
            if (myTransform.position.z < pointA.position.z) {
                direction = 1;
            } else if (myTransform.position.z > pointB.position.z) {
                direction = -1;
            }
            float delta = Time.deltaTime * 60f;
            myTransform.Translate(direction * -speed * delta, 0, direction * speed * delta, Space.World);
            yield return 0;
        }
    }
}
