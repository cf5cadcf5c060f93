/*
 * A Start coroutine moves the object vertically forever, reversing below pointB's height and above
 * its own starting height.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MovingElevator : MonoBehaviour {
    public Transform pointB;
    private Vector3 pointA;
    private Transform myTransform;
    public float speed = 1f;
    private float direction = 1f;
    private IEnumerator Start() {
        myTransform = transform;
        pointA = transform.position;
        for (;;) {
            if (myTransform.position.y > pointA.y) {
                direction = -1;
            } else if (myTransform.position.y < pointB.position.y) {
                direction = 1;
            }
            // Speed is in units per frame at 60 frames per second; speed 1 at a deltaTime of 1/60
            // moves 1 unit.
            float delta = Time.deltaTime * 60f;
            myTransform.Translate(0, direction * speed * delta, 0, Space.World);
            yield return 0;
        }
    }
}
