/*
 * Callers act on the result: true means a guest session, a warning box has already been shown, and
 * the save or delete should stop; false means go ahead.
 */
using System.Windows.Forms;



namespace EldaNix

{

    public static class ActionGuard

    {

        /// <summary>

        /// Disables Save & Delete in Guest mode.

        /// </summary>

        public static bool BlockIfGuest()

        {

            if (AppSession.IsGuest)

            {

                MessageBox.Show("🚫 Action disabled in Guest Demo mode!",

                    "Guest Mode",

                    MessageBoxButtons.OK,

                    MessageBoxIcon.Warning);

                return true;

            }

            return false;

        }

    }

}
