/*
 * Holds Vitutus and, from Awake on, lowers it by 6 every 3 seconds while it is above zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player Instance;

    public float Vitutus{ get; set; }


    void Awake()
    {
        Instance = this;
        
        StartCoroutine(ReduceVitutusOverTime());

    }

    IEnumerator ReduceVitutusOverTime()
    {
        while(true)
        {
            // Only positive values are reduced, so 4 drops to -2 and then stays there.
            if(Vitutus > 0)
                Vitutus -= 6;
            yield return new WaitForSeconds(3);
        }

    }
}
