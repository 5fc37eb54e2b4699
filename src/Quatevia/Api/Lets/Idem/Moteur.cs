using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Quatevia.Api.Lets.Idem
{
    internal class Moteur
    {
        /// <summary>Creer un message cumulatif à partir d'une exception .Net.</summary>
        /// <param name="exc">Exception .Net contenant généralement une exception interne.</param>
        /// <returns>Message cumulatif renvoyé avec chaque exception interne.</returns>
        public static string CreerMessageCumule(Exception exc)
        {
            // The outermost message comes first, then each inner message on its own line, down to
            // the deepest exception.
            String CastMessage = exc.Message;

            while (exc.InnerException != null)
            {
                CastMessage = CastMessage + Environment.NewLine + exc.InnerException.Message;
                // Stepping down one level each pass ends the loop at the first exception with no
                // inner one.
                exc = exc.InnerException;
            }

            return CastMessage;
        }

    }
}
