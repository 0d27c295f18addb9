/*
 * Declares a plain value type of one flag and two integers: maxlatency, pass and yMax.
 */
namespace RTXDemo
{
    public struct SrtmParameters
    {
        public bool maxlatency;
        public int pass;
        public uint yMax;
    }

}
