// dotnet run --project example -- CMD ...: starts the game and runs each command (see README.md).
using System;

Game.start();
foreach (string cmd in args) Console.Write(Game.command(cmd));
