/*
 * Moves this object around centerObject on a level circle, steered by the roll of mainCamera.
 * Tilting one way past moveTriggrRoll degrees moves it one direction and tilting the other way
 * moves it back, turning it to face the center on each move.
 */
using UnityEngine;

public class CircleVRCamera : MonoBehaviour
{
    [SerializeField]
    private GameObject mainCamera;
    [SerializeField]
    private GameObject centerObject;
    [SerializeField]
    private float radius = 1.0f;
    [SerializeField]
    private float angularVelocity = 15.0f;
    [SerializeField]
    private float angleOffset = -90;
    [SerializeField]
    private float moveTriggrRoll = 20.0f;

    private float angle;
    private Vector3 centerPosition;

    private void Start()
    {
        angle = 0;
        centerPosition = centerObject.transform.position;
        // Lifts the center to this object's height so LookAt keeps the view level.
        centerPosition.y = transform.position.y;
        centerObject.transform.position = centerPosition;
        MoveToAnglePosition(angle);
    }

    private void Update()
    {
        float roll = mainCamera.transform.rotation.eulerAngles.z;

        // With the default threshold, roll between 20 and 160 degrees is one tilt and 200 to 340
        // the other; near 0 or 180 nothing moves.
        if (moveTriggrRoll < roll && roll < (180 - moveTriggrRoll))
        {
            angle -= angularVelocity * Time.deltaTime;
            MoveToAnglePosition(angle);
            LookAtCenter();
        }
        else if ((180 + moveTriggrRoll) < roll && roll < (360 - moveTriggrRoll))
        {
            angle += angularVelocity * Time.deltaTime;
            MoveToAnglePosition(angle);
            LookAtCenter();
        }

        angle = angle < 0 ? angle + 360 : angle;
        angle = angle > 360 ? angle - 360 : angle;
    }

    private void MoveToAnglePosition(float angle)
    {
        // At angle 0 the default offset of -90 gives cos 0 and sin -1, placing the object radius
        // units along negative z from the center.
        angle += angleOffset;
        angle *= Mathf.Deg2Rad;

        Vector3 deltaPos = new Vector3(radius * Mathf.Cos(angle), 0, radius * Mathf.Sin(angle));
        transform.position = centerPosition + deltaPos;
    }

    private void LookAtCenter()
    {
        transform.LookAt(centerObject.transform);
    }
}
