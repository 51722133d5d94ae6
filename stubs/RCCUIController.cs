// Stand-in for the car controller package's touch input (RCCUIController): it only holds the input
// that the game hands it; no car is driven.
using UnityEngine;

public class RCCUIController : MonoBehaviour
{
    public float input;
}
