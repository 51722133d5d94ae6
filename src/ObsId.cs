/*
 * Holds no behaviour; it marks obstacles placed by GameController._CreateObstacle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObsId : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
