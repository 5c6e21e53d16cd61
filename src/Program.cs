/*
 * Entry point that runs the main form's message loop until the form closes.
 */
using System;
using System.Windows.Forms;
using PriceChecker.Forms;
using PriceChecker.Migration;


namespace PriceChecker
{
    static class Program
    {
       

        [MTAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
