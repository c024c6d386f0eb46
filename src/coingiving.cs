/*
 * Destroys this object when a collider tagged warrior enters its 2D trigger.
 */
using UnityEngine;

public class coingiving : MonoBehaviour {



	// Use this for initialization
	void Start () {

	}

    public void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "warrior")
         {
            Destroy(gameObject);

        }
    }
}
