using System;

/// <summary>
/// The start: loads the login scene, then reads typed lines that stand in for the touch screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameHost.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string answer = GameHost.Run(line);
            if (answer == null)
            {
                break;
            }
            if (answer.Length > 0)
            {
                Console.WriteLine(answer);
            }
        }
        UnityEngine.Application.Quit();
    }
}
