/*
 * Runs each input line through Host until it returns false or input ends.
 */
using System;

Host.Start();
string line;
while ((line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected) Console.WriteLine("> " + line);
    if (!Host.Run(line)) break;
}
