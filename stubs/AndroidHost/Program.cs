// The stand-in device's console: `dotnet run --project stubs/AndroidHost [--data <dir>]`, then one command a line
// on stdin (see Device); the screen is printed after each, followed by an empty line and the prompt "> ".
using System;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The screens go to stdout; what the app itself writes to the console goes to stderr.
            var screens = Console.Out;
            Console.SetOut(Console.Error);
            string data = null;
            for (var i = 0; i < args.Length - 1; i++)
                if (args[i] == "--data")
                    data = args[i + 1];
            Device device;
            try { device = Device.Start(data); }
            catch (Exception e)
            {
                Console.Error.WriteLine("the device could not start the app: " + e.Message);
                return 1;
            }
            screens.WriteLine(device.Screen());
            screens.Write("> ");
            screens.Flush();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "")
                {
                    screens.Write("> ");
                    screens.Flush();
                    continue;
                }
                if (line == "quit")
                    break;
                screens.WriteLine(device.Do(line));
                screens.Write("> ");
                screens.Flush();
            }
            return 0;
        }
    }
}
