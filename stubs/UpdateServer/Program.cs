// Starts the stand-in RepLaw update server: dotnet run --project stubs/UpdateServer -- [port] (default 8089).
using System;
using System.Threading;

int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
ZimbabweLaws.UpdateServer.UpdateServer.Start(port);
Console.WriteLine($"RepLaw update server on http://127.0.0.1:{port}/myrightupdates/update (Ctrl+C stops it)");
Thread.Sleep(Timeout.Infinite);
