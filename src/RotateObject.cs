/*
 * Spins the object about its local Y axis at 50 degrees per second while isRotating is set.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

    public bool isRotating = true;
    void Update()
    {
        if (isRotating)
        {
            transform.Rotate(0, Time.deltaTime * 50, 0);
        }
    }
}
