// Stand-in for Cinemachine's virtual camera: plain, as nothing is rendered here.
namespace Cinemachine
{
    public class CinemachineVirtualCamera : UnityEngine.MonoBehaviour
    {
    }
}
