/*
 * Declares an empty serializable class that has no fields or methods.
 */
using System;


namespace Bratelix.MDE.maintenance
{

    [Serializable()]
    public class clMachineSelectors
    {

    }
}
