/*
 * On Start, and whenever CharacterStop is called, sends each NavMeshAgent in Animat to target's
 * position without touching any animator flag.
 */
using UnityEngine;

public class AnimationStop : MonoBehaviour
{
    public GameObject[] Animat;
    public Transform target;

    void Start()
    {
        CharacterStop();
    }

    public void CharacterStop()
    {
        foreach (GameObject character in Animat)
        {
            character.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(target.position);
        }
    }
}
