using System;
using System.Windows.Forms;

namespace update
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Form1(args));
        }
    }
}
