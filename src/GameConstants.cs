/*
 * Global pause and game-over flags that gameplay Update methods check every frame.
 */
using UnityEngine;

public class GameConstants {
	public static bool isGameOver=false;

	public static bool isGamepaused;
}
