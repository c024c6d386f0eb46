// The start: opens scene 0, then takes one typed line at a time and prints the screen after each.
using System;

Host.open(0);
Console.WriteLine(Host.screen());
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine("> " + line);
    Console.WriteLine(Host.type(line.Trim()));
}
