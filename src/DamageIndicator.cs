using UnityEngine;

/// <summary>
/// Fades this bone from white toward red as its health falls from 1 to 0, and reports damage to the
/// GameController.
/// </summary>
public class DamageIndicator : MonoBehaviour
{
    GameController gc;
    bool GameStarted;
   

    Material mat;
    float damageBoun;
    public MeshRenderer[] bodyElements;
    float healthBoun;
    bool bounIsBreak;
    public int amountBonesBreakble;

    // Use this for initialization
    void Start()
    {
        healthBoun = 1;
        mat = GetComponent<MeshRenderer>().material;

        gc = FindObjectOfType<GameController>();
    }

    // Update is called once per frame
    void Update()
    {
        GameStarted = gc.GameStarted;
    }


    void OnJointBreak(float breakForce)
    {
        

        if (gc.cars[gc.carId].GetComponent<Kostil>().zadel == true)
        {
            // Joint breaks count only while the current car's Kostil has zadel set; at zero or
            // below the bone detaches and reports code 2.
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
            // Damage is impact force divided by gc.strength; a force of 30 with strength 100
            // removes 0.3 from this bone and from gc.currentHealth.
            damageBoun = coll.impactForceSum.magnitude;

            // Once health reaches 0, later hits no longer change health or colour.
            if (healthBoun > 0)
            {
                gc.currentHealth -= damageBoun / gc.strength;
                healthBoun -= damageBoun / gc.strength;

                mat.color = new Color(1f, healthBoun, healthBoun);
                foreach (MeshRenderer m in bodyElements)
                {
                    m.material.color = new Color(1f, healthBoun, healthBoun);
                }

                // A hit that takes health to 0 or below reports code 0 and then code 1 in the same
                // call.
                if (healthBoun < 0.15f)
                {
                    gc._breakBoneInfo(0);
                    gc.timerForEnd = 4f;
                }
                if (healthBoun <= 0)
                {
                    bounIsBreak = !bounIsBreak;
                    gc._breakBoneInfo(1);
                    gc.timerForEnd = 4f;
                }
            }

           
        }
    }
}
