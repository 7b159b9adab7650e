using System;
using System.Windows.Forms;

namespace Korzh.EasyQueryBuilder
{
    internal static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new AboutBox());
        }
    }
}
