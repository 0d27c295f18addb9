/*
 * Pairs a rail pod number with a distance; OrderMotorMovement sorts these.
 */
namespace Bratelix.FlashMotors.v2
{
    public class MotorMovement
    {
        public int RailPodNumber;
        public double Distance;
    }
}
