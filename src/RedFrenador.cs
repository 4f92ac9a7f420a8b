/*
 * Makes a goal net trigger slow the ball. On entry it halves the ball's velocity and turns on the
 * ghost colliders. While the ball stays inside, one velocity axis is replaced by that of the
 * Rigidbody found on this object or its parents, chosen by the net side. On exit the colliders are
 * turned off and the velocity is divided by 3. Only colliders tagged Ball that carry a Rigidbody
 * are affected.
 */
using UnityEngine;

public class RedFrenador : MonoBehaviour {

    public enum NET_POS
    {
        TOP,
        BACK,
        LEFT,
        RIGHT
    }
    public NET_POS netPosition;
    

    public GameObject[] ghostColliders; 

	// Use this for initialization
	void Start () {
        // Ghost colliders start inactive and are on only while a ball is inside.
        for (int i = 0; i < ghostColliders.Length; i++)
        {
            ghostColliders[i].SetActive(false);
        }
    }

    void OnTriggerEnter(Collider col)
    {

        if (col.CompareTag("Ball"))
        {
            for (int i = 0; i < ghostColliders.Length; i++)
            {
                ghostColliders[i].SetActive(true);
            }

            col.GetComponent<Rigidbody>().velocity /= 2;

            


        }
    }

    void OnTriggerStay(Collider col)
    {
        if (col.CompareTag("Ball"))
        {
            Vector3 ballVelocity = col.GetComponent<Rigidbody>().velocity;
            switch (netPosition)
            {
                case NET_POS.BACK:

                    col.GetComponent<Rigidbody>().velocity = new Vector3(ballVelocity.x, ballVelocity.y, GetComponentInParent<Rigidbody>().velocity.z);
                    break;
                case NET_POS.LEFT:
                case NET_POS.RIGHT:


                    // Side nets also halve z on every physics step inside, so a z of 8 becomes 4,
                    // 2 and then 1 over three steps.
                    col.GetComponent<Rigidbody>().velocity = new Vector3(GetComponentInParent<Rigidbody>().velocity.x, ballVelocity.y, ballVelocity.z/2);
                    break;
                case NET_POS.TOP:

                    col.GetComponent<Rigidbody>().velocity = new Vector3(ballVelocity.x, GetComponentInParent<Rigidbody>().velocity.y, ballVelocity.z);
                    break;
                    
            }



        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("Ball"))
        {
            for (int i = 0; i < ghostColliders.Length; i++)
            {
                ghostColliders[i].SetActive(false);
            }
            col.GetComponent<Rigidbody>().velocity /= 3;

        }
    }
}
