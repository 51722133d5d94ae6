/*
 * Pulses a UI Image between orange and yellow. A blend value moves up and down at four units per
 * unscaled second, so the pulse continues while the game is paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class Flashing : MonoBehaviour {

    bool isDown;
    float blend;
    float forceFactor;
    Image btn;
	// Use this for initialization
	void Start () {
        btn = GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {

        if (isDown == false)
        {
            blend += Time.unscaledDeltaTime * 4f;
            if (blend >= 1)
            {
                isDown = !isDown;
            }

        }
        else
        {
            blend -= Time.unscaledDeltaTime * 4f;
            if (blend <= 0)
            {
                isDown = !isDown;
            }
        }
        // Blend can step slightly past 0 or 1 before reversing; Color.Lerp clamps it.
        btn.color = Color.Lerp(new Color(1f, 0.5f, 0f, 1f), Color.yellow, blend);
    }
}
