/*
 * Calls Win on the players when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class TotemController : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            // Each active PlayerController gets Win, not only the one that entered.
            foreach(PlayerController playerController in FindObjectsOfType<PlayerController>())
            {
                playerController.Win();
            }
        }
    }
}
