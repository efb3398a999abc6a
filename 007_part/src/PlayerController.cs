using Unity.Netcode;
using Unity.Netcode.Components;
using UnityEngine;

public class PlayerController : NetworkBehaviour
{
    /// <summary>
    /// Target transform for the follow camera.
    /// </summary>
    public Transform PlayerCameraRoot { get; set; }
}
