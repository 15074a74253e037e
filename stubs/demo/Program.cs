// Stand-in for the application that the updater keeps current: each start adds
// "<version> <arguments>" to starts.txt in the working folder.
using System;
using System.IO;
using System.Reflection;

static class Program
{
    static void Main(string[] args)
    {
        File.AppendAllText("starts.txt", Assembly.GetExecutingAssembly().GetName().Version + " " + string.Join(" ", args) + Environment.NewLine);
    }
}
