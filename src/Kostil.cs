/*
 * Latches zadel true once a "zuzila"-tagged collider enters its trigger.
 */
using UnityEngine;

public class Kostil : MonoBehaviour {
    public bool zadel;

    private void OnTriggerEnter(Collider coll)
    {
        if (coll.CompareTag("zuzila"))
        {
            zadel = true;
        }
    }

}
