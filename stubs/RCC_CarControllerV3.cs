// Stand-in for the Realistic Car Controller asset's car: only the fuel tank that RCC_FuelStation fills.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour {
	public float fuelTank;
}
