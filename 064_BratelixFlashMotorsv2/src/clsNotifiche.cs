/*
 * Reacts to any change notification by setting the shared MainModule.EndAll flag, whatever data
 * the notification carries.
 */
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using FlexCell;
using Bratelix.Algoritmic.v2;
using RalneVo.WorkBed.v2;
using RalneVo.Tecno.v2;


namespace Bratelix.FlashMotors.v2
{
    /// <summary>
    /// Notifiche realtive a collezione di dati
    /// </summary>
    public class clsNotifiche
    {
        /// <summary>
        /// All five arguments are ignored, so every change has the same effect.
        /// </summary>
        public void OnChange(int nMod, int nAddress, int nKind, int nInfo, object dato)
        {
            MainModule.EndAll = true;
        }
    }
}
