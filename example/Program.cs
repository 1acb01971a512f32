// The start: loads the game's first scene and plays it from standard input, one player action a
// line (see README), until the input ends or the game quits.
using System;
using UnityEngine;

Scenes.Start ();
var player = new Player ();
player.Print ();
for (string line; !Host.Quit && (line = Console.ReadLine ()) != null;)
	player.Do (line);
