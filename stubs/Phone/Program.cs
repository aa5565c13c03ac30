// The phone: a stand-in for an Android phone. It launches the app's MainLauncher activity, prints the screen,
// then takes one command a line from standard input (tap X, type X text, check X, item X N, back, ok, screen, quit).
using System;
using System.IO;
using Android.Host;

int api = Array.IndexOf(args, "--api") is int i && i >= 0 && i + 1 < args.Length ? int.Parse(args[i + 1]) : 19;
// the app's private folder, which Android gives it as Personal, is $HOME on this phone
ZimbabweLawsApplication.DatabaseR.MyEnvironment.connectionPath = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "synorixZimLaws.db3");
var phone = new Phone(api);
Console.Write(phone.Launch(typeof(ZimbabweLawsApplication.Resource).Assembly));
string line;
while (!phone.Closed && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.Write(phone.Command(line));
}
