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
        foreach (GameObject Anim in Animat)
        {
            // This only redirects the agents and leaves the IsWalking flag untouched.
            Anim.GetComponent<UnityEngine.AI.NavMeshAgent>().SetDestination(target.position);
        }
    }
}
