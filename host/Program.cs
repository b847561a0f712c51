using System;

namespace Host
{
    public static class Program
    {
        public static void Main()
        {
            Game.Start();
            Console.WriteLine(Game.Shown());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Game.Run(line);
                Console.WriteLine(Game.Shown());
            }
        }
    }
}
