/*
 * Each frame shows btn1 and btn2 while any menu object is active and hides them otherwise, calling
 * SetActive only when their state actually changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowHide : MonoBehaviour
{
    public GameObject[] menu;
    public GameObject btn1;
    public GameObject btn2;
    bool anyMenuActive=false;
    int i=0;

    void Update()
    {
        anyMenuActive = false;
        foreach (var t in menu)
            if (t.activeSelf) anyMenuActive = true;

        if (anyMenuActive)
        {
            if (!btn1.activeSelf) btn1.SetActive(true);
            if (!btn2.activeSelf) btn2.SetActive(true);
        }
        else
        {
            if (btn1.activeSelf) btn1.SetActive(false);
            if (btn2.activeSelf) btn2.SetActive(false);
        }


    }
}
