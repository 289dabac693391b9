/*
 * The example host: starts the app as the Unity player would (scene Initialize), then obeys one
 * command a line from standard input (see Host.Run).
 */
using System;
using System.Text;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.InputEncoding = Encoding.UTF8;
        Host.Boot();
        Host.Run(Console.In);
    }
}
