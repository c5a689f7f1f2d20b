/*
 * Adds nothing to GameHUDButton, so it inherits that class's gating and click handling.
 */
using UnityEngine;

public class GameHUDUndoButton : GameHUDButton
{
	
	
}
