// Stand-in for the main program that the updater starts after an update: it only says that it was started.
using System;

static class Program
{
    static void Main()
    {
        Console.WriteLine("DorterenPC20 started in " + Environment.CurrentDirectory);
    }
}
