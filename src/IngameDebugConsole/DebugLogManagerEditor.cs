/*
 * Registers a custom Unity inspector for DebugLogManager components.
 */
using UnityEditor;
using UnityEngine;

namespace IngameDebugConsole
{
	/// <summary>
	/// With no overrides, the base Editor's default inspector drawing applies.
	/// </summary>
	[CustomEditor( typeof( DebugLogManager ) )]
	public class DebugLogManagerEditor : Editor
	{
	}
}
