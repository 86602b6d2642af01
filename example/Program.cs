// Starts the game at the Menu and runs the commands read from standard input, one a line.
using System;
using UnityEngine;

Host.Start("Menu");
Console.WriteLine(Host.Status());
for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
	Console.WriteLine(Host.Do(line));
