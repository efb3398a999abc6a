/*
 * Holds a settable Cinemachine virtual camera reference on a component.
 */
using UnityEngine;
using Cinemachine;

public class CameraController : MonoBehaviour
{
    public CinemachineVirtualCamera CinemachineVirtualCamera { get; set; }
}
