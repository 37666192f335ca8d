// Plays the engine's part: builds each scene from the real scripts and runs typed commands.
System.Console.OutputEncoding = System.Text.Encoding.UTF8;
Scenes.Register ();
Host.Run (System.Console.In);
