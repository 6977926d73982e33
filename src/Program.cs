using System;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace SpotifyInstaller
{
    /// <summary>
    /// Console installer that downloads and launches the Spotify setup, then installs Spicetify,
    /// its marketplace and a theme through hidden PowerShell sessions.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            string banner = @"   _____ _____   ____ _______ _____ ________     __
  / ____|  __ \ / __ \__   __|_   _|  ____\ \   / /
 | (___ | |__) | |  | | | |    | | | |__   \ \_/ / 
  \___ \|  ___/| |  | | | |    | | |  __|   \   /  
  ____) | |    | |__| | | |   _| |_| |       | |   
 |_____/|_|     \____/  |_|  |_____|_|       |_|  .Premium
                                                 ";

            Console.ForegroundColor = ConsoleColor.Green;
            Console.Title = "G+Spotify CreatedByQuarolix+Tweaking";
            Console.WriteLine(banner);

            Console.ForegroundColor = ConsoleColor.Blue;
            Console.WriteLine("Escolha uma opção / Choose an option:");
            Console.WriteLine();
            Console.WriteLine("1 - Portuguese");
            Console.WriteLine("2 - English");
            Console.WriteLine();
            // Compared exactly, so input with spaces, or null at end of input, falls through to
            // the invalid-option branch.
            string choice = Console.ReadLine();

            // The Portuguese and English branches run the same steps and differ only in their
            // messages, so a change to one must be made in the other.
            if (choice == "1")
            {

                string banners = @"   _____ _____   ____ _______ _____ ________     __
  / ____|  __ \ / __ \__   __|_   _|  ____\ \   / /
 | (___ | |__) | |  | | | |    | | | |__   \ \_/ / 
  \___ \|  ___/| |  | | | |    | | |  __|   \   /  
  ____) | |    | |__| | | |   _| |_| |       | |   
 |_____/|_|     \____/  |_|  |_____|_|       |_|  .norveRel & Quarolix+Tweaking
                                                 ";

                Console.Clear();
                Console.ForegroundColor = System.ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine("Baixando o Spotify...");
                WebClient client = new WebClient();
                // GetTempFileName creates an empty placeholder such as X.tmp, and the installer is
                // written to X.tmp.exe.
                string SpotifySetup = Path.GetTempFileName() + ".exe";
                // Stripping the extension from X.tmp.exe gives back X.tmp, so this deletes the
                // placeholder rather than leaving it in the temp folder.
                File.Delete(Path.ChangeExtension(SpotifySetup, null));
                // SPOTIFY_SETUP_URL overrides the built-in address. DownloadFile blocks until done
                // and throws on failure, and nothing catches it, so a failed download ends the
                // program.
                client.DownloadFile(Environment.GetEnvironmentVariable("SPOTIFY_SETUP_URL") ?? "https://downloads.example/releases/SpotifySetup/SpotifySetup.exe", SpotifySetup);

                Console.WriteLine("Instalando o Spotify...");
                // Starts the installer without waiting for it. The Enter prompt below is what
                // keeps the Spicetify steps from running before the user has installed, logged in
                // and closed Spotify.
                Process.Start(SpotifySetup);
                Console.WriteLine();

                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine();
                Console.WriteLine("Atenção! Abra o Spotify, faça login e feche o programa.");
                Console.WriteLine("Em seguida, volte aqui e prossiga com o processo. [ Pressione Enter para continuar ]");
                Console.ReadLine();
                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine();

                Console.WriteLine("Executando PowerShell para instalar o Spicetify...");
                ProcessStartInfo psi = new ProcessStartInfo("powershell.exe");
                // Commands are fed through standard input rather than arguments. Redirection
                // requires UseShellExecute to be false.
                psi.RedirectStandardInput = true;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                Process process = Process.Start(psi);

                // Both scripts run in one session, in order, so the marketplace script starts only
                // after the CLI script has finished.
                process.StandardInput.WriteLine("iwr -useb https://raw.githubusercontent.com/spicetify/spicetify-cli/master/install.ps1 | iex");
                process.StandardInput.WriteLine("iwr -useb https://raw.githubusercontent.com/spicetify/spicetify-marketplace/main/resources/install.ps1 | iex");
                process.StandardInput.Flush();
                // Closing input signals end of input so PowerShell exits after the queued
                // commands. Without it, ReadToEnd below would wait forever.
                process.StandardInput.Close();
                // Output is drained before WaitForExit so a full output pipe cannot stall
                // PowerShell while this side waits for it to exit.
                Console.WriteLine(process.StandardOutput.ReadToEnd());
                process.WaitForExit();
                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine();
                Console.WriteLine("Spicetify instalado com sucesso!");
                Console.WriteLine("Instalando o tema...");

                // A fresh session for the theme script. The previous process has already exited.
                psi = new ProcessStartInfo("powershell.exe");
                psi.RedirectStandardInput = true;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                process = Process.Start(psi);
                process.StandardInput.WriteLine("Invoke-WebRequest -UseBasicParsing 'https://raw.githubusercontent.com/nimsandu/spicetify-bloom/main/install.ps1' | Invoke-Expression");
                process.StandardInput.Flush();
                process.StandardInput.Close();
                Console.WriteLine(process.StandardOutput.ReadToEnd());
                process.WaitForExit();
                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine();
                Console.WriteLine("Tema aplicado com sucesso!");
                Console.WriteLine("Pressione qualquer tecla para sair...");
                Console.ReadKey();

            }
            else if (choice == "2")
            {

                string banners = @"   _____ _____   ____ _______ _____ ________     __
  / ____|  __ \ / __ \__   __|_   _|  ____\ \   / /
 | (___ | |__) | |  | | | |    | | | |__   \ \_/ / 
  \___ \|  ___/| |  | | | |    | | |  __|   \   /  
  ____) | |    | |__| | | |   _| |_| |       | |   
 |_____/|_|     \____/  |_|  |_____|_|       |_|  .norveRel & Quarolix+Tweaking
                                                 ";

                Console.Clear();
                Console.ForegroundColor = System.ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine("Downloading Spotify...");
                WebClient client = new WebClient();
                string SpotifySetup = Path.GetTempFileName() + ".exe";
                File.Delete(Path.ChangeExtension(SpotifySetup, null));
                client.DownloadFile(Environment.GetEnvironmentVariable("SPOTIFY_SETUP_URL") ?? "https://downloads.example/releases/SpotifySetup/SpotifySetup.exe", SpotifySetup);

                Console.WriteLine("Installing Spotify...");
                Process.Start(SpotifySetup);
                Console.WriteLine();

                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine();
                Console.WriteLine("Attention! Open Spotify, log in, and close the program.");
                Console.WriteLine("Then come back here and proceed with the process. [ Press Enter to continue ]");
                Console.ReadLine();
                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine();

                Console.WriteLine("Running PowerShell to install Spicetify...");
                ProcessStartInfo psi = new ProcessStartInfo("powershell.exe");
                psi.RedirectStandardInput = true;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                Process process = Process.Start(psi);

                process.StandardInput.WriteLine("iwr -useb https://raw.githubusercontent.com/spicetify/spicetify-cli/master/install.ps1 | iex");
                process.StandardInput.WriteLine("iwr -useb https://raw.githubusercontent.com/spicetify/spicetify-marketplace/main/resources/install.ps1 | iex");
                process.StandardInput.Flush();
                process.StandardInput.Close();
                Console.WriteLine(process.StandardOutput.ReadToEnd());
                process.WaitForExit();
                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine();
                Console.WriteLine("Spicetify successfully installed!");
                Console.WriteLine("Installing the theme...");

                psi = new ProcessStartInfo("powershell.exe");
                psi.RedirectStandardInput = true;
                psi.RedirectStandardOutput = true;
                psi.CreateNoWindow = true;
                psi.UseShellExecute = false;
                process = Process.Start(psi);
                process.StandardInput.WriteLine("Invoke-WebRequest -UseBasicParsing 'https://raw.githubusercontent.com/nimsandu/spicetify-bloom/main/install.ps1' | Invoke-Expression");
                process.StandardInput.Flush();
                process.StandardInput.Close();
                Console.WriteLine(process.StandardOutput.ReadToEnd());
                process.WaitForExit();
                Console.Clear();
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(banners);
                Console.ForegroundColor = ConsoleColor.Green;
                Console.WriteLine();
                Console.WriteLine("Theme applied successfully!");
                Console.WriteLine("Press any key to exit...");
                Console.ReadKey();

            }
            else
            {
                Console.WriteLine("Opção inválida.");
            }
            // Keeps the window open after the invalid-option message. In the other two branches it
            // follows ReadKey, so one more Enter is needed to close.
            Console.ReadLine();
        }
    }
}
