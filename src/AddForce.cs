/*
 * Applies relativeForce once on Start as an impulse along local axes.
 */
using UnityEngine;

public class AddForce : MonoBehaviour {
    public Vector3 relativeForce = Vector3.forward;

    void Start()
    {
        GetComponent<Rigidbody>().AddRelativeForce(relativeForce, ForceMode.Impulse);
    }
}
