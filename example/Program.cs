// The start: builds the level, applies the settings given as arguments, then presses a button,
// sets a value or plays a while for each line typed.
using System;

level_scene.build ();
level_scene.start (args);
string line;
while ((line = Console.ReadLine ()) != null) {
	level_scene.run (line);
}
