using System;
using UnityEngine;

/// <summary>
/// The start: builds the scene and runs the player on the commands read from standard input.
/// Unity's -screen-width W -screen-height H set the screen size (1280×800 otherwise).
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		Player.Start (args, GameScene.Build);
		Player.Run (Console.In);
	}
}
