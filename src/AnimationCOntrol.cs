/*
 * Sets each listed character's IsWalking animator flag and sends its NavMeshAgent to target's
 * position; Awake publishes the most recently awakened instance as the static instance.
 */
using UnityEngine;

public class AnimationCOntrol : MonoBehaviour
{
    public static AnimationCOntrol instance;
    public GameObject[] Animator;
    public Transform target;

    void Awake()
    {
        instance = this;
    }

    public void CharacterControl()
    {

        foreach (GameObject character in Animator)
        {
            character.GetComponent<Animator>().SetBool("IsWalking", true);
            character.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(target.position);
        }
    }
}
