// Stand-in for Spotify's installer, a host program that is not rebuilt here.
// The installer downloads this build and starts the downloaded copy; it only
// says that it ran, and from where.
using System;

namespace SpotifySetup
{
    class Program
    {
        static void Main(string[] args)
        {
            Console.WriteLine("SpotifySetup stand-in running from " + Environment.GetCommandLineArgs()[0]);
        }
    }
}
