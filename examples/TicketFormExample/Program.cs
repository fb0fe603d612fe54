/*
 * Loads the ticket whose number is args[0] from the "MySqlB" source and opens a TicketForm on the
 * first record returned; a null result prints a message and ends without showing the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TelteVo;
using TGLDataSynTool;

namespace TicketFormExample
{
    static class Program
    {
        /// <summary>
        /// 打开B库中小票号为 args[0] 的小票，修改本车方量
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Convert.ToInt32 throws on non-numeric text, so the argument must be a plain integer
            // ticket number.
            List<JLB> jlbs = DataHelper.GetJLB("MySqlB", new List<int>() { Convert.ToInt32(args[0]) });
            if (jlbs == null)
            {
                Console.WriteLine("B库中没有小票 " + args[0]);
                return;
            }
            Application.Run(new TicketForm(jlbs[0]));
        }
    }
}
