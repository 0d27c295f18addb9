namespace Bratelix.FlashMotors.v2
{
    public partial class MotorsManager
    {
        /// <summary>
        /// The controller has set the bench matrix (FMPositions.xml beside the bench file): the rails
        /// and pods are moved to it.
        /// </summary>
        private void _ipcManager_SetMatrix()
        {
            MatriciPiano MxPlains = MainModule.LoadDebugBenchFile();
            if (MxPlains == null)
            {
                return;
            }
            MainModule.SendQuoteToDevice(ref MxPlains);
        }
    }
}
