// Stand-in for the application's installer (VMMAP_Setup.exe), which server.py serves to the main
// menu's アプリケーションの更新: there is no installer for these machines. It installs nothing; it
// says what it is on standard output and records that it was started (the time and its arguments)
// in vmmap-setup-standin.txt in the temporary folder.
string line = $"{DateTime.Now:yyyy/MM/dd HH:mm:ss} VMMAP installer stand-in started [{string.Join(" ", args)}]";
Console.WriteLine(line);
File.WriteAllText(Path.Combine(Path.GetTempPath(), "vmmap-setup-standin.txt"), line + Environment.NewLine);
