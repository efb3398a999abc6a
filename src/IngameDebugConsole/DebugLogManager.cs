using UnityEngine;

namespace IngameDebugConsole
{
	// The in-game console's manager, which DebugLogManagerEditor draws in the inspector; it holds no members.
	public class DebugLogManager : MonoBehaviour
	{
	}
}
