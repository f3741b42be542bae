// The launcher: starts the activity marked MainLauncher = true on the Android stand-in, then
// reads `show`, `tap ID`, `back` and `quit` from standard input. It prints the host's lines
// (`screen: Name`, `sound: name`, `sound stopped: name`) as they happen.
using System;
using AndroidHost;

Host.Reported += Console.WriteLine;
Host.Start();
string line;
while (!Host.Ended && (line = Console.ReadLine()?.Trim()) != null && line != "quit")
{
    string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
    string command = words.Length > 0 ? words[0] : "";
    if (command == "show")
    {
        Console.Write(Host.Show());
    }
    else if (command == "tap" && words.Length == 2)
    {
        string id = words[1].Trim();
        if (Host.View(id) == null) Console.WriteLine("no view " + id + " on this screen");
        else if (!Host.Tap(id)) Console.WriteLine(id + " is not clickable");
    }
    else if (command == "back")
    {
        Host.Back();
    }
    else if (command != "")
    {
        Console.WriteLine("commands: show, tap ID, back, quit");
    }
}
