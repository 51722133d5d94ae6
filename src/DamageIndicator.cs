/*
 * Tracks damage to one body part. While the game is running, each collision subtracts impact force
 * divided by gc.strength from both this part's own health and the shared gc.currentHealth. The
 * same value tints this renderer and the linked bodyElements from white toward red, and
 * GameController is told through _breakBoneInfo. A separate joint-break path counts down
 * amountBonesBreakble while the current car's Kostil reports zadel.
 */
using UnityEngine;

public class DamageIndicator : MonoBehaviour
{
    GameController gc;
    bool GameStarted;
   

    Material mat;
    float boneDamage;
    public MeshRenderer[] bodyElements;
    float boneHealth;
    bool boneIsBroken;
    public int amountBonesBreakble;

    // Use this for initialization
    void Start()
    {
        // Health runs from 1 down, so it can be used directly as the green and blue colour
        // channels.
        boneHealth = 1;
        mat = GetComponent<MeshRenderer>().material;

        gc = FindObjectOfType<GameController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Copied every frame so the collision handler sees the controller's flag; gc must already
        // be set by Start.
        GameStarted = gc.GameStarted;
    }


    void OnJointBreak(float breakForce)
    {
        

        // Joint breaks count only while the selected car's Kostil has zadel set. At zero or below,
        // the part is unparented and code 2 is reported; later breaks keep reporting, since the
        // counter only decreases.
        if (gc.cars[gc.carId].GetComponent<Kostil>().zadel == true)
        {
            amountBonesBreakble = amountBonesBreakble-1;
            if (amountBonesBreakble <= 0)
            {
                gc._breakBoneInfo(2);
                transform.parent = null;
                gc.timerForEnd = 4f;
            }
        }
       
    }

   

    void OnCollisionEnter(Collision coll)
    {
        if (GameStarted)
        {
            // Example: impact magnitude 50 and strength 100 lower boneHealth by 0.5, giving colour
            // (1, 0.5, 0.5).
            boneDamage = coll.impactForceSum.magnitude;

            // Once this part's health reaches zero, further hits no longer change shared health or
            // colour.
            if (boneHealth > 0)
            {
                gc.currentHealth -= boneDamage / gc.strength;
                boneHealth -= boneDamage / gc.strength;

                mat.color = new Color(1f, boneHealth, boneHealth);
                foreach (MeshRenderer m in bodyElements)
                {
                    m.material.color = new Color(1f, boneHealth, boneHealth);
                }

                // A single hit that drops health to zero or below passes both checks, reporting
                // code 0 and then code 1, each resetting timerForEnd to 4.
                if (boneHealth < 0.15f)
                {
                    gc._breakBoneInfo(0);
                    gc.timerForEnd = 4f;
                }
                if (boneHealth <= 0)
                {
                    boneIsBroken = !boneIsBroken;
                    gc._breakBoneInfo(1);
                    gc.timerForEnd = 4f;
                }
            }

           
        }
    }
}
