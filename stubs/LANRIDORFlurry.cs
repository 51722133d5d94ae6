// Stand-in for the analytics service (LANRIDORFlurry): it logs each event instead of sending it.
using UnityEngine;

public class LANRIDORFlurry
{
    public static readonly LANRIDORFlurry Instance = new LANRIDORFlurry();

    public void pSetEventKeyVal(string key, string value) => Debug.Log("Analytics event: " + key + value);
}
