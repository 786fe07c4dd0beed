/*
 * Adds fuel to a "player"-tagged car while any of its colliders stays inside this trigger, at
 * refillSpeed units per second.
 */
using UnityEngine;

public class RCC_FuelStation : MonoBehaviour
{
    RCC_CarControllerV3 targetVehicle;
    public float refillSpeed = 1f;

    void OnTriggerStay(Collider col)
    {
        RCC_CarControllerV3 vehicle = col.gameObject.GetComponentInParent<RCC_CarControllerV3>();

        if (vehicle && vehicle.tag == "player")
        {
            targetVehicle = vehicle;
        }

        if (targetVehicle)
        {
            // Scaled by deltaTime, e.g. 1 × 0.02 adds 0.02 per call, with no upper limit applied
            // here.
            targetVehicle.fuelTank += refillSpeed * Time.deltaTime;
        }
    }

    void OnTriggerExit(Collider col)
    {
        // Any car leaving the trigger clears the stored target, whatever its tag.
        if (col.gameObject.GetComponentInParent<RCC_CarControllerV3>())
        {
            targetVehicle = null;
        }
    }

}
