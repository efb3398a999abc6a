using Unity.Netcode;
using UnityEngine;
using UnityEngine.UI;

public class ImageMathManager : MonoBehaviour
{
    public Sprite[] sprites;
    /// <summary>
    /// Lines and option buttons are separate arrays and are not kept the same length by this class.
    /// </summary>
    public GameObject[] lines;
    public Button[] OptionButtons;
}
