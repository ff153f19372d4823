/*
 * Spins the object in bursts. Every 5–7 seconds Rotate sets a speed of 20–24 degrees per frame,
 * and Update lowers it each frame until it drops below zero.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class RandomRotate : MonoBehaviour
{
    private float rotationSpeed;

    void Start()
    {
        Invoke("Rotate", Random.Range(2, 5));
    }

    private void Rotate()
    {
        rotationSpeed = Random.Range(20, 25);
        Invoke("Rotate", Random.Range(5, 8));
    }

    void Update()
    {
        if (rotationSpeed >= 0)
        {
            transform.Rotate(0f, 0f, -rotationSpeed);
        }

        rotationSpeed -= Time.deltaTime * Random.Range(10, 12);
    }
}
