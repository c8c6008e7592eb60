/*
 * Pushes one shared set of diagonal and horizontal/vertical distance limits into every listed
 * darknessController, so all of them are configured from a single inspector.
 */
using System.Collections.Generic;
using UnityEngine;

public class anxietyDarknessController : MonoBehaviour
{

    [SerializeField] List<darknessController> dcs;

    [SerializeField] private float distanceOfDiagonalMax = 100f;
    [SerializeField] private float distanceOfHorizontalAndVerticalMax = 100;
    [SerializeField] private float distanceOfDiagonalMin = 100;
    [SerializeField] private float distanceOfHorizontalAndVerticalMin = 500;
    // Start is called before the first frame update
    void Awake()
    {
        // This runs in Awake, so the values are written before the controllers' Start methods run.
        // It runs only once, so later edits here do not reach the controllers.
        foreach(darknessController dc in dcs)
        {
            dc.distanceOfDiagonalMax = this.distanceOfDiagonalMax;
            dc.distanceOfDiagonalMin = this.distanceOfDiagonalMin;
            dc.distanceOfHorizontalAndVerticalMax = distanceOfHorizontalAndVerticalMax;
            dc.distanceOfHorizontalAndVerticalMin = distanceOfHorizontalAndVerticalMin;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
